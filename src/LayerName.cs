/*
 * Map layer names numbered 0 to 9 in declared order, ending with XYZ.
 */
using UnityEngine;

public enum LayerName{
	ROAD_FORREST ,
	ROAD_SNOWFIELD,
	PATH,
	BLOCKED,
	ITEM,
	TOWER,
	TEEMO,
	RANDOM,
	HERO,
	XYZ
}
