/*
 * One row of csv/MapLevel as filled by MapLevelData, with fields in column order from id to
 * mapGift; difficult is the only float.
 */
using UnityEngine;
public class MapLevel
{
    public int id;
    public string mapname;
    public int mapid;
    public int minmapid;
    public int type;
    public string tmx;
    public float difficult;
    public int nextLevelId;
    public int missionId;
    public int energyCost;
    public int teemoHp;
    public int startMushuroom;
    public int goldNum;
    public int diamondPer;
    public int diamondNum;
    public int mapType;
    public int mapTime;
    public int mapGift;
}
