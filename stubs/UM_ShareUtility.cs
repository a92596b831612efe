// Stand-in for the Ultimate Mobile share utility: nothing is posted; it prints what it shared.
using UnityEngine;

public static class UM_ShareUtility
{
	public static void FacebookShare(string text, Texture2D image)
	{
		Debug.Log("UM_ShareUtility: shared \"" + text + "\" with a " + image.width + "x" + image.height + " image");
	}
}
