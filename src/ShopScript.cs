using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Hero table before a battle: one grid item per csv/BuyHero row. A tap on a hero not owned buys
/// it with coins; on an owned one it is picked for the battle (at most 5) or, if picked, put back.
/// The caller assigns what OK and Close do.
/// </summary>
public class ShopScript : MonoBehaviour
{
    public delegate void ClickClose();
    public delegate void ClickOk();

    public ClickClose onClickClose;
    public ClickOk onCLickOk;

    const int MAX_USE_HERO = 5;

    public GameObject oHeroItemPrefab;
    public RectTransform contentGridview;
    public float distanceX;

    // Slots showing the picked heroes, in pick order.
    public ItemChoose[] lstItemChoose = new ItemChoose[MAX_USE_HERO];
    public Text txtCoin;

    List<GameObject> lstHeroItem = new List<GameObject>();
    List<BuyHero> lstBuyHero = new List<BuyHero>();

    void Awake()
    {
        for (int i = 0; i < BuyHeroData.Instance.BuyHeroList.Count; i++)
        {
            BuyHero buyHero = BuyHeroData.Instance.BuyHeroList[i];
            int idHero = buyHero.heroId;
            GameObject goHeroItem = Instantiate(oHeroItemPrefab) as GameObject;
            goHeroItem.name = "Hero" + idHero;
            goHeroItem.transform.SetParent(contentGridview);
            goHeroItem.transform.localPosition = new Vector3(lstHeroItem.Count * distanceX, 0, 0);
            goHeroItem.GetComponent<ItemChoose>().SetInfo(idHero);
            goHeroItem.GetComponent<Button>().onClick.AddListener(() => OnClickHero(idHero));
            lstHeroItem.Add(goHeroItem);
            lstBuyHero.Add(buyHero);
        }
    }

    void OnEnable()
    {
        RefreshInfo();
    }

    // Coins spent elsewhere, such as in the skill table over it, show while the table is open.
    void Update()
    {
        txtCoin.text = HeroManage.COIN.ToString();
    }

    void RefreshInfo()
    {
        txtCoin.text = HeroManage.COIN.ToString();
        for (int i = 0; i < lstHeroItem.Count; i++)
        {
            int idHero = lstBuyHero[i].heroId;
            string state = HeroManage.Instance.heroList.Contains(idHero) ? "picked"
                : HeroManage.Instance.ownHero.Contains(idHero) ? "owned" : lstBuyHero[i].price + " coins";
            lstHeroItem[i].GetComponentInChildren<Text>().text = lstBuyHero[i].heroName + " " + state;
        }
        for (int i = 0; i < lstItemChoose.Length; i++)
        {
            lstItemChoose[i].gameObject.SetActive(i < HeroManage.Instance.heroList.Count);
            if (i < HeroManage.Instance.heroList.Count)
            {
                lstItemChoose[i].SetInfo(HeroManage.Instance.heroList[i]);
            }
        }
    }

    /// <summary>
    /// Too few coins buys nothing, and a sixth hero is not picked.
    /// </summary>
    public void OnClickHero(int idHero)
    {
        SoundManager.instance.p_Button_Common();
        if (!HeroManage.Instance.ownHero.Contains(idHero))
        {
            BuyHero buyHero = BuyHeroData.Instance.getBuyHeroById(idHero);
            if (HeroManage.COIN < buyHero.price)
            {
                return;
            }
            HeroManage.COIN -= buyHero.price;
            HeroManage.Instance.addOwnHero(idHero);
        }
        else if (HeroManage.Instance.heroList.Contains(idHero))
        {
            HeroManage.Instance.removeUseHero(idHero);
        }
        else if (HeroManage.Instance.heroList.Count < MAX_USE_HERO)
        {
            HeroManage.Instance.addUseHero(idHero);
        }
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
