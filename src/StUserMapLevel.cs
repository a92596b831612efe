using UnityEngine;

/// <summary>
/// Progress for one level, saved under its own key built from world and level id.
/// </summary>
public class StUserMapLevel
{
    private int id;
    private int highScore;
    private int ranking;
    private int iWorld;

    private string keyStorage = "StUserMapLevel";

    public int Id
    {
        get { return id; }
        set { id = value;
              saveLocalStorage();
        }
    }

    public int HighScore
    {
        get { return highScore; }
        set { highScore = value;
              saveLocalStorage();
        }
    }

    public int Ranking
    {
        get { return ranking; }
        // Each setter saves at once, so setting several fields writes to storage once per field.
        set { ranking = value;
              saveLocalStorage();
        }
    }

    public int IWorld
    {
        get { return iWorld; }
        set { iWorld = value;
              saveLocalStorage();
        }
    }

    public void Init(int idTmp, int iWorldTmp)
    {
        id = idTmp;
        iWorld = iWorldTmp;
        bool bIsLoad = load();
        if (!bIsLoad)
        {
            highScore = 0;
            // Without saved data a level starts locked (-1), except level 0, which starts unlocked
            // (0).
            ranking = -1;

            if (id == 0)
            {
                ranking = 0;
            }
        }
    }

    /// <summary>
    /// Load object from localStorage ra object 
    /// </summary>
    /// <returns>true nếu có load đc</returns>
    public bool load()
    {
        // The key must be rebuilt from iWorld and id here, since Init sets them just before load.
        keyStorage = "StUserMapLevel" + iWorld.ToString() + "_" + id.ToString();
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
        if (!string.IsNullOrEmpty(jsonNode["id"].Value))
        {
            id = jsonNode["id"].AsInt;
        }
        if (!string.IsNullOrEmpty(jsonNode["highScore"].Value))
        {
            highScore = jsonNode["highScore"].AsInt;
        }
        if (!string.IsNullOrEmpty(jsonNode["ranking"].Value))
        {
            ranking = jsonNode["ranking"].AsInt;
        }
        if (!string.IsNullOrEmpty(jsonNode["iWorld"].Value))
        {
            iWorld = jsonNode["iWorld"].AsInt;
        }


        // Fields missing from stored data keep their current values; this load never reports
        // failure once data is present.
        return true;
    }

    /// <summary>
    /// Save object to localStorage
    /// </summary>
    public void saveLocalStorage()
    {
        keyStorage = "StUserMapLevel" + iWorld.ToString() + "_" + id.ToString();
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

        c["id"].AsInt = Id;
        c["highScore"].AsInt = HighScore;
        c["ranking"].AsInt = Ranking;
        c["iWorld"].AsInt = iWorld;

        return c.SaveToBase64();
    }
}
