/*
 * Sets up one level button on the level-select screen and sends its clicks on. Init fills in any
 * button sprites the object lacks, puts the given sprites on the three star images, shows the
 * level number as id+1 and picks the background by ranking: -1 locked, 0 current, above 0 unlocked
 * with stars. A click passes idLevel to SelectMapManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectMapBtn : MonoBehaviour
{
    public Sprite spriteButtonUnLocked;
    public Sprite spriteButtonLocked;
    public Sprite spriteButtonCurrent;

    public Text textLevel;
    public int idLevel;

    public GameObject star1;
    public GameObject star2;
    public GameObject star3;

    // Use this for initialization
    void Awake ()
    {
	
	}

    void Start()
    {
        
    }

	// Update is called once per frame
	void Update ()
    {
	
	}

    /// <summary>
    /// Sprites already set on this object win over the ones passed in; the star sprites are always
    /// replaced.
    /// </summary>
    public void Init(Sprite _spriteButtonUnLocked, Sprite _spriteButtonLocked, Sprite _spriteButtonCurrent,Sprite _star1, Sprite _star2, Sprite _star3, int ranking, int id)
    {
        if (spriteButtonUnLocked == null)
        {
            spriteButtonUnLocked = _spriteButtonUnLocked;
        }

        if (spriteButtonLocked == null)
        {
            spriteButtonLocked = _spriteButtonLocked;
        }

        if (spriteButtonCurrent == null)
        {
            spriteButtonCurrent = _spriteButtonCurrent;
        }

        if (star1 != null && star1.GetComponent<Image>() != null)
        {
            star1.GetComponent<Image>().sprite = _star1;
        }

        if (star2 != null && star2.GetComponent<Image>() != null)
        {
            star2.GetComponent<Image>().sprite = _star2;
        }

        if (star3 != null && star3.GetComponent<Image>() != null)
        {
            star3.GetComponent<Image>().sprite = _star3;
        }

        idLevel = id;
        // Ids start at 0 while the label starts at 1, so id 4 shows "5".
        textLevel.text = "" + (id + 1); 

        if (ranking == -1 && spriteButtonLocked != null)
        {
            gameObject.GetComponent<Image>().sprite = spriteButtonLocked;
        }
        if (ranking == 0 && spriteButtonCurrent != null)
        {
            gameObject.GetComponent<Image>().sprite = spriteButtonCurrent;
        }
        // A ranking of 1 to 3 shows only the matching star object; any higher value leaves all
        // three stars as they were.
        if (ranking > 0 && spriteButtonUnLocked != null)
        {
            gameObject.GetComponent<Image>().sprite = spriteButtonUnLocked;

            switch (ranking)
            {
                case 1:
                    star1.SetActive(true);
                    star2.SetActive(false);
                    star3.SetActive(false);
                    break;
                case 2:
                    star1.SetActive(false);
                    star2.SetActive(true);
                    star3.SetActive(false);
                    break;
                case 3:
                    star1.SetActive(false);
                    star2.SetActive(false);
                    star3.SetActive(true);
                    break;
            }
        }
    }

    public void SelectMapBtnClick()
    {
        SelectMapManager.Instance.SelectMapBtnClick(idLevel);
    }
}
