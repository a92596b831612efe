/*
 * Yes/no popup that fills its labels and runs an optional caller-set callback for either button,
 * then plays the button sound and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupYesNo : MonoBehaviour {
    public Text lb_title;
    public Text lb_content;

    public delegate void ClickYes();
    public delegate void ClickNo();
    public ClickYes onClickYes;
    public ClickNo onClickNo;

    void Start() {

    }

    public void updateStatus(string title, string content) {
        lb_title.text = title;
        lb_content.text = content;
    }

    public void close() {
        SoundManager.instance.p_Button_Common();
        Destroy(this.gameObject);
    }

    public void onClickBtnYes() {
        // Handlers are optional; the popup closes whether or not one was set.
        if (onClickYes != null)
            onClickYes();
        close();
    }

    public void onClickBtnNo() {
        if (onClickNo != null)
            onClickNo();
        close();
    }
	
}
