/*
 * Reads the Skill CSV from Resources into a list of Skill records, one per line, and finds a
 * record by id. The Instance getter builds the shared object on first read; its constructor calls
 * LoadData, which fills SkillList, and getSkillById searches that list. Unlike the other loaders
 * here, it drops a blank last line before parsing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// One row of the skill table, filled from columns 0 to 13 in declaration order; any column that
/// fails to parse keeps its default of 0 or null.
/// </summary>
public class Skill
{
    public int id;
    public string name;
    public string resouce1;
    public string action;
    public string resouce2;
    public string actionHit;
    public float damagePer;
    public int buffType;
    public float buffTime;
    public float bufferEffect;
    public int damageRange;
    public float criticalPer;
    public float criticalDamage;
    public int bulletSpeed;
}

public class SkillData
{
    /// <summary>
    /// Set only by the Instance getter; constructing SkillData directly loads the file again into
    /// an object that Instance never returns.
    /// </summary>
    private static SkillData _mInstance;
    public List<Skill> SkillList;

    public SkillData()
    {
        LoadData ();   
    }

    public static SkillData Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new SkillData();
            }
            return _mInstance;
        }
    }

    private void LoadData()
    {
        // A missing or non-text asset makes txtAsset null, so the text access below throws.
        UnityEngine.Object obj = Resources.Load("csv/Skill");
        TextAsset txtAsset = obj as TextAsset;
        SkillList = new List<Skill>();

        string[] content = txtAsset.text.Split('\n');
        int length = content.Length;
        // A file ending in a newline splits into a final empty string, and dropping it keeps an
        // all-default Skill with id 0 out of the list. Only one line is removed, so text ending in
        // two newlines still leaves one empty line to parse.
        if (content[length - 1].Trim() == string.Empty)
        {
            length--;
        }
        // Line indexes 0 and 1 are skipped; parsing starts at the third line.
        for (int i = 2; i < length; i++)
        {
            string[] word = content[i].Split(',');
            Skill tmpSkill = new Skill ();
            // Separate try blocks per column: a short row or an unparsable value logs the
            // exception and leaves only that field at its default, and the row is still added.
            try
            {
                tmpSkill.id = int.Parse(word[0]);
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                tmpSkill.name =word[1];
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                tmpSkill.resouce1 =word[2];
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                tmpSkill.action =word[3];
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                tmpSkill.resouce2 =word[4];
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                tmpSkill.actionHit =word[5];
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                // float.Parse reads the file's '.' decimal separator whatever the device's culture.
                tmpSkill.damagePer = float.Parse(word[6], CultureInfo.InvariantCulture);
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                tmpSkill.buffType = int.Parse(word[7]);
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                tmpSkill.buffTime = float.Parse(word[8], CultureInfo.InvariantCulture);
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                tmpSkill.bufferEffect = float.Parse(word[9], CultureInfo.InvariantCulture);
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                tmpSkill.damageRange = int.Parse(word[10]);
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                tmpSkill.criticalPer = float.Parse(word[11], CultureInfo.InvariantCulture);
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                tmpSkill.criticalDamage = float.Parse(word[12], CultureInfo.InvariantCulture);
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                // bulletSpeed is the last column, so CRLF line endings leave a '\r' on it;
                // int.Parse still accepts it because trailing white space is allowed.
                tmpSkill.bulletSpeed = int.Parse(word[13]);
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }

            SkillList.Add(tmpSkill);
        }
    }

    public Skill getSkillById(int id)
    {
        // The first match in file order is returned; null means no row has this id.
        for (int i = 0; i < SkillList.Count; i++)
        {
            if (SkillList[i].id == id)
            {
                return SkillList[i];
            }
        }
        return null;
    }
}
