/*
 * Shows an avatar sprite loaded from Resources by its numeric id.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemChoose : MonoBehaviour {
    public Image img;


    public void SetInfo(int id) {
        img.sprite = Resources.Load<Sprite>("avartar/" + id);
    }
	
}
