using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Lazily created singleton holding the player's coins, owned heroes, the heroes picked for battle
/// (heroList) and Teemo's skill counts; every change is saved at once under its own key.
/// </summary>
public class HeroManage
{
    public static HeroManage mInstance;
    private static readonly string keyStorage = "HeroManage";

    private int coin;
    public List<int> heroList;
    public List<int> ownHero;
    // Counts of skills 81001 to 85001: the index is id / 1000 - 81.
    public int[] teemoSkillNum;

    /// <summary>
    /// Coins of the player; each assignment (also ++ and +=) writes to storage.
    /// </summary>
    public static int COIN
    {
        get { return Instance.coin; }
        set { Instance.coin = value;
              Instance.saveLocalStorage();
        }
    }

    /// <summary>
    /// GET instance
    /// </summary>
    public static HeroManage Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new HeroManage();
                mInstance.load();
            }

            return mInstance;
        }
    }

    public HeroManage()
    {
        // A new player owns and picks hero 40011, has a few coins for the shops and one of each
        // Teemo skill.
        coin = 10;
        ownHero = new List<int>();
        ownHero.Add(40011);
        heroList = new List<int>();
        heroList.Add(40011);
        teemoSkillNum = new int[5];
        for (int i = 0; i < teemoSkillNum.Length; i++)
        {
            teemoSkillNum[i] = 1;
        }
    }

    public void addOwnHero(int idHero)
    {
        // A hero is owned once, whatever number of gifts name it.
        if (!ownHero.Contains(idHero))
        {
            ownHero.Add(idHero);
            saveLocalStorage();
        }
    }

    public void addUseHero(int idHero)
    {
        // The battle builds one button per picked hero, so a hero is picked once.
        if (!heroList.Contains(idHero))
        {
            heroList.Add(idHero);
            saveLocalStorage();
        }
    }

    public void removeUseHero(int idHero)
    {
        if (heroList.Remove(idHero))
        {
            saveLocalStorage();
        }
    }

    public void PlusTeemoSkill(int idSkill)
    {
        teemoSkillNum[idSkill / 1000 - 81]++;
        saveLocalStorage();
    }

    public void UseTeemoSkill(int idSkill)
    {
        teemoSkillNum[idSkill / 1000 - 81]--;
        saveLocalStorage();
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
        if (!string.IsNullOrEmpty(jsonNode["coin"].Value))
        {
            coin = jsonNode["coin"].AsInt;
        }
        // Saved lists replace the defaults, an empty pick included.
        ownHero = loadList(jsonNode["ownHero"]);
        heroList = loadList(jsonNode["heroList"]);
        for (int i = 0; i < teemoSkillNum.Length && i < jsonNode["teemoSkillNum"].Count; i++)
        {
            teemoSkillNum[i] = jsonNode["teemoSkillNum"][i].AsInt;
        }

        return true;
    }

    private List<int> loadList(JSONNode jsonNode)
    {
        List<int> result = new List<int>();
        for (int i = 0; i < jsonNode.Count; i++)
        {
            result.Add(jsonNode[i].AsInt);
        }

        return result;
    }

    private JSONArray saveList(IEnumerable<int> list)
    {
        JSONArray a = new JSONArray();
        foreach (int value in list)
        {
            a.Add(value.ToString());
        }

        return a;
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

        c["coin"].AsInt = coin;
        c["ownHero"] = saveList(ownHero);
        c["heroList"] = saveList(heroList);
        c["teemoSkillNum"] = saveList(teemoSkillNum);

        return c.SaveToBase64();
    }
}
