using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;

/// <summary>
/// Test helper: starts the player on a scene, as a first run (fresh saved data) or as a restart
/// (same saved data), and runs its typed commands.
/// </summary>
public static class Game
{
	/// <summary>A first run: fresh temp PlayerPrefs file.</summary>
	public static void Start(string scene)
	{
		FreshPrefs();
		Restart(scene);
	}

	/// <summary>A restart of the player: saved data kept, everything else new.</summary>
	public static void Restart(string scene)
	{
		Host.Reset();
		Reload();
		Scenes.RegisterAll();
		Host.LoadScene(scene);
		Host.Step();
	}

	public static void FreshPrefs()
	{
		Host.PrefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");
	}

	/// <summary>
	/// What a new process gives the game: its static fields back to their defaults and their
	/// initialisers run again, PlayerPrefs read again from the file.
	/// </summary>
	public static void Reload()
	{
		foreach (Type type in typeof(StUserMap).Assembly.GetTypes())
		{
			if (type.ContainsGenericParameters)
				continue;
			foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (!f.IsLiteral && !f.IsInitOnly)
					f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			if (type.TypeInitializer != null)
				RunInitializer(type.TypeInitializer);
		}
		Host.PrefsFile = Host.PrefsFile;
	}

	// Reflection's Invoke of a type initializer that already ran does nothing; a call in IL runs it.
	static void RunInitializer(ConstructorInfo cctor)
	{
		DynamicMethod m = new DynamicMethod("cctor", null, Type.EmptyTypes, cctor.Module, true);
		ILGenerator il = m.GetILGenerator();
		il.Emit(OpCodes.Call, cctor);
		il.Emit(OpCodes.Ret);
		((Action)m.CreateDelegate(typeof(Action)))();
	}

	public static string Run(params string[] commands)
	{
		StringWriter output = new StringWriter();
		foreach (string line in commands)
			Commands.Run(line, output);
		return output.ToString();
	}
}
