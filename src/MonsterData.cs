/*
 * Parses the csv/Monster text resource into MonsterList, one Monster per line from row 2, and
 * finds monsters by id through a cached Instance. Each of the nine columns is parsed in its own
 * try, so a bad cell logs and leaves that field at 0 or null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
public class MonsterData
{
    private static MonsterData _mInstance;
    public List<Monster> MonsterList;

    public MonsterData()
    {
        LoadData();
    }

    public static MonsterData Instance
    {
        get
        {
            if (_mInstance == null)
                _mInstance = new MonsterData();
            return _mInstance;
        }
    }

    private void LoadData()
    {
        // Object is qualified because System is imported too, and a bare Object would be ambiguous
        // with System.Object.
        UnityEngine.Object temp = Resources.Load("csv/Monster");
        TextAsset bindata = temp as TextAsset;
        MonsterList = new List<Monster>();
        // There is no blank-line trimming here, so a trailing newline adds one all-default Monster
        // with id 0.
        string[] LINES = bindata.text.Split('\n');

        for (int i = 2; i < LINES.Length; i++)
        {
            string[] infoList = LINES[i].Split(',');
            Monster h = new Monster();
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
                h.resource = infoList[1];
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                h.action = infoList[2];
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
                h.speed = int.Parse(infoList[4]);
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                h.mushroom = int.Parse(infoList[5]);
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                h.gold = int.Parse(infoList[6]);
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                h.damage = int.Parse(infoList[7]);
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                h.resistance = int.Parse(infoList[8]);
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            MonsterList.Add(h);
        }
    }
    /// <summary>
    /// Returns the first Monster with a matching id, or null.
    /// </summary>
    public Monster getMonsterById(int id)
    {
        for (int i = 0; i < MonsterList.Count; i++)
        {
            if (MonsterList[i].id == id)
            {
                return MonsterList[i];
            }
        }
        return null;
    }
}
