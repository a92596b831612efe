using UnityEngine;

/// <summary>
/// Progress for one world: its levels, each saved under its own key, and the passed flag, saved
/// under a key built from the world id.
/// </summary>
public class StUserMapWord
{
    private int id;
    private int nLevel;
    private bool passed;
    private StUserMapLevel[] lstMapLevel;

    private string keyStorage = "StUserMapWord";

    public int NLevel
    {
        get { return nLevel; }
    }

    public bool Passed
    {
        get { return passed; }
        set { passed = value;
              saveLocalStorage();
        }
    }

    public void Init(int idTmp, int nLevelTmp)
    {
        id = idTmp;
        nLevel = nLevelTmp;

        // Each level loads its own saved ranking, or starts locked (level 0 unlocked).
        lstMapLevel = new StUserMapLevel[nLevel];
        for (int i = 0; i < nLevel; i++)
        {
            lstMapLevel[i] = new StUserMapLevel();
            lstMapLevel[i].Init(i, id);
        }

        bool bIsLoad = load();
        if (!bIsLoad)
        {
            passed = false;
        }
    }

    public StUserMapLevel getStUserMapLevelById(int iMapLevelTmp)
    {
        return lstMapLevel[iMapLevelTmp];
    }

    public StUserMapLevel[] getlistStUserMapLevel()
    {
        return lstMapLevel;
    }

    public void setInfoMapLevelId(int iMapLevelTmp, int highScoreTmp, int rankingTmp)
    {
        StUserMapLevel l_StUserMapLevel = lstMapLevel[iMapLevelTmp];

        // Only a better result is stored; a replay with fewer stars keeps the old ranking.
        if (highScoreTmp > l_StUserMapLevel.HighScore)
        {
            l_StUserMapLevel.HighScore = highScoreTmp;
        }
        if (rankingTmp > l_StUserMapLevel.Ranking)
        {
            l_StUserMapLevel.Ranking = rankingTmp;
        }
    }

    /// <summary>
    /// Highest level that is unlocked (ranking 0 or more), won or not.
    /// </summary>
    public int getMaxPassedMapLevelId()
    {
        int iResult = 0;
        for (int i = 0; i < nLevel; i++)
        {
            if (lstMapLevel[i].Ranking >= 0)
            {
                iResult = i;
            }
        }

        return iResult;
    }

    // Vang, Bac and Dong are gold, silver and bronze: levels won with 3, 2 and 1 stars.
    public int getTotalRankingVang()
    {
        return countRanking(3, nLevel - 1);
    }

    public int getTotalRankingBac()
    {
        return countRanking(2, nLevel - 1);
    }

    public int getTotalRankingDong()
    {
        return countRanking(1, nLevel - 1);
    }

    // The ByLevelId counts take levels 0 to iMapLevelTmp.
    public int getTotalRankingVangByLevelId(int iMapLevelTmp)
    {
        return countRanking(3, iMapLevelTmp);
    }

    public int getTotalRankingBacByLevelId(int iMapLevelTmp)
    {
        return countRanking(2, iMapLevelTmp);
    }

    public int getTotalRankingDongByLevelId(int iMapLevelTmp)
    {
        return countRanking(1, iMapLevelTmp);
    }

    private int countRanking(int rankingTmp, int iMapLevelTmp)
    {
        int iResult = 0;
        for (int i = 0; i <= iMapLevelTmp && i < nLevel; i++)
        {
            if (lstMapLevel[i].Ranking == rankingTmp)
            {
                iResult = iResult + 1;
            }
        }

        return iResult;
    }

    /// <summary>
    /// Load object from localStorage ra object 
    /// </summary>
    /// <returns>true nếu có load đc</returns>
    public bool load()
    {
        keyStorage = "StUserMapWord" + id.ToString();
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
    /// <returns>true once stored data is present</returns>
    public bool assignData(JSONNode jsonNode)
    {
        if (!string.IsNullOrEmpty(jsonNode["passed"].Value))
        {
            passed = jsonNode["passed"].AsBool;
        }

        return true;
    }

    /// <summary>
    /// Save object to localStorage
    /// </summary>
    public void saveLocalStorage()
    {
        keyStorage = "StUserMapWord" + id.ToString();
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

        c["id"].AsInt = id;
        c["passed"].AsBool = Passed;

        return c.SaveToBase64();
    }
}
