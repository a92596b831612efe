/*
 * Fills an OK popup's title and content labels and destroys the popup on close, after playing the
 * common button sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupOkScript : MonoBehaviour {
    public Text lb_title;
    public Text lb_content;
    // Use this for initialization
    void Start() {
        Debug.Log(transform.position);

    }

    public void updateStatus(string title, string content) {
        lb_title.text = title;
        lb_content.text = content;
    }
    public void close() {
        SoundManager.instance.p_Button_Common();
        Destroy(this.gameObject);
    }
}
