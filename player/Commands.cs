/*
 * Parses a typed line into whitespace-separated tokens and runs it against the live scene. `Run`
 * dispatches on the first token to helpers that find their target by name, by grid cell or by
 * Button, act on it, and then advance the host one frame. A command that fails to parse, or finds
 * no target, writes a one-line message and returns without stepping. `show` dumps the scene as
 * text: panels, texts, buttons, pictures, the board, time scale, music and banner. It uses
 * `Looks`, `Draws`, `Picture`, `Letter` and `IsPanel` to decide what each object prints. Every
 * scan walks a List copy of Host.SceneObjects.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's typed commands. Each one steps a frame after it runs; a name that matches nothing
/// prints a line saying so and changes nothing.
/// </summary>
public static class Commands
{
	/// <summary>Runs one command line; false once it is quit.</summary>
	public static bool Run(string line, TextWriter output)
	{
		// Splitting on spaces and tabs with RemoveEmptyEntries drops the empty tokens that runs of
		// whitespace would leave, so "click   Play" still yields ["click", "Play"].
		string[] a = line.Trim().Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		// A blank line keeps the player running and does not step a frame.
		if (a.Length == 0)
			return true;
		switch (a[0])
		{
			case "quit":
				return false;
			case "click":
				// The helpers return false when they print a failure, so Run returns here and
				// skips the frame step at the end.
				if (!Click(a, output))
					return true;
				break;
			case "tap":
				if (!Tap(a, output))
					return true;
				break;
			case "key":
				KeyCode key;
				// The parse ignores case, so "space" matches KeyCode.Space; a missing key name
				// prints "no key " with nothing after it.
				if (a.Length < 2 || !Enum.TryParse<KeyCode>(a[1], true, out key))
				{
					output.WriteLine("no key " + (a.Length < 2 ? "" : a[1]));
					return true;
				}
				Host.PressKey(key);
				// This case steps once right after the press and once more at the end of Run, so a
				// key command advances two frames.
				Host.Step();
				break;
			case "wait":
				float seconds;
				// The invariant culture makes "0.5" parse the same whatever the machine's locale
				// is.
				if (a.Length < 2 || !float.TryParse(a[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
				{
					output.WriteLine("wait needs seconds");
					return true;
				}
				// Run still steps once more after the wait, at the end of the method.
				Host.Wait(seconds);
				break;
			case "send":
				if (!Send(a, output))
					return true;
				break;
			case "move":
				if (!Move(a, output))
					return true;
				break;
			case "show":
				Show(output);
				break;
			default:
				output.WriteLine("unknown command " + a[0]);
				return true;
		}
		// Only commands that succeeded reach this step, show included.
		Host.Step();
		return true;
	}

	/// <summary>The Nth (from 1) active object of that name, or null.</summary>
	static GameObject Find(string name, int n = 1)
	{
		foreach (GameObject go in new List<GameObject>(Host.SceneObjects))
		{
			// --n runs only for matching objects, so n = 2 returns the second active match. With n
			// at 0 or less the count never reaches zero, and null comes back.
			if (go != null && go.name == name && go.activeInHierarchy && --n == 0)
				return go;
		}
		return null;
	}

	static bool Click(string[] a, TextWriter output)
	{
		int n = 1;
		// A third token picks among same-named objects that carry an enabled Button; named objects
		// without one are not counted. A third token that is not a number makes TryParse set n to
		// 0 and skips the search, so the not-found message prints.
		if (a.Length > 1 && (a.Length < 3 || int.TryParse(a[2], out n)))
		{
			foreach (GameObject go in new List<GameObject>(Host.SceneObjects))
			{
				if (go == null || go.name != a[1] || !go.activeInHierarchy)
					continue;
				Button b = go.GetComponent<Button>();
				if (b != null && b.enabled && --n == 0)
				{
					b.onClick.Invoke();
					return true;
				}
			}
		}
		output.WriteLine("no button " + (a.Length > 1 ? a[1] : "") + (a.Length > 2 ? " " + a[2] : ""));
		return false;
	}

	static bool Tap(string[] a, TextWriter output)
	{
		int x, y;
		if (a.Length > 2 && int.TryParse(a[1], out x) && int.TryParse(a[2], out y))
		{
			foreach (GameObject go in new List<GameObject>(Host.SceneObjects))
			{
				if (go == null || !go.activeInHierarchy)
					continue;
				GridButtonController cell = go.GetComponent<GridButtonController>();
				if (cell != null && cell.x == x && cell.y == y && go.GetComponent<Button>() != null)
				{
					// The mouse position is placed at the cell's centre from Map.POS_CENTER before
					// the click is invoked. The row index runs from the other end of the grid from
					// y (Map.ROW - y - 2), and x indexes within that row.
					Host.MousePosition = new Vector3(Map.POS_CENTER[Map.ROW - y - 2][x].x, Map.POS_CENTER[Map.ROW - y - 2][x].y, 0);
					go.GetComponent<Button>().onClick.Invoke();
					return true;
				}
			}
		}
		// With "tap" alone the join covers zero tokens, and the message is just "no cell ".
		output.WriteLine("no cell " + string.Join(" ", a, 1, a.Length - 1));
		return false;
	}

	static bool Send(string[] a, TextWriter output)
	{
		// At least an object name and a message name are needed. Find returns the first active
		// object of that name.
		GameObject go = a.Length > 2 ? Find(a[1]) : null;
		if (go == null)
		{
			output.WriteLine("no object " + (a.Length > 1 ? a[1] : ""));
			return false;
		}
		// With exactly three tokens the message is sent with no argument.
		if (a.Length < 4)
		{
			go.SendMessage(a[2]);
			return true;
		}
		int i;
		float f;
		// The fourth token is tried as an int, then as a float, then passed as the raw string: "2"
		// sends int 2, "2.5" sends float 2.5, and "on" sends the string. Tokens after the fourth
		// are ignored.
		if (int.TryParse(a[3], out i))
			go.SendMessage(a[2], i);
		else if (float.TryParse(a[3], NumberStyles.Float, CultureInfo.InvariantCulture, out f))
			go.SendMessage(a[2], f);
		else
			go.SendMessage(a[2], a[3]);
		return true;
	}

	/// <summary>Drags a scroll view: its child "Content" (or the object itself) moves to X Y.</summary>
	static bool Move(string[] a, TextWriter output)
	{
		GameObject go = a.Length > 1 ? Find(a[1]) : null;
		float x = 0, y = 0;
		if (go == null || a.Length < 4 || !float.TryParse(a[2], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
			|| !float.TryParse(a[3], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
		{
			output.WriteLine("no object " + string.Join(" ", a, 1, a.Length - 1));
			return false;
		}
		Transform content = go.transform;
		// If several children are named Content, the last one wins; with none, the object itself
		// moves.
		for (int i = 0; i < go.transform.childCount; i++)
		{
			if (go.transform.GetChild(i).name == "Content")
				content = go.transform.GetChild(i);
		}
		// Only x and y change; the current z is kept.
		content.localPosition = new Vector3(x, y, content.localPosition.z);
		return true;
	}

	/// <summary>Board letters by cell type.</summary>
	static char Letter(GridItemModel m)
	{
		// A null cell prints a space, while a type not listed below prints '.'.
		if (m == null)
			return ' ';
		switch (m.type)
		{
			case GridItemModel.Type.PATH: return 'P';
			case GridItemModel.Type.BLOCK: return 'B';
			case GridItemModel.Type.ITEM: return 'I';
			case GridItemModel.Type.HERO: return 'H';
			case GridItemModel.Type.TOWER: return 'W';
			case GridItemModel.Type.TEEMO: return 'T';
			case GridItemModel.Type.RANDOM: return 'R';
			default: return '.';
		}
	}

	static void Show(TextWriter output)
	{
		output.WriteLine("scene " + Application.loadedLevelName);
		List<GameObject> all = new List<GameObject>(Host.SceneObjects);
		foreach (GameObject go in all)
		{
			// Panels are listed first, in their own pass, before any texts or pictures.
			if (go != null && go.activeInHierarchy && IsPanel(go.name))
				output.WriteLine("panel " + go.name);
		}
		foreach (GameObject go in all)
		{
			if (go == null || !go.activeInHierarchy)
				continue;
			TextMesh mesh = go.GetComponent<TextMesh>();
			if (mesh != null && !string.IsNullOrEmpty(mesh.text))
				output.WriteLine("mesh " + go.name + ": " + mesh.text);
			Text t = go.GetComponent<Text>();
			if (t == null || !t.enabled || string.IsNullOrEmpty(t.text))
				continue;
			// A Text under a Button is reported as that button, under the parent's name, with
			// Looks appended. Line breaks become " | " so each entry stays on one output line.
			Transform parent = go.transform.parent;
			if (parent != null && parent.GetComponent<Button>() != null)
				output.WriteLine("button " + parent.name + ": " + t.text.Replace("\n", " | ") + Looks(parent));
			else
				output.WriteLine("text " + go.name + ": " + t.text.Replace("\n", " | "));
		}
		foreach (GameObject go in all)
		{
			if (go != null && go.activeInHierarchy && Draws(go))
				output.WriteLine("sprite " + go.name + Picture(go));
		}
		if (GridController.instance != null && GridController.instance.data != null)
		{
			GridItemModel[,] data = GridController.instance.data;
			output.WriteLine("board (P path, B block, I item, H hero, W tower, T teemo, R random, . empty)");
			// GetLength(0) is the column count and GetLength(1) the row count, so each printed
			// line is one y, starting from y = 0. A board of 3 by 2 prints two lines of three
			// letters.
			for (int y = 0; y < data.GetLength(1); y++)
			{
				char[] row = new char[data.GetLength(0)];
				for (int x = 0; x < row.Length; x++)
					row[x] = Letter(data[x, y]);
				output.WriteLine("  " + new string(row));
			}
		}
		output.WriteLine("timeScale " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
		bool music = false;
		foreach (GameObject go in all)
		{
			// Only root objects are scanned, and GetComponentsInChildren covers their hierarchies.
			// Each looping, playing source prints its own line, and "music off" prints only when
			// none was found.
			if (go == null || go.transform.parent != null)
				continue;
			foreach (AudioSource source in go.transform.GetComponentsInChildren<AudioSource>())
			{
				if (source.loop && source.isPlaying)
				{
					output.WriteLine("music " + (source.clip != null ? source.clip.name : ""));
					music = true;
				}
			}
		}
		if (!music)
			output.WriteLine("music off");
		output.WriteLine("banner " + (StartApp.StartAppWrapper.bannerShown ? "shown" : "hidden"));
	}

	/// <summary>A button's sprite, its other active children (such as a level's star), and grey when it is.</summary>
	static string Looks(Transform button)
	{
		string looks = "";
		Image image = button.GetComponent<Image>();
		if (image != null && image.sprite != null)
			looks += " [" + image.sprite.name + "]";
		for (int i = 0; i < button.childCount; i++)
		{
			Transform child = button.GetChild(i);
			// The child's own activeSelf flag decides whether it is listed. Text children are left
			// out because their text is already the button's label.
			if (child.gameObject.activeSelf && child.GetComponent<Text>() == null)
				looks += " " + child.name;
		}
		// The comparison is exact, so a colour only close to grey does not print " grey".
		if (image != null && image.color == Color.gray)
			looks += " grey";
		return looks;
	}

	/// <summary>
	/// Whether the object draws a picture of its own: a sprite or an image that is neither a button
	/// (nor one of its parts, which its looks list), a text nor a panel.
	/// </summary>
	static bool Draws(GameObject go)
	{
		Transform parent = go.transform.parent;
		// Buttons, their children, texts and panels are excluded because show already reports them
		// elsewhere.
		if (go.GetComponent<Button>() != null || go.GetComponent<Text>() != null || IsPanel(go.name)
			|| (parent != null && parent.GetComponent<Button>() != null))
			return false;
		SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
		Image image = go.GetComponent<Image>();
		return (sprite != null && sprite.enabled) || (image != null && image.enabled);
	}

	/// <summary>A picture's sprite, its world position in whole units, and its x scale when not 1.</summary>
	static string Picture(GameObject go)
	{
		string picture = "";
		Image image = go.GetComponent<Image>();
		if (image != null && image.sprite != null)
			picture += " [" + image.sprite.name + "]";
		Vector3 p = go.transform.position;
		// Math.Round rounds halves to even: x = 2.5 prints 2, x = 3.5 prints 4, and -0.4 prints 0.
		picture += " " + (int)Math.Round(p.x) + " " + (int)Math.Round(p.y);
		if (go.transform.localScale.x != 1)
			picture += " scale " + go.transform.localScale.x.ToString("0.##", CultureInfo.InvariantCulture);
		return picture;
	}

	/// <summary>Panels are the objects named as the scenes name them: ...Panel, ...Popup, ...Table.</summary>
	static bool IsPanel(string name)
	{
		// Instantiated copies carry a "(Clone)" suffix, and a name such as "WinPopup(Clone)" does
		// not end with "Popup", so the suffixed forms need their own checks.
		return name.EndsWith("Panel") || name.EndsWith("Popup") || name.EndsWith("Table")
			|| name.EndsWith("Panel(Clone)") || name.EndsWith("Popup(Clone)") || name.EndsWith("Table(Clone)");
	}
}
