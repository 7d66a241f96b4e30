/*
 * Base for popups holding two callbacks. Each confirm method copies its callback before ClosePopup
 * nulls both fields, so the callback runs after the popup is hidden and isPopupOpen is false.
 */
using UnityEngine;
using UnityEngine.UI;

public class ModalPopup : MonoBehaviour
{
    protected System.Action callback1;
    protected System.Action callback2;

    void Start()
    {
    }

    protected void ConfirmCallback1()
    {
        System.Action callback = callback1;
        ClosePopup();
        if (callback != null)
        {
            callback();
        }
    }

    protected void ConfirmCallback2()
    {
        System.Action callback = callback2;
        ClosePopup();
        if (callback != null)
        {
            callback();
        }
    }

    public virtual void ClosePopup()
    {
        callback1 = null;
        callback2 = null;
        Singleton<Modals>.Instance.isPopupOpen = false;
        this.gameObject.SetActive(false);
    }

    protected void Deactivate()
    {
    }
}
