/*
 * One row of csv/Hero as filled by HeroData, with fields in the file's column order from id to
 * bones.
 */
using UnityEngine;
public class Hero
{
    public int id;
    public int heroType;
    public string resource;
    public string heroPic;
    public string heroName;
    public string name;
    public string heroInfo;
    public string heroDetail;
    public string skillDetail;
    public int level; 
    public int buildCost; 
    public int sellPrice; 
    public int atkPower;  
    public float atkSpeed; 
    public int atkRange; 
    public int normalAtk; 
    public int skill;
    public float skillper;
    public string bones;
}
