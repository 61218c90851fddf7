// Stand-in for the ad plugin: no ad service here, so the interstitial calls are printed as they
// happen and the banner is a plain view.
using System;
using Xamarin.Forms;

namespace MarcTron.Plugin
{
    public static class CrossMTAdmob
    {
        public static MTAdmob Current { get; } = new MTAdmob();
    }

    public class MTAdmob
    {
        public void LoadInterstitial(string adUnitId)
        {
            Console.WriteLine($"ad: interstitial loaded ({adUnitId})");
        }

        public void ShowInterstitial()
        {
            Console.WriteLine("ad: interstitial shown");
        }
    }
}

namespace MarcTron.Plugin.Controls
{
    public class MTAdView : View
    {
        public string AdsId { get; set; }
    }
}
