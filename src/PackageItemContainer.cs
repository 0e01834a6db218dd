/*
 * Shows one purchasable package. SetItem loads its texture, title and description, keyed by
 * packageData.index, and fills in a price. Clicking buy sends the whole PackageData to the
 * listener given in SetItem.
 */
using UnityEngine;
using Assets.Scripts.Common.Runtime;

public class PackageItemContainer : MonoBehaviour {

	public UITexture	mainTexture;
	public UILabel 		packageTitleLabel;
	public UILabel 		packageDescLabel;
	public UILabel 		priceInAppLabel;

    private PackageData packageData;

    private GameObject eventListenerObject = null;
    private string listenerFuncName = "";

    public void SetItem(
        PackageData packageData,
        GameObject eventListenerObject,
        string listenerFuncName)
    {
        this.packageData = packageData;
        this.eventListenerObject = eventListenerObject;
        this.listenerFuncName = listenerFuncName;

		this.mainTexture.mainTexture = Common.ResourceLoad("Graphics/Texture/package" + packageData.index, FileType.prefab) as Texture;
		this.packageTitleLabel.text = StringDatabase.GetString("PACKAGE_TITLE_" + packageData.index);
		this.packageDescLabel.text = StringDatabase.GetString("PACKAGE_DESC_" + packageData.index);

		string	price = string.Empty;

		// The store price from the IAB price table is used when that table has an entry for
		// itemId; otherwise the localized localPrice string is shown.
		if(VelrovoGoogleIAB.Instance.itemPrices.Count == 0 || 
			!VelrovoGoogleIAB.Instance.itemPrices.ContainsKey(packageData.itemId))
		{
			price = StringDatabase.GetString(packageData.localPrice);
		}
		else
		{
			price = VelrovoGoogleIAB.Instance.itemPrices[packageData.itemId];
		}

		// A null, empty or exactly "0.99 $" price also falls back to localPrice, so only other
		// store strings are shown as they are.
		if(price == null || price == "0.99 $" || price == string.Empty)
		{
		
		this.priceInAppLabel.text = StringDatabase.GetString(packageData.localPrice);
		}
		else
		{
			this.priceInAppLabel.text = price;
		}
    }

	//팩 상품 구매 
    public void OnClickBuyItem()
    {		
		ByuItem();
    }

    public void ByuItem()
    {
        if (eventListenerObject != null && listenerFuncName != string.Empty)
        {
            eventListenerObject.SendMessage(listenerFuncName, packageData, SendMessageOptions.DontRequireReceiver);
        }
    }
}
