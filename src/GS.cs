using UnityEngine;

/// <summary>
/// Game-wide settings shared by the scenes for the whole run; none of them is saved.
/// </summary>
public static class GS
{
    // No purchase in this project sets it: ads always show.
    public static bool isPremium = false;
    public static bool isSoundOn = true;
    // Realtime of the last fullscreen ad; the first one may come 120 seconds after start.
    public static float lastTimeFullAds = 0f;
    public static string linkRate = "market://details?id=com.example.towerdefence";
    // Scale of the UI canvas to world units, used to size the hero range circle.
    public static float scaleUI = 1f;
}
