/*
 * Loads the exchange CSV from Resources into records of id, type id and text, and looks them up by
 * id through a lazily created Instance whose constructor runs LoadData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class exchange
{
    public int id;
    public int typeid;
    public string info;
}

public class exchangeData
{
    /// <summary>
    /// Set only by the Instance getter; a directly constructed exchangeData reparses the file.
    /// </summary>
    private static exchangeData _mInstance;
    public List<exchange> exchangeList;

    public exchangeData()
    {
        LoadData ();   
    }

    public static exchangeData Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new exchangeData();
            }
            return _mInstance;
        }
    }

    private void LoadData()
    {
        UnityEngine.Object obj = Resources.Load("csv/exchange");
        TextAsset txtAsset = obj as TextAsset;
        exchangeList = new List<exchange>();

        string[] content = txtAsset.text.Split('\n');
        // The first two lines are skipped. A trailing newline adds an exchange with both ids 0 and
        // info null, since the empty line splits to a single empty field.
        for (int i = 2; i < content.Length; i++)
        {
            string[] word = content[i].Split(',');
            exchange tmpexchange = new exchange ();
            try
            {
                tmpexchange.id = int.Parse(word[0]);
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                tmpexchange.typeid = int.Parse(word[1]);
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                // info is the last column, so CRLF line endings leave a trailing '\r' in it; a
                // short row leaves it null.
                tmpexchange.info =word[2];
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }

            exchangeList.Add(tmpexchange);
        }
    }

    public exchange getexchangeById(int id)
    {
        // Returns the first match in file order, or null.
        for (int i = 0; i < exchangeList.Count; i++)
        {
            if (exchangeList[i].id == id)
            {
                return exchangeList[i];
            }
        }
        return null;
    }
}
