/*
 * Question popup with two buttons. ShowPopup fills the texts and stores the confirm and decline
 * actions, and Confirm or Decline runs one of them before closing.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PopupQuestion : ModalPopup
{

    [SerializeField]
    private Text bodyText;
    [SerializeField]
    private Text posBtnText;
    [SerializeField]
    private Text negBtnText;
    [SerializeField]
    private Button posBtn;
    [SerializeField]
    private Button negBtn;

    private void OnEnable()
    {
        Invoke("ResetState", 0.1f);
    }

    public void ShowPopup(string bodyText, string confirmButtonText, string negateButtonText, Action confirmCallback = null, Action negateCallBack = null)
    {
        transform.localScale = Vector3.one;
        this.bodyText.text = bodyText;
        posBtnText.text = confirmButtonText;
        negBtnText.text = negateButtonText;

        if (confirmCallback != null)
        {
            callback1 = confirmCallback;
        }
        else
        {
            // Without a given action, a button just closes the popup; Close then runs ClosePopup a
            // second time.
            callback1 = ClosePopup;
        }

        if (negateCallBack != null)
        {
            callback2 = negateCallBack;
        }
        else
        {
            callback2 = ClosePopup;
        }

        // The back button gets the raw negate callback, so when none is given the handler is
        // cleared rather than set to close.
        Singleton<BackHandler>.Instance.onBackPressed = negateCallBack;
    }

    public void Confirm()
    {
        if (callback1 != null)
        {
            callback1();
        }
        Close();
    }

    public void Decline()
    {
        // Decline clears the back handler first; Confirm leaves it as it was set.
        Singleton<BackHandler>.Instance.onBackPressed = null;
        if (callback2 != null)
        {
            callback2();
        }
        Close();
    }

    public void Close()
    {
        ClosePopup();
    }

    void ResetState()
    {
    }
}
