/*
 * Fills a popup with up to 12 randomly chosen, non-repeating game packages from MoreGameManager.
 * SetMoreGame copies the shared background textures and picks the indices. It then spawns one item
 * prefab per index under itemGrid, giving each item this object and the name OnClose as its
 * listener. OnClose sets GameManager's isFirstShowMoreGame, notifies the stored listener and
 * destroys the popup.
 */
using UnityEngine;

public class MoreGameContainer : MonoBehaviour {

	public GameObject	moreGameItemContainerPrefab;
	public UITexture	mainBGTexture;
    public UITexture    closeBGTexture;
    public UITexture    moreBGTexture;
    public UITexture    startBGTexture;
    
    public UIGrid				itemGrid;
    
    private GameObject eventListenerObject = null;
    private string listenerFuncName = "";

    public void SetMoreGame(GameObject eventListenerObject, string listenerFuncName)
    {
        this.eventListenerObject = eventListenerObject;
        this.listenerFuncName = listenerFuncName;

        mainBGTexture.mainTexture = MoreGameManager.Instance.mainBGTexture;
        closeBGTexture.mainTexture = MoreGameManager.Instance.closeBGTexture;
        moreBGTexture.mainTexture = MoreGameManager.Instance.moreBGTexture;
        startBGTexture.mainTexture = MoreGameManager.Instance.startBGTexture;

        int[] indexArr;

        // The count is capped at 12; with fewer packages, every package is shown in random order.
        if (MoreGameManager.Instance.moreGamePackages.Count >= 12)
        {
            indexArr = new int[12];
        }
        else
        {
            indexArr = new int[MoreGameManager.Instance.moreGamePackages.Count];

        }

        for (int count = 0; count < indexArr.Length; count++)
        {
            indexArr[count] = Random.Range(0, MoreGameManager.Instance.moreGamePackages.Count);

            // A duplicate index steps count back, so the outer loop's increment rerolls the same
            // slot. For example, if slot 2 draws the value already in slot 0, count goes 2→1→2 and
            // slot 2 is drawn again.
            for (int removeCheck = 0; removeCheck < count; removeCheck++)
            {
                if (indexArr[count] == indexArr[removeCheck])
                {
                    //겹칠 때
                    count--;
                }
            }
        }

        for (int count = 0; count < indexArr.Length; count++ )
        {
			GameObject	gb = NGUITools.AddChild(itemGrid.gameObject, moreGameItemContainerPrefab);
			gb.GetComponent<MoreGameItemContainer>().SetItem(MoreGameManager.Instance.moreGamePackages[indexArr[count]],
                                                        this.gameObject,
                                                        "OnClose");
        }

		itemGrid.Reposition();
    }
	//더 많은 게임들 보기 
	public void OnClickMore()
	{
		PlatformToolsManager.Instance.OpenMoregame();
	}
    public void OnClose()
    {
        GameManager.Instance.isFirstShowMoreGame = true;

		if(eventListenerObject != null && listenerFuncName != string.Empty)
		{
			this.eventListenerObject.SendMessage(listenerFuncName, SendMessageOptions.DontRequireReceiver);
		}

		Destroy(this.gameObject);
    }

}
