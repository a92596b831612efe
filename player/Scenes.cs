using UnityEngine;

/// <summary>
/// The scenes the player builds for Application.LoadLevel, in build order, and their prefabs.
/// The menu scenes are in Menus.cs, the battle in Gameplay2.cs and Gameplay2Controls.cs.
/// </summary>
public static partial class Scenes
{
	public static void RegisterAll()
	{
		Host.RegisterScene("SelectWorld", BuildSelectWorld);
		Host.RegisterScene("SelectIndex", BuildSelectIndex);
		Host.RegisterScene("Gameplay2", BuildGameplay2);
		Host.RegisterScene("test", BuildTest);
		Host.RegisterScene("GenScript", BuildGenScript);
		RegisterMenuPrefabs();
		RegisterBattlePrefabs();
		RegisterControlPrefabs();
	}
}
