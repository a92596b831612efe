/*
 * One row of csv/Item as filled by ItemData, with fields in column order.
 */
using UnityEngine;
public class Item
{
    public int id;
    public string armtPath;
    public string armtName;
    public int hp;  
    public int mushroom;
    public int gold;
    public int buffType;
    public float buffEffect;
    public int buffTime;
}
