// Stand-in for the game's ad wrapper FBAd: there is no ad network here, so no interstitial is shown.
using UnityEngine;

public class FBAd : MonoBehaviour
{
    public static FBAd _instace;

    void Awake()
    {
        _instace = this;
    }

    public void showInterstitial()
    {
        print("ad: interstitial asked for, none loaded");
    }
}
