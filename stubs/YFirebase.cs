// Stand-in for the analytics SDK: Init prints.
using System;

public static class YFirebase
{
    public static void Init()
    {
        Console.WriteLine("analytics: initialised");
    }
}
