/*
 * Displays one game package tile. SetItem stores the package and the listener, applies the shared
 * and per-package textures, and shows the got-it marker only when PlatformToolsManager reports the
 * package's aosPackage as installed. Clicking the tile opens the store page for that aosPackage id
 * through Application.OpenURL.
 */
using UnityEngine;

public class MoreGameItemContainer : MonoBehaviour {

	public UITexture	backBGTexture;
    public UITexture    ItemBGTexture;
    public UITexture GotItTexture;
    public GameObject   gotItButton;

    private MoreGamePackage moreGamePackage = null;
    private GameObject eventListenerObject = null;
    private string listenerFuncName = "";

    public void SetItem(
        MoreGamePackage moreGamePackage,
        GameObject eventListenerObject,
        string listenerFuncName)
    {
        this.moreGamePackage = moreGamePackage;
        this.eventListenerObject = eventListenerObject;
        this.listenerFuncName = listenerFuncName;

		this.backBGTexture.mainTexture = MoreGameManager.Instance.itemBackBGTexture;
        this.ItemBGTexture.mainTexture = moreGamePackage.itemBGTexture;
        this.GotItTexture.mainTexture = MoreGameManager.Instance.gotItTexture;

        gotItButton.SetActive(PlatformToolsManager.Instance.IsAppInstalled(moreGamePackage.aosPackage));
    }
    /// <summary>
    /// SetItem must have run first, since this reads moreGamePackage.
    /// </summary>
    public void OnClickItem()
    {
		Application.OpenURL("market://details?id=" + moreGamePackage.aosPackage);
    }
}
