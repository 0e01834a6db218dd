/// <summary>
/// Shared game state; AdMobMediationManager counts each shown interstitial here.
/// </summary>
public class GameManager : MonoSingleton<GameManager>
{
    public LanguageType defalutLanguage = LanguageType.English;
    public int showedInterstitialAdCount = 0;
    public bool isFirstShowMoreGame = false;
}
