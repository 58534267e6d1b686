/*
 * Keeps one integer in PlayerPrefs under a fixed key. f_Init writes 0 only when the key is absent,
 * and f_Set saves to disk at once.
 */
using UnityEngine;

public class C_db : MonoBehaviour
{
    private const string mk_db_0 = "0";

    public static void f_Init()
    {
        if (!PlayerPrefs.HasKey(mk_db_0))
        {
            PlayerPrefs.SetInt(mk_db_0, 0);
        }
    }

    public static int f_Get()
    {
        return PlayerPrefs.GetInt(mk_db_0);
    }

    public static void f_Set(int gameSet)
    {
        PlayerPrefs.SetInt(mk_db_0, gameSet);
        PlayerPrefs.Save();
    }
}
