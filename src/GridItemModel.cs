/*
 * Records what occupies one grid cell: an id, its scene object and a Type kind, plus level and
 * attack range for heroes. The shorter constructor leaves level and atkrange at 0, and nuCellObj
 * starts at 1.
 */
using System;
using UnityEngine;

public class GridItemModel
{
	public int id;
	public GameObject refGameObject;
	public Type type;
    public int level;
	public int nextX;
	public int nextY;
    public int atkrange;
    public int posPartx;
    public int posParty;
    public GameObject hideHero;
    public int nuCellObj = 1;

	public enum Type{
        ITEM, HERO, NONE, PATH, TOWER, BLOCK , RANDOM, TEEMO
	}
	
	public GridItemModel(int i, GameObject g, Type t)
	{
		id = i;
		refGameObject = g;
		type = t;
	}

    public GridItemModel(int i, GameObject g, Type t, int lv, int atkrange1)
    {
        id = i;
        refGameObject = g;
        type = t;
        level = lv;
        atkrange = atkrange1;
    }
}
