/*
 * Shows one language choice as a button and, once the player confirms a popup, passes its language
 * code to a listener by SendMessage. SetData must run first to store the code and the listener.
 * OnChangelanguage opens an OK/Cancel dialog whose confirm calls Changelanguage on this object.
 */
using UnityEngine;

public class LanguageTypeSelectButton : MonoBehaviour 
{
	public UILabel	language;

    private GameObject eventListenerObject = null;
    private string listenerFuncName = "";
	string languageType = "";
	bool selectedLanguage = false;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void SetData(string languageType, GameObject eventListenerObject, string listenerFuncName)
	{
        this.languageType = languageType;
        this.eventListenerObject = eventListenerObject;
        this.listenerFuncName = listenerFuncName;

		this.language.text = StringDatabase.GetString("UI_LanguageType_" + languageType);

		// languageType is compared with the enum name from Common.GetSystemLanguage, so the button
		// for the current language is highlighted and disabled.
		if(languageType == Common.GetSystemLanguage().ToString())
		{
			selectedLanguage = true;
			this.GetComponent<UIButton>().normalSprite = "lobbyButtonWhite";
			this.GetComponent<UIButton>().disabledSprite = "lobbyButtonWhite";
			this.GetComponent<UIButton>().hoverSprite = "lobbyButtonWhite";
			this.GetComponent<UIButton>().pressedSprite = "lobbyButtonWhite_down";
			this.GetComponentInChildren<UISprite>().color = Assets.Scripts.Util.FMUtil.ColorPercentFromBinary(152, 218, 50, 255);
			this.GetComponent<UIButton>().enabled = false;
		}
	}
    
    public void OnChangelanguage()
    {
		// The current language needs no change, so no dialog opens.
		if(selectedLanguage) return;
        
        PopupDialogController.Create(
            StringDatabase.GetString("UI_DialogTitleMessage"),
            StringDatabase.GetString("UI_LanguageChangeMsg"),
            PopupType.MB_OKCancle,
            this.gameObject,
            "Changelanguage",
            string.Empty,
            string.Empty,
            false);
    }

	public void Changelanguage()
	{
		// Without a listener from SetData the confirmation does nothing.
		if(eventListenerObject != null && listenerFuncName != string.Empty)
		{
			this.eventListenerObject.SendMessage(listenerFuncName, languageType, SendMessageOptions.DontRequireReceiver);
		}
	}
}
