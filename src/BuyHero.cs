/*
 * Holds the hero purchase table from the csv/BuyHero text resource. BuyHero is one row, and
 * BuyHeroData parses every row into BuyHeroList when it is constructed, then serves lookups by
 * heroId. Access normally goes through Instance, which builds the loader on first use and caches
 * it, so the resource is read once for that cached instance.
 */
using UnityEngine;
using System.Collections.Generic;
public class BuyHero
{
    public int heroId;
    public string heroName;
    public int type;
    public int price;
    public string paycode;
 }
 public class BuyHeroData
{
    private static BuyHeroData _mInstance;
    public List<BuyHero> BuyHeroList; 
    private void LoadData()
    {
         Object temp = Resources.Load("csv/BuyHero");
         TextAsset bindata = temp as TextAsset;
         BuyHeroList = new List<BuyHero>();
         string[] LINES = bindata.text.Split('\n');
         // Rows 0 and 1 are skipped. An empty line, such as the one after a trailing newline,
         // still adds a record whose fields stay at their defaults, with heroId 0.
         for (int i = 2; i < LINES.Length; i++) {
             string[] infoList = LINES[i].Split(',');
             BuyHero h = new BuyHero();
             // Each cell has its own try, so a bad number or a short row only logs and leaves that
             // field at 0 or null, while the rest of the row still loads.
             try
             {
                 h.heroId = int.Parse(infoList[0]);
             }
             catch (System.Exception e) {
                 Debug.Log(e);
             }
             try
             {
                 h.heroName = infoList[1];
             }
             catch (System.Exception e) {
                 Debug.Log(e);
             }
             try
             {
                 h.type = int.Parse(infoList[2]);
             }
             catch (System.Exception e) {
                 Debug.Log(e);
             }
             try
             {
                 h.price = int.Parse(infoList[3]);
             }
             catch (System.Exception e) {
                 Debug.Log(e);
             }
             try
             {
                 h.paycode = infoList[4];
             }
             catch (System.Exception e) {
                 Debug.Log(e);
             }
             BuyHeroList.Add(h);
         }
    }
    public BuyHeroData()
    {
          LoadData();
    }
    public static BuyHeroData Instance
    {
        get
        {
            if (_mInstance == null)
            _mInstance = new BuyHeroData();
            return _mInstance;
        }
    }
    /// <summary>
    /// Linear scan that returns the first row with that heroId, or null when none matches.
    /// </summary>
    public BuyHero getBuyHeroById(int id) 
    {
         for (int i = 0; i < BuyHeroList.Count; i++) {
             if (BuyHeroList[i].heroId == id)
             {
                 return BuyHeroList[i];
             }
         }
         return null;
    }
}
