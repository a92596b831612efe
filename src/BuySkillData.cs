/*
 * Loads csv/BuySkill into BuySkillList on construction and looks skills up by skillID. Instance
 * creates the loader lazily and caches it, so later calls reuse the list that was parsed first.
 */
using UnityEngine;
using System.Collections.Generic;
public class BuySkillData
{
    private static BuySkillData _mInstance;
    public List<BuySkill> BuySkillList; 
    private void LoadData()
    {
         Object temp = Resources.Load("csv/BuySkill");
         TextAsset bindata = temp as TextAsset;
         BuySkillList = new List<BuySkill>();
         string[] LINES = bindata.text.Split('\n');
         // Data starts at row 2. A bad or missing cell logs and keeps that field's default, and a
         // blank line still adds a record with skillID 0.
         for (int i = 2; i < LINES.Length; i++) {
             string[] infoList = LINES[i].Split(',');
             BuySkill h = new BuySkill();
             try
             {
                 h.skillID = int.Parse(infoList[0]);
             }
             catch (System.Exception e) {
                 Debug.Log(e);
             }
             try
             {
                 h.price = int.Parse(infoList[1]);
             }
             catch (System.Exception e) {
                 Debug.Log(e);
             }
             try
             {
                 h.paycode = infoList[2];
             }
             catch (System.Exception e) {
                 Debug.Log(e);
             }
             BuySkillList.Add(h);
         }
    }
    public BuySkillData()
    {
          LoadData();
    }
    public static BuySkillData Instance
    {
        get
        {
            if (_mInstance == null)
            _mInstance = new BuySkillData();
            return _mInstance;
        }
    }
    /// <summary>
    /// Returns the first skill whose skillID equals id, or null.
    /// </summary>
    public BuySkill getBuySkillById(int id) 
    {
         for (int i = 0; i < BuySkillList.Count; i++) {
             if (BuySkillList[i].skillID == id)
             {
                 return BuySkillList[i];
             }
         }
         return null;
    }
}
