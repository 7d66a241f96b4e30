/*
 * One-button warning popup. ShowPopup stores the optional action and sets the text, and Close runs
 * that action before ClosePopup hides the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupWarning : ModalPopup {

    [SerializeField]
    private Text bodyText;

    private System.Action onConfirm;

    public void ShowPopup(string _bodyText, System.Action posCallback = null)
    {
        onConfirm = posCallback;
        bodyText.text = _bodyText;
        Debug.Log(_bodyText);
    }

    public void Close()
    {
        if (onConfirm != null)
        {
            onConfirm();
        }
        ClosePopup();
    }

}
