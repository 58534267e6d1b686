// Stand-in for the ad / store / site / exit-dialog SDK: each call prints what the real SDK would
// open; the exit dialog is answered yes and ends the program.
using System;
using UnityEngine;

public static class YManager
{
    public static bool Create()
    {
        Console.WriteLine("ads: SDK created");
        return true;
    }

    public static void InterstitialShow()
    {
        Console.WriteLine("ads: interstitial shown");
    }

    public static void RateApp()
    {
        Console.WriteLine("store: rate page opened");
    }

    public static void OpenSite()
    {
        Console.WriteLine("site: developer site opened");
    }

    public static void AppTryExit()
    {
        Console.WriteLine("exit dialog: yes, closing");
        Host.Quit = true;
    }
}
