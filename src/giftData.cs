/*
 * Reads gift rows of type, item count, price and pay code from a CSV in Resources and returns them
 * by id. The Instance getter builds the object on first use, and its constructor fills giftList
 * through LoadData.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class gift
{
    public int id;
    public int giftType;
    public int itemNum;
    public float price;
    public string paycode;
}

public class giftData
{
    /// <summary>
    /// Set only inside Instance; new giftData() loads a separate copy.
    /// </summary>
    private static giftData _mInstance;
    public List<gift> giftList;

    public giftData()
    {
        LoadData ();   
    }

    public static giftData Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new giftData();
            }
            return _mInstance;
        }
    }

    private void LoadData()
    {
        UnityEngine.Object obj = Resources.Load("csv/gift");
        TextAsset txtAsset = obj as TextAsset;
        giftList = new List<gift>();

        string[] content = txtAsset.text.Split('\n');
        // The first two lines are skipped. A final newline adds a gift with zeroes and a null
        // paycode, because the empty line splits to one empty field.
        for (int i = 2; i < content.Length; i++)
        {
            string[] word = content[i].Split(',');
            gift tmpgift = new gift ();
            // Each column is parsed in its own try, so a failure logs and leaves only that field
            // at its default.
            try
            {
                tmpgift.id = int.Parse(word[0]);
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                tmpgift.giftType = int.Parse(word[1]);
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                tmpgift.itemNum = int.Parse(word[2]);
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                // float.Parse reads the price with the file's '.' decimal separator, not the current
                // culture's.
                tmpgift.price = float.Parse(word[3], CultureInfo.InvariantCulture);
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                // paycode is the last column, so it keeps a trailing '\r' when lines end in CRLF,
                // and is null when the row is short.
                tmpgift.paycode =word[4];
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }

            giftList.Add(tmpgift);
        }
    }

    public gift getgiftById(int id)
    {
        // The first match wins; null when no row has this id.
        for (int i = 0; i < giftList.Count; i++)
        {
            if (giftList[i].id == id)
            {
                return giftList[i];
            }
        }
        return null;
    }
}
