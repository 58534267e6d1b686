/*
 * Pairs each ad lifecycle event with an On method that takes the network and ad unit index as
 * plain ints, while subscribers receive EventParamsAd. Banner height is the exception: it has a
 * method but no event.
 */
using System;
using UnityEngine;

namespace CyraTo.Common
{
    public interface IAdUnitNotifier
    {
        event EventHandler<EventParamsAd> AdLoaded;
        event EventHandler<EventParamsAd> AdFailedToLoad;
        event EventHandler<EventParamsAd> AdShowing;
        event EventHandler<EventParamsAd> AdShowError;
        event EventHandler<EventParamsAd> AdClosed;
        event EventHandler<EventParamsAd> AdLeavingApp;
        event EventHandler<EventParamsAd> AdStarted;
        event EventHandler<EventParamsAd> AdRewarded;
        /// <summary>
        /// Both arguments are ints, not the AdUnitNetwork enum, so callers must convert.
        /// </summary>
        void OnAdLoaded(int _network, int _adUnitIndex);
        void OnAdFailedToLoad(int _network, int _adUnitIndex);
        void OnAdShowing(int _network, int _adUnitIndex);
        void OnAdShowError(int _network, int _adUnitIndex);
        void OnAdClosed(int _network, int _adUnitIndex);
        void OnAdLeavingApp(int _network, int _adUnitIndex);
        void OnAdStarted(int _network, int _adUnitIndex);
        /// <summary>
        /// Only the reward callback carries an extra key and value pair beside the network and unit
        /// index.
        /// </summary>
        void OnAdRewarded(int _network, int _adUnitIndex, string _keyAdmob, string _valueAdmob);
        void OnBannerHeight(int _height);
    }
}
