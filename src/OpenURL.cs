#pragma warning disable 33

using UnityEngine;
using UnityEngine.UI;

	public class OpenURL : MonoBehaviour {
	public string iOSURL;
	public string androidURL;

	/// <summary>
	/// Public and parameterless so a UI Button's OnClick can call it.
	/// </summary>
	public void Open(){
#if UNITY_IOS
		Application.OpenURL(iOSURL);
#else
		Application.OpenURL(androidURL);
#endif
	}

}
