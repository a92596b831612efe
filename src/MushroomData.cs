/*
 * Loads the Mushroom CSV from Resources once into a list of Mushroom records and looks them up by
 * id. The Instance getter creates the object on first read, its constructor runs LoadData to fill
 * MushroomList, and getMushroomById then scans that list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MushroomData
{
    /// <summary>
    /// Stays null until Instance is first read; the public constructor does not set it, so an
    /// object made with new is a separate copy that parses the file again.
    /// </summary>
    private static MushroomData _mInstance;
    public List<Mushroom> MushroomList;

    public MushroomData()
    {
        LoadData ();   
    }

    public static MushroomData Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new MushroomData();
            }
            return _mInstance;
        }
    }

    private void LoadData()
    {
        // If the asset is missing or is not a TextAsset, txtAsset is null and reading its text
        // below throws out of the constructor.
        UnityEngine.Object obj = Resources.Load("csv/Mushroom");
        TextAsset txtAsset = obj as TextAsset;
        MushroomList = new List<Mushroom>();

        string[] content = txtAsset.text.Split('\n');
        // Reading starts at the third line, so the first two lines never become records. A file
        // ending in a newline leaves a last empty line, and that line still adds a Mushroom with
        // every field 0.
        for (int i = 2; i < content.Length; i++)
        {
            string[] word = content[i].Split(',');
            Mushroom tmpMushroom = new Mushroom ();
            // Each column has its own try, so a bad or missing value only logs and leaves that
            // field 0; the row is still added.
            try
            {
                tmpMushroom.id = int.Parse(word[0]);
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                tmpMushroom.x = int.Parse(word[1]);
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                tmpMushroom.y = int.Parse(word[2]);
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                tmpMushroom.w = int.Parse(word[3]);
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                tmpMushroom.h = int.Parse(word[4]);
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                tmpMushroom.num = int.Parse(word[5]);
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                tmpMushroom.delta = int.Parse(word[6]);
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                tmpMushroom.index = int.Parse(word[7]);
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                tmpMushroom.per = int.Parse(word[8]);
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }

            MushroomList.Add(tmpMushroom);
        }
    }

    public Mushroom getMushroomById(int id)
    {
        // Linear scan in file order: with duplicate ids the first row wins, and null comes back
        // when nothing matches.
        for (int i = 0; i < MushroomList.Count; i++)
        {
            if (MushroomList[i].id == id)
            {
                return MushroomList[i];
            }
        }
        return null;
    }
}
