/*
 * Parses the csv/MapLevel text resource into MapLevelList when constructed and finds levels by id;
 * Instance creates the loader and caches it on first access. Each of the 18 columns is read in its
 * own try, in column order, so a bad or missing cell logs and leaves only that field at its
 * default.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
public class MapLevelData
{
    /// <summary>
    /// Cache behind Instance; null until the first access constructs the loader.
    /// </summary>
    private static MapLevelData _mInstance;
    public List<MapLevel> MapLevelList;

    /// <summary>
    /// Construction reads the resource at once, so every new MapLevelData gets its own freshly
    /// parsed list.
    /// </summary>
    public MapLevelData()
    {
        LoadData();
    }

    public static MapLevelData Instance
    {
        get
        {
            if (_mInstance == null)
                _mInstance = new MapLevelData();
            return _mInstance;
        }
    }

    private void LoadData()
    {
        Object temp = Resources.Load("csv/MapLevel");
        TextAsset bindata = temp as TextAsset;
        MapLevelList = new List<MapLevel>();
        // No trailing blank line is dropped here, so text that ends in a newline yields one extra
        // MapLevel whose fields all stay at their defaults, id 0, after 18 logged exceptions.
        string[] LINES = bindata.text.Split('\n');

        // Rows 0 and 1 are not data, so parsing starts at index 2.
        for (int i = 2; i < LINES.Length; i++)
        {
            // Plain comma split with no quoting, so a comma inside mapname or tmx moves every
            // later column.
            string[] infoList = LINES[i].Split(',');
            MapLevel h = new MapLevel();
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
                h.mapname = infoList[1];
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                h.mapid = int.Parse(infoList[2]);
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                h.minmapid = int.Parse(infoList[3]);
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                h.type = int.Parse(infoList[4]);
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                h.tmx = infoList[5];
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                // difficult is parsed with the file's '.' decimal separator, not the device's.
                h.difficult = float.Parse(infoList[6], CultureInfo.InvariantCulture);
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                h.nextLevelId = int.Parse(infoList[7]);
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                h.missionId = int.Parse(infoList[8]);
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                h.energyCost = int.Parse(infoList[9]);
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                h.teemoHp = int.Parse(infoList[10]);
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                h.startMushuroom = int.Parse(infoList[11]);
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                h.goldNum = int.Parse(infoList[12]);
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                h.diamondPer = int.Parse(infoList[13]);
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                h.diamondNum = int.Parse(infoList[14]);
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                h.mapType = int.Parse(infoList[15]);
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                h.mapTime = int.Parse(infoList[16]);
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                // mapGift is the last cell, so it gets any trailing '\r' from a CRLF file;
                // int.Parse accepts that as trailing white space.
                h.mapGift = int.Parse(infoList[17]);
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            MapLevelList.Add(h);
        }
    }
    /// <summary>
    /// Returns the first level whose id matches, or null; the scan is linear in the number of rows.
    /// </summary>
    public MapLevel getMapLevelById(int id)
    {
        for (int i = 0; i < MapLevelList.Count; i++)
        {
            if (MapLevelList[i].id == id)
            {
                return MapLevelList[i];
            }
        }
        return null;
    }
}
