/*
 * Parses the csv/Item text resource into ItemList, one Item per line from row 2, and finds items
 * by id. Instance creates the loader on first use and caches it. A single trailing blank line is
 * dropped before parsing, and each cell is parsed in its own try, so a bad value only logs and
 * leaves that field at 0 or null.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
public class ItemData
{
    /// <summary>
    /// Cached loader behind Instance; it stays null until the first access.
    /// </summary>
    private static ItemData _mInstance;
    public List<Item> ItemList;

    public ItemData()
    {
        LoadData();
    }

    public static ItemData Instance
    {
        get
        {
            if (_mInstance == null)
                _mInstance = new ItemData();
            return _mInstance;
        }
    }

    private void LoadData()
    {
        Object temp = Resources.Load("csv/Item");
        TextAsset bindata = temp as TextAsset;
        ItemList = new List<Item>();
        string[] LINES = bindata.text.Split('\n');
        // Only the final line is checked, and Trim also treats a lone '\r' as blank.
        int loop = LINES.Length;
        if (LINES[loop - 1].Trim() == string.Empty)
        {
            loop--;
        }

        for (int i = 2; i < loop; i++)
        {
            // Cells are split on every comma, with no quoting. A row needs 9 cells; missing ones
            // are caught and logged.
            string[] infoList = LINES[i].Split(',');
            Item h = new Item();
            try
            {
                h.id = int.Parse(infoList[0]);

            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                h.armtPath = infoList[1];
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                h.armtName = infoList[2];
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                h.hp = int.Parse(infoList[3]);
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                h.mushroom = int.Parse(infoList[4]);
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                h.gold = int.Parse(infoList[5]);
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                h.buffType = int.Parse(infoList[6]);
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                // The parse reads the file's '.' decimals whatever the device's culture.
                h.buffEffect = float.Parse(infoList[7], CultureInfo.InvariantCulture);
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                h.buffTime = int.Parse(infoList[8]);
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            ItemList.Add(h);
        }
    }


    /// <summary>
    /// Linear scan that returns the first item with that id, or null if none matches.
    /// </summary>
    public Item getItemById(int id)
    {

        for (int i = 0; i < ItemList.Count; i++)
        {
            if (ItemList[i].id == id)
            {
                return ItemList[i];
            }
        }
        return null;
    }

}
