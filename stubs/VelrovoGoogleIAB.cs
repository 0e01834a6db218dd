// Stand-in for the store's billing service. It answers unpaid: no prices come from a store, so
// itemPrices stays empty unless a test's own call fills it.
using System.Collections.Generic;

public class VelrovoGoogleIAB
{
    public static readonly VelrovoGoogleIAB Instance = new VelrovoGoogleIAB();

    public Dictionary<string, string> itemPrices = new Dictionary<string, string>();
}
