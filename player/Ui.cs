/*
 * Builds UI GameObjects that each carry a RectTransform, then add an Image, Text or Button
 * component. Panel and Button build on Picture, which builds on Child, so each object is parented
 * under the given transform; Canvas makes an unparented root.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// Small builders the scene files use to make UI objects the way a Unity scene holds them.
/// </summary>
public static class Ui
{
	public static GameObject Canvas(string name)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<RectTransform>();
		return go;
	}

	public static GameObject Panel(string name, Transform parent, bool active = true)
	{
		GameObject go = Picture(name, parent).gameObject;
		// The panel's Image is added first, so an inactive panel is still fully built.
		go.SetActive(active);
		return go;
	}

	public static Text Label(string name, Transform parent, string text = "")
	{
		Text t = Child(name, parent).AddComponent<Text>();
		t.text = text;
		return t;
	}

	public static Button Button(string name, Transform parent, string label, UnityAction onClick = null)
	{
		GameObject go = Picture(name, parent).gameObject;
		Button b = go.AddComponent<Button>();
		// The caption is a child Text object named "Text" under the button.
		Label("Text", go.transform, label);
		if (onClick != null)
			b.onClick.AddListener(onClick);
		return b;
	}

	public static Image Picture(string name, Transform parent)
	{
		return Child(name, parent).AddComponent<Image>();
	}

	static GameObject Child(string name, Transform parent)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<RectTransform>();
		// A null parent leaves the object at the scene root.
		if (parent != null)
			go.transform.SetParent(parent);
		return go;
	}
}
