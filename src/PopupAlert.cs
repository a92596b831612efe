/*
 * Builds popups from Resources prefabs under a given parent: an OK popup with title and message,
 * and a yes/no popup whose component is returned so callers can set its handlers. Instance lazily
 * creates a host GameObject when none is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupAlert : MonoBehaviour {

    public static PopupAlert mInstance;
    public static PopupAlert Instance
    {
        get
        {
            if (mInstance == null)
                mInstance = new GameObject("PopupAlert").AddComponent<PopupAlert>();
            return mInstance;
        }
        set
        {
            mInstance = value;
        }
    }


    public static void createPopUpOK(string title, string message, Transform parent) {
        GameObject _popup = Instantiate(Resources.Load("Shop/PopupOK")) as GameObject;

        _popup.transform.SetParent(parent);
        // SetParent keeps world scale by default, so localScale is reset to one so the popup takes
        // the parent's scale.
        _popup.transform.localScale = Vector3.one;
        _popup.SetActive(true);
        _popup.GetComponent<PopupOkScript>().updateStatus(title, message);
    }

    public static PopupYesNo createPopUpYesNo(string title, string message, Transform parent) {
        GameObject _popup = Instantiate(Resources.Load("Shop/PopupYesNo")) as GameObject;
        _popup.transform.localScale = Vector3.one;
        _popup.SetActive(true);
        _popup.transform.SetParent(parent);
        _popup.transform.localScale = Vector3.one;
        _popup.GetComponent<PopupYesNo>().updateStatus(title, message);
        return _popup.GetComponent<PopupYesNo>();

    }
}
