/*
 * Parses the course CSV from Resources into course records and finds one by id. The lazily created
 * Instance runs LoadData in its constructor, and getcourseById scans the courseList that LoadData
 * built.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class course
{
    public int id;
    public int courseend;
    public int coursepointX;
    public int coursepointY;
    public int clicksizeW;
    public int clicksizeH;
    public int fingerdirection;
}

public class courseData
{
    /// <summary>
    /// Only the Instance getter assigns this; new courseData() elsewhere parses the file into a
    /// second, unshared list.
    /// </summary>
    private static courseData _mInstance;
    public List<course> courseList;

    public courseData()
    {
        LoadData ();   
    }

    public static courseData Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new courseData();
            }
            return _mInstance;
        }
    }

    private void LoadData()
    {
        // txtAsset ends up null when the asset is absent or not text, and the text access below
        // then throws.
        UnityEngine.Object obj = Resources.Load("csv/course");
        TextAsset txtAsset = obj as TextAsset;
        courseList = new List<course>();

        string[] content = txtAsset.text.Split('\n');
        // Parsing starts at the third line. A file that ends in a newline adds a final course
        // whose fields are all 0.
        for (int i = 2; i < content.Length; i++)
        {
            string[] word = content[i].Split(',');
            course tmpcourse = new course ();
            // Every column is parsed in its own try, so one bad value logs and leaves just that
            // field 0 while the row is still kept.
            try
            {
                tmpcourse.id = int.Parse(word[0]);
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                tmpcourse.courseend = int.Parse(word[1]);
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                tmpcourse.coursepointX = int.Parse(word[2]);
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                tmpcourse.coursepointY = int.Parse(word[3]);
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                tmpcourse.clicksizeW = int.Parse(word[4]);
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                tmpcourse.clicksizeH = int.Parse(word[5]);
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                tmpcourse.fingerdirection = int.Parse(word[6]);
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }

            courseList.Add(tmpcourse);
        }
    }

    public course getcourseById(int id)
    {
        // The first row with a matching id wins; null when none matches.
        for (int i = 0; i < courseList.Count; i++)
        {
            if (courseList[i].id == id)
            {
                return courseList[i];
            }
        }
        return null;
    }
}
