/*
 * Four plain enums naming tiles, map orientation, render order and layer kinds.
 */
using UnityEngine;

public enum NameTile
{
    ROAD_FORREST,
    ROAD_SNOWFIELD,
    XYZ
}
public enum Orientation
{
    ORTHOGONAL,
    XYZ

}
public enum Renderorder
{
    RIGHTDOWN,
    XYZ

}
public enum TypeInfoLayer
{
    TILELAYER,
    XYZ
}
