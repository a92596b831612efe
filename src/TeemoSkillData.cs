/*
 * Loads TeemoSkill rows from a CSV in Resources into TeemoSkillList and serves lookups by id.
 * Instance creates the shared object lazily, its constructor parses the file through LoadData, and
 * getTeemoSkillById then scans the filled list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Fields map to columns 0 through 8 in declaration order; a column that fails to parse stays 0 or
/// null.
/// </summary>
public class TeemoSkill
{
    public int id;
    public string skillName;
    public string skillTip;
    public string skillIcon;
    public int skillType;
    public int skillDamage;
    public int skillTime;
    public float buffEffect;
    public int skillCD;
}

public class TeemoSkillData
{
    /// <summary>
    /// Assigned only inside the Instance getter, so each direct new TeemoSkillData() reloads the
    /// file into an unshared copy.
    /// </summary>
    private static TeemoSkillData _mInstance;
    public List<TeemoSkill> TeemoSkillList;

    public TeemoSkillData()
    {
        LoadData ();   
    }

    public static TeemoSkillData Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new TeemoSkillData();
            }
            return _mInstance;
        }
    }

    private void LoadData()
    {
        // A missing or non-text asset leaves txtAsset null, and the Split line then throws.
        UnityEngine.Object obj = Resources.Load("csv/TeemoSkill");
        TextAsset txtAsset = obj as TextAsset;
        TeemoSkillList = new List<TeemoSkill>();

        string[] content = txtAsset.text.Split('\n');
        // The first two lines are skipped. With no blank-line check, a newline at the end of the
        // file adds one TeemoSkill with all defaults and id 0.
        for (int i = 2; i < content.Length; i++)
        {
            string[] word = content[i].Split(',');
            TeemoSkill tmpTeemoSkill = new TeemoSkill ();
            // Per-column try blocks log and continue, so a row with only 5 columns still gets id
            // through skillType and defaults for the rest.
            try
            {
                tmpTeemoSkill.id = int.Parse(word[0]);
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                tmpTeemoSkill.skillName =word[1];
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                tmpTeemoSkill.skillTip =word[2];
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                tmpTeemoSkill.skillIcon =word[3];
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                tmpTeemoSkill.skillType = int.Parse(word[4]);
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                tmpTeemoSkill.skillDamage = int.Parse(word[5]);
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                tmpTeemoSkill.skillTime = int.Parse(word[6]);
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                // float.Parse reads the file's '.' decimal separator, not the current culture's.
                tmpTeemoSkill.buffEffect = float.Parse(word[7], CultureInfo.InvariantCulture);
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                // skillCD is the last column; a trailing '\r' from CRLF endings still parses
                // because int.Parse allows trailing white space.
                tmpTeemoSkill.skillCD = int.Parse(word[8]);
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }

            TeemoSkillList.Add(tmpTeemoSkill);
        }
    }

    public TeemoSkill getTeemoSkillById(int id)
    {
        // Returns the first row whose id matches, or null.
        for (int i = 0; i < TeemoSkillList.Count; i++)
        {
            if (TeemoSkillList[i].id == id)
            {
                return TeemoSkillList[i];
            }
        }
        return null;
    }
}
