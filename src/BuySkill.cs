/*
 * One row of csv/BuySkill as filled by BuySkillData: id, price and paycode.
 */
using UnityEngine;
public class BuySkill
{
    public int skillID;
    public int price;
    public string paycode;
 }
