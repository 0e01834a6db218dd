namespace Assets.Scripts.Common.Runtime
{
    public class PackageData
    {
        public int index;
        public string itemId = string.Empty;
        // A string key of the local price.
        public string localPrice = string.Empty;
    }
}
