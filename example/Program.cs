// The start: does Unity's part and no more. Builds the scene that the scripts expect, wired as the
// inspector would wire it, then sends each line "OBJECT METHOD [ARG]" from standard input to the
// object of that name, as a button click would, and runs the engine for one second after it.
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Common.Runtime;
using UnityEngine;

// Prints what the scripts report to it.
public class ExampleListener : MonoBehaviour
{
    void OnLanguageSelected(string languageType) { Debug.Log("Listener: language chosen " + languageType); }
    void OnBuyPackage(PackageData packageData) { Debug.Log("Listener: package bought " + packageData.itemId); }
    void OnMoreGameClosed() { Debug.Log("Listener: more games closed"); }
    void OnCountDone() { Debug.Log("Listener: count done"); }
}

public static class Example
{
    /// <summary>
    /// Creates a child of parent holding a new T, then renames it, since NGUITools names children
    /// by type while GameObject.Find and Print go by these names.
    /// </summary>
    static T Add<T>(GameObject parent, string name) where T : Component
    {
        T component = NGUITools.AddChild<T>(parent);
        component.gameObject.name = name;
        return component;
    }

    /// <summary>
    /// A texture that has only a name, which is all that Print shows of a UITexture.
    /// </summary>
    static Texture Blank(string name)
    {
        return new Texture { name = name };
    }

    public static void Main()
    {
        GameObject listener = new GameObject("Listener");
        listener.AddComponent<ExampleListener>();

        AdMobMediationTest screen = new GameObject("AdMobMediationTest").AddComponent<AdMobMediationTest>();
        screen.loadingTopPanel = Add<LoadingTopPanel>(screen.gameObject, "LoadingTopPanel").gameObject;
        screen.loadingTopPanel.AddComponent<UILabel>().text = "Loading...";
        // While hidden, the panel drops out of Engine.Scene, so Find, Frame and Print pass it over
        // until it is set active.
        screen.loadingTopPanel.SetActive(false);
        // The screen's Start sets the game up before the other screens fill themselves.
        Engine.Frame();

        // Instance makes the manager on first use; its fields are filled here, before the MoreGame
        // container below is set up.
        MoreGameManager manager = MoreGameManager.Instance;
        manager.mainBGTexture = Blank("mainBG");
        manager.closeBGTexture = Blank("closeBG");
        manager.moreBGTexture = Blank("moreBG");
        manager.startBGTexture = Blank("startBG");
        manager.itemBackBGTexture = Blank("itemBack");
        manager.gotItTexture = Blank("gotIt");
        // Fourteen packages, game1 to game14, each with its own blank texture and a matching
        // package name.
        for (int i = 1; i <= 14; i++)
            manager.moreGamePackages.Add(new MoreGamePackage { itemBGTexture = Blank("game" + i), aosPackage = "com.example.game" + i });
        // IsAppInstalled then holds for com.example.game1 alone of the fourteen.
        PlatformToolsManager.Instance.installedApps.Add("com.example.game1");

        // The item prefab is kept off screen, under an inactive holder.
        GameObject prefabs = new GameObject("Prefabs");
        // While the holder is inactive, the prefab stays out of Scene, Find and Frame; Instantiate
        // still gives active copies, because the prefab's own activeSelf stays true.
        prefabs.SetActive(false);
        MoreGameItemContainer item = Add<MoreGameItemContainer>(prefabs, "MoreGameItem");
        item.backBGTexture = Add<UITexture>(item.gameObject, "ItemBack");
        item.ItemBGTexture = Add<UITexture>(item.gameObject, "ItemBG");
        item.GotItTexture = Add<UITexture>(item.gameObject, "GotIt");
        item.gotItButton = item.GotItTexture.gameObject;

        MoreGameContainer moreGame = new GameObject("MoreGame").AddComponent<MoreGameContainer>();
        moreGame.moreGameItemContainerPrefab = item.gameObject;
        moreGame.mainBGTexture = Add<UITexture>(moreGame.gameObject, "MainBG");
        moreGame.closeBGTexture = Add<UITexture>(moreGame.gameObject, "CloseBG");
        moreGame.moreBGTexture = Add<UITexture>(moreGame.gameObject, "MoreBG");
        moreGame.startBGTexture = Add<UITexture>(moreGame.gameObject, "StartBG");
        moreGame.itemGrid = Add<UIGrid>(moreGame.gameObject, "Grid");
        moreGame.SetMoreGame(listener, "OnMoreGameClosed");

        PackageItemContainer package = new GameObject("PackageItem").AddComponent<PackageItemContainer>();
        package.mainTexture = Add<UITexture>(package.gameObject, "PackageTexture");
        package.packageTitleLabel = Add<UILabel>(package.gameObject, "PackageTitle");
        package.packageDescLabel = Add<UILabel>(package.gameObject, "PackageDesc");
        package.priceInAppLabel = Add<UILabel>(package.gameObject, "PackagePrice");
        package.SetItem(new PackageData { index = 1, itemId = "package_1", localPrice = "PACKAGE_PRICE_1" }, listener, "OnBuyPackage");

        // One button per LanguageType member, so English and Korean give the objects
        // LanguageEnglish and LanguageKorean, each with a label child named LanguageEnglishLabel
        // or LanguageKoreanLabel.
        foreach (LanguageType languageType in Enum.GetValues(typeof(LanguageType)))
        {
            LanguageTypeSelectButton button = new GameObject("Language" + languageType).AddComponent<LanguageTypeSelectButton>();
            button.gameObject.AddComponent<UIButton>();
            button.gameObject.AddComponent<UISprite>();
            button.language = Add<UILabel>(button.gameObject, "Language" + languageType + "Label");
            button.SetData(languageType.ToString(), listener, "OnLanguageSelected");
        }

        GameObject countLabel = new GameObject("CountLabel");
        countLabel.AddComponent<UILabel>();
        IncreaseCountLabel counter = countLabel.AddComponent<IncreaseCountLabel>();
        // The coroutine runs to its first yield here; each later Engine.Frame moves it on when
        // due, fifty frames per input line.
        counter.StartCoroutine(counter.StartCounter(1000, 2.0f, listener, "OnCountDone"));

        // Empty at first, so the first Print lists every label and texture on screen.
        var shown = new Dictionary<GameObject, string>();
        // Starting empty means the first pass sends nothing; it only runs frames and prints the
        // initial scene before any input is read.
        string line = string.Empty;
        do
        {
            // Splits into at most three parts, the last keeping any further spaces: "Listener
            // OnLanguageSelected Korean" gives the object Listener, the method OnLanguageSelected
            // and the argument Korean.
            string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            GameObject target = words.Length == 0 ? null : GameObject.Find(words[0]);
            // A lone word only prints the usage. With two or more words, the first must name an
            // active object, and the third part, or null, goes along as the argument; the stub
            // logs when no behaviour has the method.
            if (words.Length == 1)
                Console.WriteLine("Usage: OBJECT METHOD [ARG]");
            else if (words.Length > 1 && target == null)
                Console.WriteLine("No object " + words[0]);
            else if (target != null)
                target.SendMessage(words[1], words.Length > 2 ? words[2] : null, SendMessageOptions.RequireReceiver);
            // Fifty frames of the default 0.02 seconds run the engine for one second after each
            // line.
            for (int frame = 0; frame < 50; frame++)
                Engine.Frame();
            shown = Print(shown);
        } while ((line = Console.ReadLine()) != null);
    }

    // Prints each label text and texture name on screen that changed since the last print.
    static Dictionary<GameObject, string> Print(Dictionary<GameObject, string> shown)
    {
        var current = new Dictionary<GameObject, string>();
        // Scene yields only active objects, parents first, so objects hidden since the last print
        // count as gone.
        foreach (GameObject go in Engine.Scene())
        {
            UILabel label = go.GetComponent<UILabel>();
            UITexture texture = go.GetComponent<UITexture>();
            // Where an object has both components, its label text wins over its texture name.
            if (label != null || texture != null)
                current[go] = label != null ? label.text : texture.mainTexture.name;
        }
        // Only entries that are new since the last print, or whose text or texture name changed,
        // are written.
        foreach (var entry in current.Where(entry => !shown.ContainsKey(entry.Key) || shown[entry.Key] != entry.Value))
            Console.WriteLine("  " + entry.Key.name + ": " + entry.Value);
        // These are objects printed last time but now hidden or removed. Names are deduplicated
        // because several objects can share one, as the clones of a prefab do.
        string[] gone = shown.Keys.Except(current.Keys).Select(go => go.name).Distinct().ToArray();
        if (gone.Length > 0)
            Console.WriteLine("  gone: " + string.Join(", ", gone));
        return current;
    }
}
