// Stand-in for the device's platform plugin: no app is installed until a caller adds one to
// installedApps, and store pages are opened through Application.OpenURL.
using System.Collections.Generic;
using UnityEngine;

public class PlatformToolsManager
{
    public static readonly PlatformToolsManager Instance = new PlatformToolsManager();

    public List<string> installedApps = new List<string>();
    public string publisherName = "Program";

    public void Initialize()
    {
        Debug.Log("PlatformToolsManager initialized");
    }

    public bool IsAppInstalled(string package)
    {
        return installedApps.Contains(package);
    }

    public void OpenMoregame()
    {
        Application.OpenURL("market://search?q=pub:" + publisherName);
    }
}
