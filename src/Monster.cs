/*
 * One row of csv/Monster as filled by MonsterData, with fields in column order.
 */
using UnityEngine;
public class Monster
{
    public int id;
    public string resource;
    public string action;
    public int hp;
    public int speed;  
    public int mushroom; 
    public int gold; 
    public int damage; 
    public int resistance; 

}
