// Stand-in for the ad service: it shows no ad, it only prints that one was asked for.
using UnityEngine;

public class AdsManager : MonoBehaviour
{
    public static AdsManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public void ShowUnityAdmobHeyzap()
    {
        Debug.Log("ad asked for");
    }
}
