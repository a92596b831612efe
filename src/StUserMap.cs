/*
 * Keeps the player's progress over the worlds and their levels in one lazily created shared
 * instance, and tracks the selected world and level. The constructor builds each world as an
 * StUserMapWord from default counts; load then reads a revision and a map count from local storage
 * as base64 JSON. Queries and updates go to the world at the given id, and setInfoMapLevelId
 * records a result, opens the next level and marks a world passed. This record saves only the
 * revision and map count, and assigning NMap raises the revision and writes them.
 */
using UnityEngine;

public class StUserMap
{
    public static StUserMap mInstance;
    private static readonly string keyStorage = "StUserMap";

    /// <summary>
    /// Raised on each save; assignData compares a stored revision with it to decide whether to take
    /// the stored values.
    /// </summary>
    private int revision;
    private int nMap;
    private StUserMapWord[] lstMapWord;
    private int currentMapLevel;
    private int currentWorldLevel;
    private int nLevelOneMap;

    /// <summary>
    /// The current world and level are not part of the saved record, so they start at 0 on a new
    /// instance.
    /// </summary>
    public int CurrentWorldLevel { get{ return currentWorldLevel; } set{ currentWorldLevel = value; } }

    public int CurrentMapLevel { get{ return currentMapLevel; } set{ currentMapLevel = value; } }

    public int NMap
    {
        get { return nMap; }
        // Every assignment writes to storage.
        set { nMap = value; 
            saveLocalStorage();
        }
    }

    public int NLevelOneMap


    {
        get { return nLevelOneMap; }
        set { nLevelOneMap = value; }
    }
    /// <summary>
    /// GET instance
    /// </summary>
    public static StUserMap Instance
    {
        get
        {
            // Created and loaded on first access; later reads return the same object.
            if (mInstance == null)
            {
                mInstance = new StUserMap();
                mInstance.load();
            }

            return mInstance;
        }
    }

    public StUserMap()
    {
        // Defaults: three worlds of twenty levels each; the worlds are built from these values
        // before load runs, so the default map count is not saved over the stored data.
        nMap = 3;
        NLevelOneMap = 20;

        lstMapWord = new StUserMapWord[nMap];
        for (int i = 0; i < lstMapWord.Length; i++)
        {
            lstMapWord[i] = new StUserMapWord();
            lstMapWord[i].Init(i, nLevelOneMap);
        }
    }

    public int getMaxPassedMapWordId()
    {
        // Makes sure the shared instance exists; the code below still reads this object's own
        // fields.
        if (mInstance == null)
        {
            mInstance = new StUserMap();
            mInstance.load();
        }

        // Counts the passed worlds: with worlds 0 and 1 passed the result is 2, and with none it
        // is 0.
        int iResult = 0;
        if (lstMapWord != null && lstMapWord.Length > 0)
        {
            for (int i = 0; i < nMap; i++)
            {
                if (lstMapWord[i].Passed)
                {
                    iResult = iResult + 1;
                }
            }
        }

        return iResult;
    }

    public StUserMapWord getUserMapWordById(int iMapWordTmp)
    {
        if (mInstance == null)
        {
            mInstance = new StUserMap();
            mInstance.load();
        }

        // There is no range check here, so the id must be from 0 to the world count minus one.
        StUserMapWord result = lstMapWord[iMapWordTmp];


        return result;
    }


    public int getMaxPassedMapLevelId(int iMapWordTmp)
    {
        if (mInstance == null)
        {
            mInstance = new StUserMap();
            mInstance.load();
        }

        StUserMapWord l_StUserMapWord = lstMapWord[iMapWordTmp];

        return l_StUserMapWord.getMaxPassedMapLevelId();


    }

    public void setInfoMapLevelId2(int rankingTmp)
    {
        setInfoMapLevelId(Instance.CurrentWorldLevel, Instance.CurrentMapLevel, 0, rankingTmp);
    }
    public void setInfoMapLevelId(int iMapWordTmp, int iMapLevelTmp, int highScoreTmp, int rankingTmp)
    {
        if (mInstance == null)
        {
            mInstance = new StUserMap();
            mInstance.load();
        }

        StUserMapWord l_StUserMapWord = lstMapWord[iMapWordTmp];
        l_StUserMapWord.setInfoMapLevelId(iMapLevelTmp, highScoreTmp, rankingTmp);

        // Opens the next level only when it exists and the level just played is the world's
        // highest passed level, turning a ranking of -1 into 0 and leaving other rankings alone.
        // E.g. with 20 levels, finishing level 4 while 4 is the highest passed sets level 5 from
        // -1 to 0.
        if (iMapLevelTmp + 1 < l_StUserMapWord.NLevel)
        {
            if (iMapLevelTmp == getMaxPassedMapLevelId(iMapWordTmp))
            {
                if (l_StUserMapWord.getStUserMapLevelById(iMapLevelTmp + 1).Ranking < 0)
                {
                    l_StUserMapWord.getStUserMapLevelById(iMapLevelTmp + 1).Ranking = 0;
                }
            }
        }

        // A positive ranking on the last level marks the world passed; with 20 levels that is
        // level 19, since 19 + 1 >= 20.
        if (rankingTmp > 0)
        {
            if (iMapLevelTmp + 1 >= l_StUserMapWord.NLevel)
            {
                if (!l_StUserMapWord.Passed)
                {
                    l_StUserMapWord.Passed = true;
                }
            }

        }
    }

    public void NextLevel()
    {
        // Past the last level the index returns to 0, the world is marked passed and the next
        // world is selected, wrapping to world 0 after the last; e.g. level 19 of world 2 with 20
        // levels becomes level 0 of world 0.
        Instance.CurrentMapLevel++;
        
        if (Instance.CurrentMapLevel >= lstMapWord[Instance.CurrentWorldLevel].NLevel)
        {
            Instance.CurrentMapLevel = 0;

            lstMapWord[Instance.CurrentWorldLevel].Passed = true;
            
            Instance.CurrentWorldLevel++;

            if (Instance.CurrentWorldLevel >= lstMapWord.Length)
            {
                Instance.CurrentWorldLevel = 0;        
            }
        }
    }


    public StUserMapLevel getUserMapLevelById(int iMapWordTmp, int iMapLevelTmp)
    {
        if (mInstance == null)
        {
            mInstance = new StUserMap();
            mInstance.load();
        }

        StUserMapWord lStUserMapWord = lstMapWord[iMapWordTmp];

        return lStUserMapWord.getStUserMapLevelById(iMapLevelTmp);
    }




    public int getTotalRankingVangByLevelId(int iMapWordTmp, int iMapLevelTmp)
    {
        if (mInstance == null)
        {
            mInstance = new StUserMap();
            mInstance.load();
        }

        StUserMapWord lStUserMapWord = lstMapWord[iMapWordTmp];

        return lStUserMapWord.getTotalRankingVangByLevelId(iMapLevelTmp);
    }

 

    public int getTotalRankingBacByLevelId(int iMapWordTmp, int iMapLevelTmp)
    {
        if (mInstance == null)
        {
            mInstance = new StUserMap();
            mInstance.load();
        }

        StUserMapWord lStUserMapWord = lstMapWord[iMapWordTmp];

        return lStUserMapWord.getTotalRankingBacByLevelId(iMapLevelTmp);
    }

    public int getTotalRankingDongByLevelId(int iMapWordTmp, int iMapLevelTmp)
    {
        if (mInstance == null)
        {
            mInstance = new StUserMap();
            mInstance.load();
        }

        StUserMapWord lStUserMapWord = lstMapWord[iMapWordTmp];

        return lStUserMapWord.getTotalRankingDongByLevelId(iMapLevelTmp);
    }



    //***************** WORLD ***************

    public int getTotalRankingVangByWordID(int iMapWordTmp)
    {
        if (mInstance == null)
        {
            mInstance = new StUserMap();
            mInstance.load();
        }
        Debug.Log("iMapWordTmp: " + iMapWordTmp);
        StUserMapWord lStUserMapWord = lstMapWord[iMapWordTmp];

        return lStUserMapWord.getTotalRankingVang();
    }

    public int getTotalRankingBacWorldId(int iMapWordTmp)
    {
        if (mInstance == null)
        {
            mInstance = new StUserMap();
            mInstance.load();
        }

        StUserMapWord lStUserMapWord = lstMapWord[iMapWordTmp];

        return lStUserMapWord.getTotalRankingBac();
    }

    public int getTotalRankingDongByWorldId(int iMapWordTmp)
    {
        if (mInstance == null)
        {
            mInstance = new StUserMap();
            mInstance.load();
        }

        StUserMapWord lStUserMapWord = lstMapWord[iMapWordTmp];

        return lStUserMapWord.getTotalRankingDong();
    }

    public int getNumLevelByWorldID(int iMapWordTmp)
    {
        if (mInstance == null)
        {
            mInstance = new StUserMap();
            mInstance.load();
        }

        StUserMapWord lStUserMapWord = lstMapWord[iMapWordTmp];

        return lStUserMapWord.NLevel;
        
    }

    public int getTotalStar()
    {
        int kq = 0;
        // With every world passed the count equals nMap, one past the last world.
        int maxID = Mathf.Min(getMaxPassedMapWordId(), nMap - 1);
        // The three totals are weighted 3, 2 and 1 for each world; e.g. with one world passed,
        // maxID is 1 and worlds 0 and 1 are summed.
        for(int i =0;i <= maxID; i++)
        {
            kq+= getTotalRankingVangByWordID(i)*3 + getTotalRankingBacWorldId(i)*2 + getTotalRankingDongByWorldId(i);
        }
        return kq;
    }

    public int getTotalLevel()
    {
        int macPass = Mathf.Min(getMaxPassedMapWordId(), nMap - 1);
        int levelPass = getMaxPassedMapLevelId(macPass);
        // With macPass = 1 and a highest passed level of 4, this returns (1 + 1) * (4 + 1) = 10.
        return ((macPass+1)*(levelPass+1));
    }

    /// <summary>
    /// Load object from localStorage ra object 
    /// </summary>
    /// <returns>true nếu có load đc</returns>
    public bool load()
    {
        // With nothing stored the result is false and the constructor defaults stay.
        string jsonConfig = StStorageLocal.get(keyStorage);

        if (!string.IsNullOrEmpty(jsonConfig))
        {
            JSONNode rootNode = JSONNode.LoadFromBase64(jsonConfig);

            return assignData(rootNode);
        }

        return false;
    }

    /// <summary>
    /// Gán dữ liệu từ JsonNode vào model hiện tại
    /// </summary>
    /// <param name="jsonNode"></param>
    /// <returns>false khi revision không hợp lệ (local xuống)</returns>
    public bool assignData(JSONNode jsonNode)
    {
        // A missing revision rejects the data. An older revision returns false and an equal one
        // returns true, both without reading nMap; only a newer revision is adopted together with
        // nMap.
        if (!string.IsNullOrEmpty(jsonNode["revision"].Value))
        {
            if (jsonNode["revision"].AsInt < revision)
            {
                return false;
            }
            else if (jsonNode["revision"].AsInt == revision)
            {
                return true;
            }

            revision = jsonNode["revision"].AsInt;
        }

        else
        {
            return false;
        }
        if (!string.IsNullOrEmpty(jsonNode["nMap"].Value))
        {
            // The world array was built in the constructor, so setting nMap here leaves the array
            // length at the default count.
            nMap = jsonNode["nMap"].AsInt;
        }


        return true;
    }

    /// <summary>
    /// Save object to localStorage
    /// </summary>
    public void saveLocalStorage()
    {
        // The revision is raised before it is written, so a saved revision is at least 1 and a
        // fresh instance, which starts at 0, takes it on load.
        revision++;

        string jsonStr = saveToBase64();

        StStorageLocal.put(keyStorage, jsonStr);
    }

    /// <summary>
    /// Save toàn bộ các tham số của class vào dạng chuỗi (để lưu vào localStorage)
    /// </summary>
    /// <returns></returns>
    public string saveToBase64()
    {
        JSONClass c = new JSONClass();

        c["revision"].AsInt = revision;
        c["nMap"].AsInt = NMap;

        return c.SaveToBase64();

    }

    public StUserMapLevel[] GetListStUserMapLevels(int iMapWord)
    {
        StUserMapWord l_StUserMapWord = getUserMapWordById(iMapWord);
        return l_StUserMapWord.getlistStUserMapLevel();
    }

    public int IDMoi()
    {
        // Packs the one-based world and level into one number; e.g. world 1, level 4 gives 2 *
        // 100000 + 5 * 100 + 1 = 200501.
        return (Instance.CurrentWorldLevel + 1) * 100000 + (Instance.CurrentMapLevel + 1) * 100 + 1;
    }


    public bool checkMapOpenedNoWin()
    {

        // True only when the current level's ranking is exactly 0, neither -1 nor positive.
        if(Instance.lstMapWord[Instance.currentWorldLevel].getlistStUserMapLevel()[Instance.currentMapLevel].Ranking ==0)
           return true;
        return false;

        

    }
    public bool checkRankingWonBigger(int ranking)
    {

        int levelRanking = Instance.lstMapWord[Instance.currentWorldLevel].getlistStUserMapLevel()[Instance.currentMapLevel].Ranking;
        // True only when the stored ranking is positive and the new one is higher; e.g. stored 1
        // and new 3 gives true, and stored 0 gives false.
        if (levelRanking > 0&&levelRanking < ranking)
            return true;
        return false;

        
    }
    public int getMinusRanking(int ranking)
    {

        int levelRanking = Instance.lstMapWord[Instance.currentWorldLevel].getlistStUserMapLevel()[Instance.currentMapLevel].Ranking;
        // Returns the gain over the stored ranking, or 0 when the new one is not higher; e.g.
        // stored 1 and new 3 returns 2.
        if(ranking > levelRanking)
            return ranking - levelRanking;
        return 0;

    }

}
