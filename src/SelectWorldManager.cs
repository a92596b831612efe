using UnityEngine;

/// <summary>
/// World-select screen: a world button opens that world's level select once the world is
/// unlocked. World 0 is always open; world n opens when world n-1 is passed.
/// </summary>
public class SelectWorldManager : MonoBehaviour
{
    public static SelectWorldManager I;

    void Awake()
    {
        I = this;
    }

    /// <summary>
    /// A locked world does nothing.
    /// </summary>
    public void OnClickSelectWorldBtn(int idWorld)
    {
        if (idWorld > 0 && !StUserMap.Instance.getUserMapWordById(idWorld - 1).Passed)
        {
            return;
        }
        SoundManager.instance.p_Button_Common();
        StUserMap.Instance.CurrentWorldLevel = idWorld;
        Application.LoadLevel("SelectIndex");
    }
}
