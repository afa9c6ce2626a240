// Stand-in for the cross-promotion banner plug-in: prints that the banner is hidden.
using UnityEngine;

public static class CrossMarket
{
    public static void Hide()
    {
        Debug.Log("cross-promotion banner hidden");
    }
}
