using UnityEngine;

/// <summary>
/// Lazily created singleton holding the player's own flags, saved under its own key.
/// </summary>
public class StUserInfo
{
    public static StUserInfo mInstance;
    private static readonly string keyStorage = "StUserInfo";

    private bool isShowRateGame;

    /// <summary>
    /// True once the player has rated the game; the rate popup then never shows again.
    /// </summary>
    public static bool IsShowRateGame
    {
        get { return Instance.isShowRateGame; }
        set { Instance.isShowRateGame = value;
              Instance.saveLocalStorage();
        }
    }

    /// <summary>
    /// GET instance
    /// </summary>
    public static StUserInfo Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new StUserInfo();
                mInstance.load();
            }

            return mInstance;
        }
    }

    /// <summary>
    /// Load object from localStorage ra object 
    /// </summary>
    /// <returns>true nếu có load đc</returns>
    public bool load()
    {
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
        if (!string.IsNullOrEmpty(jsonNode["isShowRateGame"].Value))
        {
            isShowRateGame = jsonNode["isShowRateGame"].AsBool;
        }

        return true;
    }

    /// <summary>
    /// Save object to localStorage
    /// </summary>
    public void saveLocalStorage()
    {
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

        c["isShowRateGame"].AsBool = isShowRateGame;

        return c.SaveToBase64();
    }
}
