/*
 * Parses the csv/MonsterWave text resource into MonsterWaveList and answers queries about a
 * level's waves and paths. The queries treat id / 100 as the level number and match rows on
 * wavenum and pathnum by linear scan. MonsterWaveThisPath is a separate holder of per-path
 * counters, which this file only initializes.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
public class MonsterWaveData
{
    private static MonsterWaveData _mInstance;
    public List<MonsterWave> MonsterWaveList;

    public MonsterWaveData()
    {
        LoadData();
    }

    public static MonsterWaveData Instance
    {
        get
        {
            if (_mInstance == null)
                _mInstance = new MonsterWaveData();
            return _mInstance;
        }
    }

    private void LoadData()
    {
        Object temp = Resources.Load("csv/MonsterWave");
        TextAsset bindata = temp as TextAsset;
        MonsterWaveList = new List<MonsterWave>();
        string[] LINES = bindata.text.Split('\n');

        int loop = LINES.Length;

        // One blank final line, left by a trailing newline, is excluded so it does not add an
        // all-default wave.
        if (LINES[loop - 1].Trim() == string.Empty)
        {
            loop--;
        }

        // Logs loop, the count of lines kept, which still includes rows 0 and 1.
        Debug.Log("csv/MonsterWave = " + loop);

        for (int i = 2; i < loop; i++)
        {
            string[] infoList = LINES[i].Split(',');
            MonsterWave h = new MonsterWave();

            try
            {
                h.id = int.Parse(infoList[0]);

            }
            catch (System.Exception e)
            {
                // i is the line's position in the file, counting from 0, so the logged index
                // points at the failing line.
                Debug.Log(e + " i= " + i);
            }
            try
            {
                h.difficulty = float.Parse(infoList[1], CultureInfo.InvariantCulture);
            }
            catch (System.Exception e)
            {
                Debug.Log(e + " i= " + i);
            }
            try
            {
                h.pathnum = int.Parse(infoList[2]);
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                h.wavenum = int.Parse(infoList[3]);
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            try
            {
                h.monster = infoList[4];
            }
            catch (System.Exception e)
            {
                Debug.Log(e);
            }
            MonsterWaveList.Add(h);
        }
    }
    public MonsterWave getMonsterWaveById(int id)
    {
        for (int i = 0; i < MonsterWaveList.Count; i++)
        {
            if (MonsterWaveList[i].id == id)
            {
                return MonsterWaveList[i];
            }
        }
        return null;
    }

    // a wave has different path
    public bool isExistNextWave(int idLevel, int waveNumber, int maxNuPath)
    {
        // True if any row of this level has a wavenum equal to waveNumber and a pathnum from 1 to
        // maxNuPath. Integer division maps id 1203 to level 12.
        for (int i = 0; i < MonsterWaveList.Count; i++)
        {
            if (MonsterWaveList[i].id / 100 == idLevel
                && MonsterWaveList[i].wavenum == waveNumber
                && MonsterWaveList[i].pathnum <= maxNuPath && MonsterWaveList[i].pathnum > 0)
            {
                return true;
            }
        }

        return false;
    }

    public bool isExistNextWaveThisPath(int idLevel, int waveNumber, int NuPath)
    {
        for (int i = 0; i < MonsterWaveList.Count; i++)
        {
            // Same test as above, but for one exact path and with no lower bound on pathnum.
            if (MonsterWaveList[i].id / 100 == idLevel
                && MonsterWaveList[i].wavenum == waveNumber
                && MonsterWaveList[i].pathnum == NuPath)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns the first row matching level, wave and path, or null when that combination has no
    /// row.
    /// </summary>
    public MonsterWave getMonsterWaveByFullInfo(int idLevel, int waveNumber, int wavePath)
    {
        for (int i = 0; i < MonsterWaveList.Count; i++)
        {
            if (MonsterWaveList[i].id / 100 == idLevel
                && MonsterWaveList[i].wavenum == waveNumber && MonsterWaveList[i].pathnum == wavePath)
            {
                return MonsterWaveList[i];
            }
        }

        return null;
    }
    /// <summary>
    /// Counts how often a new highest wavenum appears in list order for the level. The result
    /// equals the number of waves only when rows come in ascending wave order: wavenums 1, 1, 2, 3
    /// give 3, while 3, 1, 2 give 1.
    /// </summary>
    public int getNumberWaveLevel(int idLevel)
    {
        int row = 0;
        int maxWave = 0;
        for (int i = 0; i < MonsterWaveList.Count; i++)
        {
            if (MonsterWaveList[i].id / 100 == idLevel && MonsterWaveList[i].wavenum > maxWave)
            {
                maxWave = MonsterWaveList[i].wavenum;
                row++;
            }
        }

        return row;
    }
}
/// <summary>
/// Per-path counters. Both constructors set currentMonsterNum to 0 and isFinishedGenerating to
/// false, and the parameterless one also zeroes PathNum and maxMonsterNum.
/// </summary>
public class MonsterWaveThisPath
{
    public int PathNum;
    public int currentMonsterNum;
    public int maxMonsterNum;
    public bool isFinishedGenerating;

    public MonsterWaveThisPath()
    {
        PathNum = 0;
        maxMonsterNum = 0;
        currentMonsterNum = 0;
        isFinishedGenerating = false;
    }
    public MonsterWaveThisPath(int pathnum1, int maxMonster1)
    {
        PathNum = pathnum1;
        maxMonsterNum = maxMonster1;
        currentMonsterNum = 0;
        isFinishedGenerating = false;
    }
}
