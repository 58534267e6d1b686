/*
 * Declares enums for banner position, ad network and ad format, plus an interface supplying ad
 * unit identifiers, as arrays for two networks and single strings otherwise.
 */
using UnityEngine;

namespace CyraTo.Common
{
    public enum AdBannerGravity
    {
        /// <summary>
        /// Values are explicit, so reordering members keeps each one's integer.
        /// </summary>
        Top = 49,
        Bottom = 81,
        TopLeft = 51,
        TopRight = 53,
        BottomLeft = 83,
        BottomRight = 85,
        ApplyFromSite = 99
    }

    public enum AdUnitNetwork
    {
        /// <summary>
        /// Implicit values run 0 to 6 in declaration order; inserting or reordering members shifts
        /// them.
        /// </summary>
        admob,
        yovoads,
        mobvista,
        unity,
        facebook,
        chartboost,
        vungle
    }

    public enum AdUnitType
    {
        banner,
        interstitial,
        reward,
        native
    }

    public interface IAdUnitData
    {
        string[] GetAdmobBanner();
        string[] GetAdmobInterstitial();
        string[] GetAdmobReward();
        string[] GetAdmobNative();
        string[] GetFacebookBanner();
        string[] GetFacebookInterstitial();
        string GetUnityAdsStore();
        string GetChartboostIdApp();
        string GetChartboostSignature();
        string GetStoreIdentifier();
    }
}
