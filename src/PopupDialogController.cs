/*
 * Builds a popup in code. Create adds a GameObject with title, message and button labels, and
 * remembers a listener and two method names. Clicking OK or Cancel sends the matching name to the
 * listener when the listener is set and the name is not empty, then destroys the popup.
 */
using UnityEngine;

public enum PopupType { MB_OK, MB_OKCancle }

public class PopupDialogController : MonoBehaviour
{
    GameObject listener;
    string okFunction;
    string cancelFunction;

    // Every caller passes string.Empty and false for the last two, which the dialog does not use.
    public static PopupDialogController Create(string title, string message, PopupType type, GameObject listener, string okFunction, string cancelFunction, string data, bool option)
    {
        PopupDialogController popup = new GameObject("Popup").AddComponent<PopupDialogController>();
        popup.listener = listener;
        popup.okFunction = okFunction;
        popup.cancelFunction = cancelFunction;
        AddLabel(popup.gameObject, "Title", title);
        AddLabel(popup.gameObject, "Message", message);
        AddLabel(popup.gameObject, "OK", "OK");
        // MB_OK gets an OK label alone; only MB_OKCancle adds Cancel.
        if (type == PopupType.MB_OKCancle)
            AddLabel(popup.gameObject, "Cancel", "Cancel");
        return popup;
    }

    static void AddLabel(GameObject parent, string name, string text)
    {
        UILabel label = NGUITools.AddChild<UILabel>(parent);
        label.gameObject.name = name;
        label.text = text;
    }

    public void OnClickOK()
    {
        Close(okFunction);
    }

    public void OnClickCancel()
    {
        Close(cancelFunction);
    }

    void Close(string function)
    {
        // Destroy runs even when no message is sent, so each click closes the popup.
        if (listener != null && function != string.Empty)
            listener.SendMessage(function, SendMessageOptions.DontRequireReceiver);
        Destroy(gameObject);
    }
}
