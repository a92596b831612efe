using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Teemo skill shop: buys skills with coins at csv/BuySkill prices. The caller assigns what OK
/// and Close do: in level select OK goes on to the battle, in battle both resume.
/// </summary>
public class TeemoSkillTable : MonoBehaviour
{
    public delegate void ClickClose();
    public delegate void ClickOk();

    public ClickClose onClickClose;
    public ClickOk onCLickOk;

    public Text txtCoin;
    // Counts in teemoSkillNum order: skills 81001 to 85001.
    public Text[] txtSkillNum = new Text[5];

    void OnEnable()
    {
        RefreshInfo();
    }

    void RefreshInfo()
    {
        txtCoin.text = HeroManage.COIN.ToString();
        for (int i = 0; i < txtSkillNum.Length; i++)
        {
            txtSkillNum[i].text = HeroManage.Instance.teemoSkillNum[i].ToString();
        }
    }

    /// <summary>
    /// Too few coins buys nothing.
    /// </summary>
    public void OnClickBuySkill(int idSkill)
    {
        SoundManager.instance.p_Button_Common();
        BuySkill buySkill = BuySkillData.Instance.getBuySkillById(idSkill);
        if (HeroManage.COIN < buySkill.price)
        {
            return;
        }
        HeroManage.COIN -= buySkill.price;
        HeroManage.Instance.PlusTeemoSkill(idSkill);
        RefreshInfo();
    }

    public void OnClickOk()
    {
        if (onCLickOk != null)
            onCLickOk();
    }

    public void OnClickClose()
    {
        if (onClickClose != null)
            onClickClose();
    }
}
