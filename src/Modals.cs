/*
 * Singleton that shows warning and question popups through static helpers. Each popup prefab is
 * loaded from Resources on first use, placed under the object tagged MainCanvas, cached in its
 * field and added to popupsList; later calls reactivate the cached one. Showing any popup sets
 * isPopupOpen, which ModalPopup.ClosePopup and CloseAllPopups clear.
 */
using System.Collections.Generic;
using UnityEngine;

public class Modals : Singleton<Modals>
{
    public System.Action onLoadEnded;
    public bool isPopupOpen;

    public GameObject CurrentPopup
    {
        get
        {
            return currentPopup;
        }
    }
    private GameObject currentPopup;
    [SerializeField]
    private List<GameObject> popupsList = new List<GameObject>();
    private GameObject warningPopup;
    private GameObject questionPopup;

    #region Static
    public static void ShowWarningPopup(string _bodyText, System.Action posCallBack = null)
    {
        Singleton<Modals>.Instance.WarningPopup(_bodyText, posCallBack);
    }

    public static void ShowQuestionPopup(string bodyText, string confirmButtonText, string negateButtonText, System.Action confirmCallback = null, System.Action negateCallBack = null)
    {
        Singleton<Modals>.Instance.QuestionPopup(bodyText, confirmButtonText, negateButtonText, confirmCallback, negateCallBack);
    }
    #endregion

    /// <summary>
    /// Hides every popup in popupsList, both those assigned in the inspector and those created by
    /// GetPopup.
    /// </summary>
    public void CloseAllPopups()
    {
        isPopupOpen = false;
        foreach (GameObject popup in popupsList)
        {
            popup.SetActive(false);
        }
    }

    #region Popups
    private void WarningPopup(string _bodyText, System.Action posCallback)
    {
        warningPopup = GetPopup(warningPopup, "Modals/WarningPopup");
        warningPopup.GetComponent<PopupWarning>().ShowPopup(_bodyText, posCallback);
    }

    private void QuestionPopup(string bodyText, string confirmButtonText, string negateButtonText, System.Action confirmCallback = null, System.Action negateCallBack = null)
    {
        questionPopup = GetPopup(questionPopup, "Modals/QuestionPopup");
        questionPopup.GetComponent<PopupQuestion>().ShowPopup(bodyText, confirmButtonText, negateButtonText, confirmCallback, negateCallBack);
    }


    #endregion

    /// <summary>
    /// Returns the cached popup if one is given, else instantiates it. SetParent with false keeps
    /// the prefab's local values, which are then set to centre at z -20 with unit scale and no
    /// rotation. currentPopup always ends as the returned popup.
    /// </summary>
    private GameObject GetPopup(GameObject _popup, string _resourcesPath)
    {
        isPopupOpen = true;
        if (_popup != null)
        {
            _popup.SetActive(true);
        }
        else
        {
            GameObject popup = Instantiate(Resources.Load(_resourcesPath, typeof(GameObject))) as GameObject;
            popup.GetComponent<RectTransform>().SetParent(GameObject.FindGameObjectWithTag("MainCanvas").transform, false);
            popup.transform.localPosition = new Vector3(0, 0, -20);
            popup.transform.localScale = Vector3.one;
            popup.transform.localRotation = Quaternion.Euler(Vector3.zero);

            if (!popup.activeInHierarchy) popup.SetActive(true);

            _popup = popup;

            popupsList.Add(_popup);
        }

        currentPopup = _popup;
        return _popup;
    }
}
