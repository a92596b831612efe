/*
 * Parses the csv/Hero text resource into HeroList, one Hero per line from row 2, and looks heroes
 * up by id. Instance lazily builds and caches one loader, and each construction reads the resource
 * again into its own list. Every column is parsed inside its own try, so one bad cell leaves only
 * that field at its default.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
public class HeroData
{
    private static HeroData _mInstance;
    public List<Hero> HeroList;

    /// <summary>
    /// Loading runs in the constructor, so HeroList is filled before any lookup can reach it.
    /// </summary>
    public HeroData()
    {
        LoadData();
    }

    public static HeroData Instance
    {
        get
        {
            if (_mInstance == null)
                _mInstance = new HeroData();
            return _mInstance;
        }
    }

    private void LoadData()
    {
        Object temp = Resources.Load("csv/Hero");
        TextAsset bindata = temp as TextAsset;
        HeroList = new List<Hero>();
        string[] LINES = bindata.text.Split('\n');
        // Drops one blank final line, the empty entry a trailing newline leaves, so it does not
        // become an all-default record; blank lines elsewhere are still parsed. For four lines
        // that each end in a newline, the split gives five entries, loop becomes 4, and rows 2 and
        // 3 are loaded.
        int loop = LINES.Length;
        if (LINES[loop - 1].Trim() == string.Empty)
        {
            loop--;
        }

        for (int i = 2; i < loop; i++)
        {
            // The split has no quoting, so a comma inside a text cell shifts every later column by
            // one.
            string[] infoList = LINES[i].Split(',');
            Hero h = new Hero();
            // A row shorter than 19 cells throws IndexOutOfRangeException for each missing cell,
            // which is caught and logged per field.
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
                h.heroType = int.Parse(infoList[1]);
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                h.resource = infoList[2];
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                h.heroPic = infoList[3];
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                h.heroName = infoList[4];
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                h.name = infoList[5];
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                h.heroInfo = infoList[6];
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                h.heroDetail = infoList[7];
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                h.skillDetail = infoList[8];
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                h.level = int.Parse(infoList[9]);
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                h.buildCost = int.Parse(infoList[10]);
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                h.sellPrice = int.Parse(infoList[11]);

            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                h.atkPower = int.Parse(infoList[12]);
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                // The file writes '.' decimals, so they are read with the invariant culture, whatever
                // the device settings.
                h.atkSpeed = float.Parse(infoList[13], CultureInfo.InvariantCulture);
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                h.atkRange = int.Parse(infoList[14]);
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                h.normalAtk = int.Parse(infoList[15]);
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            // skill and skillper fall back to 0 without logging, so a blank or absent cell in
            // either column raises no message.
            try
            {
                h.skill = int.Parse(infoList[16]);
            }
            catch (System.Exception)
            {
                h.skill = 0;
            }
            try
            {
                h.skillper = float.Parse(infoList[17], CultureInfo.InvariantCulture);
            }
            catch (System.Exception)
            {
                h.skillper = 0;
            }
            try
            {
                // As the last cell, bones keeps any '\r' left by CRLF line endings.
                h.bones = infoList[18];
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            HeroList.Add(h);
        }
    }


    /// <summary>
    /// Returns the first Hero with a matching id, or null. With duplicate ids, the later rows are
    /// never returned.
    /// </summary>
    public Hero getHeroById(int id)
    {

        for (int i = 0; i < HeroList.Count; i++)
        {
            if (HeroList[i].id == id)
            {
                return HeroList[i];
            }
        }
        return null;
    }

}
