using UnityEngine;

/// <summary>
/// Drawing order of an object layer of the map.
/// </summary>
public enum Draworder
{
    TOPDOWN,
    XYZ
}
