/*
 * Exercises game scripts in a simulated scene, with one xUnit class per area: string and country
 * tables, the count label and loading panel, ad callbacks, the more-games panel, and the package
 * and language buttons. Each class derives from SceneTest, whose constructor empties the scene and
 * reloads English data before every test, and tests move time forward through Seconds, which runs
 * Engine.Frame in 0.02-second steps. Scripts report back through SendMessage to a Recorder, whose
 * list the tests compare. GameManager.Instance and the scene are shared between tests, so parallel
 * runs are off and the code that fills shared lists clears them again.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Assets.Scripts.Common.Runtime;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Records what the scripts send to their listener.
public class Recorder : MonoBehaviour
{
    /// <summary>
    /// Holds every message payload in arrival order, so a test can check both what was sent and how
    /// many times.
    /// </summary>
    public List<object> received = new List<object>();
    /// <summary>
    /// Scripts that call back with the method name "OnDone" leave the marker "done" here.
    /// </summary>
    void OnDone() { received.Add("done"); }
    /// <summary>
    /// Scripts that call back with "OnValue" leave their argument here unchanged, such as a
    /// PackageData or a language name.
    /// </summary>
    void OnValue(object value) { received.Add(value); }
}

public class SceneTest
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this reset runs before every test: existing
    /// objects are destroyed and English data is loaded, whatever an earlier test set.
    /// </summary>
    public SceneTest()
    {
        foreach (GameObject go in Engine.Scene().ToList())
            UnityEngine.Object.Destroy(go);
        GameManager.Instance.defalutLanguage = LanguageType.English;
        GameDataBase.GetInstance().LoadData();
    }

    protected static void Seconds(float seconds)
    {
        // Each frame counts as 0.02 s, and rounding absorbs float error: 1.0 gives 50 frames and
        // 0.4 gives 20.
        for (int frame = 0; frame < Math.Round(seconds / 0.02f); frame++)
            Engine.Frame();
    }

    protected static T Add<T>(string name) where T : Component
    {
        // The object takes the given name, so later GameObject.Find calls and Label can locate it.
        return new GameObject(name).AddComponent<T>();
    }

    protected static string Label(string name)
    {
        // Throws if no object has this name or it lacks a UILabel, which fails the test.
        return GameObject.Find(name).GetComponent<UILabel>().text;
    }

    protected static void ClickOK()
    {
        // Expects a popup to be open; the assertion then requires OK to remove it.
        GameObject.Find("Popup").SendMessage("OnClickOK");
        Assert.Null(GameObject.Find("Popup"));
    }
}

public class GameDataTests : SceneTest
{
    [Fact]
    public void StringTablesReadTheChosenLanguage()
    {
        // Reloading after switching to Korean makes StringDatabase read the Korean column.
        GameManager.Instance.defalutLanguage = LanguageType.Korean;
        GameDataBase.GetInstance().LoadData();
        Assert.Equal("한국어", StringDatabase.GetString("UI_LanguageType_Korean"));
        LocalStringDatabase.Initialize(LanguageType.Korean);
        Assert.Equal("불러오는 중...", LocalStringDatabase.GetString("UI_Loading"));
        // The expected English text shows that a key with no Korean entry falls back to English.
        Assert.Equal("Try again", LocalStringDatabase.GetString("UI_Retry"));
        // For an unknown key GetStringOrOrgString returns the key itself.
        Assert.Equal("UI_None", LocalStringDatabase.GetStringOrOrgString("UI_None"));
    }

    [Fact]
    public void StringDatabaseFallsBackToEnglishAndMarksUnknownKeys()
    {
        GameManager.Instance.defalutLanguage = LanguageType.Korean;
        // In the C# literal, a\\\\nb becomes a\\nb in the JSON, which parses to a, backslash, n,
        // b; GetString must turn that pair into a real newline.
        StringDatabase.Initialize(LitJson.JsonMapper.ToObject("{\"languageData\":[{\"StrKey\":\"A\",\"English\":\"a\\\\nb\"}]}"));
        Assert.Equal("a\nb", StringDatabase.GetString("A"));
        // GetString marks an unknown key with "[STRING]", while GetStringOrOrgString below returns
        // the key.
        Assert.Equal("[STRING]", StringDatabase.GetString("B"));
        Assert.Equal("B", StringDatabase.GetStringOrOrgString("B"));
    }

    [Fact]
    public void CountryTableFindsRowsByCode()
    {
        Assert.Equal(410, CountryCodeDatabase.GetCountryCodeData("KR").nCode);
        Assert.Equal("flag_us", CountryCodeDatabase.GetNationalFlagName("US"));
        // An unknown code gives no row, and the flag-name lookup returns "none" instead of
        // failing.
        Assert.Null(CountryCodeDatabase.GetCountryCodeData("XX"));
        Assert.Equal("none", CountryCodeDatabase.GetNationalFlagName("XX"));
    }

    [Fact]
    public void CountLabelEndsOnTheValueThenTellsItsListener()
    {
        IncreaseCountLabel counter = Add<UILabel>("Count").gameObject.AddComponent<IncreaseCountLabel>();
        Recorder listener = Add<Recorder>("Listener");
        // Counts to 1000 over 2.0 s and then sends "OnDone" to the listener.
        counter.StartCoroutine(counter.StartCounter(1000, 2.0f, listener.gameObject, "OnDone"));
        Seconds(1.0f);
        // Halfway through the run the value must be near 500; the range allows for frame rounding,
        // and AllowThousands lets thousands separators parse.
        Assert.InRange(int.Parse(counter.GetComponent<UILabel>().text, NumberStyles.AllowThousands), 450, 550);
        Assert.Empty(listener.received);
        // At 2.1 s the count has finished, so the final value shows with a separator and the
        // listener has exactly one "done".
        Seconds(1.1f);
        Assert.Equal("1,000", counter.GetComponent<UILabel>().text);
        Assert.Equal(new object[] { "done" }, listener.received);
    }

    [Fact]
    public void LoadingPanelHidesItselfAndCallsBackOncePerShowing()
    {
        int calls = 0;
        LoadingTopPanel panel = Add<LoadingTopPanel>("Loading");
        panel.closeCallback = () => calls++;
        Seconds(1.0f);
        // Hidden early: the callback is dropped and the next showing waits in full.
        panel.gameObject.SetActive(false);
        // On the first showing calls must stay 0, which proves the earlier callback was dropped.
        // On the second, a fresh callback must fire once.
        for (int showing = 1; showing <= 2; showing++)
        {
            panel.gameObject.SetActive(true);
            if (showing == 2)
                panel.closeCallback = () => calls++;
            // The panel must still be visible 0.1 s before the wait ends and hidden 0.1 s after
            // it; the 0.2 s gap allows for frame rounding.
            Seconds(Common.LoadingWaitingTime - 0.1f);
            Assert.True(panel.gameObject.activeInHierarchy);
            Seconds(0.2f);
            Assert.False(panel.gameObject.activeInHierarchy);
            Assert.Equal(showing - 1, calls);
        }
    }
}

public class AdScreenTests : SceneTest
{
    AdMobMediationTest screen;

    public AdScreenTests()
    {
        screen = Add<AdMobMediationTest>("AdScreen");
        // Starts hidden so each test can see whether the screen shows or hides it.
        screen.loadingTopPanel = new GameObject("LoadingTopPanel");
        screen.loadingTopPanel.SetActive(false);
        // One frame lets the screen run its first update before any test calls it.
        Engine.Frame();
    }

    [Fact]
    public void RewardedAdShowsLoadingThenTheRewardOrTheFailPopup()
    {
        // Setting up the screen has stored the current region's two-letter code under
        // "CountryCode".
        Assert.Equal(RegionInfo.CurrentRegion.TwoLetterISORegionName, PlayerPrefs.GetString("CountryCode", null));
        // Without a request the ad fails and the reward is 1000; after OnReqeustRewarded it
        // succeeds with 2000. Split gives "Success" for the title and "2000" for the message.
        foreach (string reward in new[] { "Fail 1000", "Success 2000" })
        {
            if (reward.StartsWith("Success"))
                screen.gameObject.SendMessage("OnReqeustRewarded");
            screen.gameObject.SendMessage("OnShowRewardBasedVideo");
            Assert.True(screen.loadingTopPanel.activeInHierarchy);
            // The result popup appears between 0.4 and 0.6 s, and by then the loading panel is
            // hidden.
            Seconds(0.4f);
            Assert.Null(GameObject.Find("Popup"));
            Seconds(0.2f);
            Assert.False(screen.loadingTopPanel.activeInHierarchy);
            Assert.Equal("Show Vidio " + reward.Split(' ')[0], Label("Title"));
            Assert.Equal("Vidio Reward : " + reward.Split(' ')[1], Label("Message"));
            ClickOK();
        }
    }

    [Fact]
    public void ClosedRewardedAdHidesLoadingWithoutPopup()
    {
        screen.loadingTopPanel.SetActive(true);
        // A Closed result must hide loading within a second and open no popup.
        screen.OnAdCallback(AdMobMediationManager.AdsResult.Closed, string.Empty);
        Seconds(1.0f);
        Assert.False(screen.loadingTopPanel.activeInHierarchy);
        Assert.Null(GameObject.Find("Popup"));
    }

    [Fact]
    public void InterstitialIsCountedAndItsCloseShowsAPopup()
    {
        screen.OnRequestInterstitial();
        // The count and popup are checked without any frame, so showing counts the ad and opens
        // the close popup at once.
        screen.OnShowInterstitial();
        Assert.Equal(1, GameManager.Instance.showedInterstitialAdCount);
        Assert.Equal("Interstitial Close", Label("Title"));
        ClickOK();
    }
}

public class MoreGameTests : SceneTest
{
    /// <summary>
    /// Builds a panel over a given number of generated packages, with texture names and package ids
    /// game0, game1 and so on, and returns every item container in the scene.
    /// </summary>
    static MoreGameItemContainer[] ShowPanel(int packages, GameObject listener = null)
    {
        MoreGameManager.Instance.moreGamePackages = Enumerable.Range(0, packages)
            .Select(i => new MoreGamePackage { itemBGTexture = new Texture { name = "game" + i }, aosPackage = "game" + i }).ToList();
        GameObject prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        MoreGameItemContainer item = NGUITools.AddChild<MoreGameItemContainer>(prefabs);
        // One UITexture serves as both item textures, and the got-it marker is a child texture
        // whose object is the button.
        item.backBGTexture = item.ItemBGTexture = item.gameObject.AddComponent<UITexture>();
        item.GotItTexture = NGUITools.AddChild<UITexture>(item.gameObject);
        item.gotItButton = item.GotItTexture.gameObject;
        MoreGameContainer panel = Add<MoreGameContainer>("MoreGame");
        panel.moreGameItemContainerPrefab = item.gameObject;
        // One UITexture is shared by the panel's four texture fields.
        panel.mainBGTexture = panel.closeBGTexture = panel.moreBGTexture = panel.startBGTexture = panel.gameObject.AddComponent<UITexture>();
        panel.itemGrid = NGUITools.AddChild<UIGrid>(panel.gameObject);
        panel.SetMoreGame(listener, "OnDone");
        return Engine.Scene().Select(go => go.GetComponent<MoreGameItemContainer>()).Where(c => c != null).ToArray();
    }

    [Fact]
    public void PanelShowsUpToTwelveDifferentGames()
    {
        foreach (int packages in new[] { 20, 5 })
        {
            MoreGameItemContainer[] items = ShowPanel(packages);
            // Twenty packages must give 12 items with distinct textures, so no game repeats, and
            // five packages give all five.
            Assert.Equal(Math.Min(packages, 12), items.Select(item => item.ItemBGTexture.mainTexture.name).Distinct().Count());
            Assert.Equal(Math.Min(packages, 12), items.Length);
            // Closing destroys the panel and its items, so the second round counts only its own
            // items.
            GameObject.Find("MoreGame").SendMessage("OnClose");
        }
    }

    [Fact]
    public void ItemsMarkInstalledGamesAndOpenTheirStorePage()
    {
        // Installed apps are read while the panel is built, so the list is cleared right after
        // building and later tests do not see game0.
        PlatformToolsManager.Instance.installedApps.Add("game0");
        // Sorting by texture name puts game0 first.
        MoreGameItemContainer[] items = ShowPanel(2).OrderBy(item => item.ItemBGTexture.mainTexture.name).ToArray();
        PlatformToolsManager.Instance.installedApps.Clear();
        Assert.True(items[0].gotItButton.activeInHierarchy);
        Assert.False(items[1].gotItButton.activeInHierarchy);
        TextWriter console = Console.Out;
        var output = new StringWriter();
        // Console output is captured while the item is clicked; the test expects the store-page
        // text for game1 there.
        Console.SetOut(output);
        items[1].OnClickItem();
        Console.SetOut(console);
        Assert.Contains("market://details?id=game1", output.ToString());
    }

    [Fact]
    public void CloseMarksThePanelShownTellsTheListenerAndDestroysIt()
    {
        Recorder listener = Add<Recorder>("Listener");
        // Starts false so that true afterwards shows that OnClose set the flag.
        GameManager.Instance.isFirstShowMoreGame = false;
        ShowPanel(3, listener.gameObject);
        GameObject.Find("MoreGame").SendMessage("OnClose");
        Assert.True(GameManager.Instance.isFirstShowMoreGame);
        Assert.Equal(new object[] { "done" }, listener.received);
        Assert.Null(GameObject.Find("MoreGame"));
        Assert.DoesNotContain(Engine.Scene(), go => go.GetComponent<MoreGameItemContainer>() != null);
    }
}

public class ShopAndLanguageTests : SceneTest
{
    /// <summary>
    /// A non-null storePrice is set as the store price for package_1 before SetItem reads it; the
    /// price list is cleared afterwards so it does not leak into later calls.
    /// </summary>
    static PackageItemContainer ShowPackage(Recorder listener, string storePrice = null)
    {
        if (storePrice != null)
            VelrovoGoogleIAB.Instance.itemPrices["package_1"] = storePrice;
        PackageItemContainer package = Add<PackageItemContainer>("PackageItem");
        package.mainTexture = package.gameObject.AddComponent<UITexture>();
        package.packageTitleLabel = NGUITools.AddChild<UILabel>(package.gameObject);
        package.packageDescLabel = NGUITools.AddChild<UILabel>(package.gameObject);
        package.priceInAppLabel = NGUITools.AddChild<UILabel>(package.gameObject);
        package.SetItem(new PackageData { index = 1, itemId = "package_1", localPrice = "PACKAGE_PRICE_1" }, listener.gameObject, "OnValue");
        VelrovoGoogleIAB.Instance.itemPrices.Clear();
        return package;
    }

    [Fact]
    public void PackageShowsItsDataAndBuyingHandsItToTheListener()
    {
        Recorder listener = Add<Recorder>("Listener");
        PackageItemContainer package = ShowPackage(listener);
        // Texture, title, description and price all come from the tables by index 1 and the
        // localPrice key.
        Assert.Equal("package1", package.mainTexture.mainTexture.name);
        Assert.Equal("Starter Package", package.packageTitleLabel.text);
        Assert.Equal("5,000 coins and 10 gems", package.packageDescLabel.text);
        Assert.Equal("$0.99", package.priceInAppLabel.text);
        package.OnClickBuyItem();
        // Buying sends the package's own PackageData to "OnValue", exactly once.
        Assert.Equal("package_1", Assert.IsType<PackageData>(Assert.Single(listener.received)).itemId);
    }

    [Fact]
    public void PackagePrefersAUsableStorePrice()
    {
        Recorder listener = Add<Recorder>("Listener");
        // A store price in the first form is shown as it is; "0.99 $" and an empty string both
        // fall back to the table price.
        Assert.Equal("₩1,100", ShowPackage(listener, "₩1,100").priceInAppLabel.text);
        Assert.Equal("$0.99", ShowPackage(listener, "0.99 $").priceInAppLabel.text);
        Assert.Equal("$0.99", ShowPackage(listener, string.Empty).priceInAppLabel.text);
    }

    [Fact]
    public void LanguageButtonAsksBeforeChangingAndIgnoresTheSystemLanguage()
    {
        CultureInfo culture = CultureInfo.CurrentCulture;
        // The culture is ko-KR while the buttons are built and restored before the asserts; labels
        // stay English, which shows that the system language is ignored.
        CultureInfo.CurrentCulture = new CultureInfo("ko-KR");
        Recorder listener = Add<Recorder>("Listener");
        LanguageTypeSelectButton[] buttons = new[] { "Korean", "English" }.Select(languageType =>
        {
            LanguageTypeSelectButton button = Add<LanguageTypeSelectButton>("Language" + languageType);
            button.gameObject.AddComponent<UIButton>();
            button.gameObject.AddComponent<UISprite>();
            button.language = NGUITools.AddChild<UILabel>(button.gameObject);
            button.SetData(languageType, listener.gameObject, "OnValue");
            return button;
        }).ToArray();
        CultureInfo.CurrentCulture = culture;
        Assert.Equal("Korean", buttons[0].language.text);
        // The Korean button is disabled, and clicking it opens no popup.
        Assert.False(buttons[0].GetComponent<UIButton>().enabled);
        buttons[0].OnChangelanguage();
        Assert.Null(GameObject.Find("Popup"));
        buttons[1].OnChangelanguage();
        Assert.Equal("Change the language?", Label("Message"));
        // Choosing English first asks for confirmation; the listener gets "English" only after OK.
        Assert.Empty(listener.received);
        ClickOK();
        Assert.Equal(new object[] { "English" }, listener.received);
    }
}
