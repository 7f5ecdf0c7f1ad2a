// Ad stand-in of the UPLTV SDK (not UPLTV): ads are always ready; a rewarded video calls the open,
// given and close callbacks with its place id, as the SDK does after a watched video; banners and
// interstitials only print.
using System;

namespace Polymer
{
    public static class UPSDK
    {
        public static Action<string, string> UPRewardDidOpenCallback;
        public static Action<string, string> UPRewardDidCloseCallback;
        public static Action<string, string> UPRewardDidGivenCallback;
    }

    public static class PolyBaseApi
    {
        public static void initPolyAdSDK(int zone)
        {
            Console.WriteLine("[Ads] SDK started");
        }

        public static bool isInterstitialReady(string placeId)
        {
            return true;
        }

        public static void showIntersitialAd(string placeId)
        {
            Console.WriteLine("[Ads] interstitial " + placeId);
        }

        public static bool isRewardReady()
        {
            return true;
        }

        public static void showRewardAd(string placeId)
        {
            Console.WriteLine("[Ads] rewarded video " + placeId);
            UPSDK.UPRewardDidOpenCallback?.Invoke(placeId, "");
            UPSDK.UPRewardDidGivenCallback?.Invoke(placeId, "");
            UPSDK.UPRewardDidCloseCallback?.Invoke(placeId, "");
        }

        public static void showBannerAdAtBottom(string placeId)
        {
            Console.WriteLine("[Ads] banner " + placeId + " shown");
        }

        public static void hideBannerAdAtBottom()
        {
            Console.WriteLine("[Ads] banner hidden");
        }
    }
}
