/*
 * Saves and loads player data with PlayerPrefs: the record for each game mode, the sound mode, the
 * good and bad colors, and the hint switch. A record's key is the mode's name followed by
 * "Record". For jisu and jingdian it is a float time; for the other modes it is an int block
 * count. Each setter saves to disk at once.
 */
using UnityEngine;

public static class SaveManager{
    /// <summary>
    /// 获取当前BlockWide模式下的最佳时间记录
    /// </summary>
    public static float GetTimeRecordForMode(GameMode gamemode)
    {
        switch (gamemode)
        {
            case GameMode.jisu:
            case GameMode.jingdian:
                // -1 comes back when no time has been stored for the mode yet.
                return PlayerPrefs.GetFloat(gamemode.ToString() + "Record", -1);
            case GameMode.chan:
            case GameMode.jieji:
            case GameMode.jieli:
            case GameMode.shuangji:
            case GameMode.xianjin:
            default:
                // A block-count mode or an unknown mode logs an error and gives 0 rather than -1.
                Debug.LogError("Wrong Mode:" + gamemode.ToString());
                return 0;
        }
    }

    /// <summary>
    /// 获取当前非BlockWide模式下的最大存活块数
    /// </summary>
    public static int GetBlockRecordForMode(GameMode gamemode)
    {     
        switch (gamemode)
        {
            case GameMode.chan:
            case GameMode.jieji:
            case GameMode.jieli:
            case GameMode.shuangji:
            case GameMode.xianjin:
                // -1 comes back when no count has been stored for the mode yet.
                return PlayerPrefs.GetInt(gamemode.ToString() + "Record", -1);
            case GameMode.jisu:
            case GameMode.jingdian:
            default:
                Debug.LogError("Wrong Mode:" + gamemode.ToString());
                return 0;
        }
    }

    public static void SetRecord(GameMode gamemode, int blocks)
    {
        // Negative values are stored as 0, so a saved record is never below zero.
        if (blocks < 0)
        {
            blocks = 0;
        }
        // This overload is picked for an int argument; a float argument goes to the overload
        // below, which writes the same key as a float.
        PlayerPrefs.SetInt(gamemode.ToString() + "Record", blocks);
        PlayerPrefs.Save();
    }

    public static void SetRecord(GameMode gamemode, float time)
    {
        if (time < 0)
        {
            time = 0;
        }
        PlayerPrefs.SetFloat(gamemode.ToString() + "Record", time);
        PlayerPrefs.Save();
    }

    public static SoundMode GetSoundMode()
    {
        // With nothing saved the index is 1, which gives Piano; 0 gives None, 2 gives Normal, and
        // any other value also gives Piano.
        int SoundModeIndex = PlayerPrefs.GetInt("SoundMode", 1);
        switch (SoundModeIndex)
        {
            case 0:
                return SoundMode.None;

            case 2:
                return SoundMode.Normal;

            default:
                return SoundMode.Piano;
        }
    }

    public static void SetSoundMode(SoundMode mode)
    {
        PlayerPrefs.SetInt("SoundMode", (int) mode);
        PlayerPrefs.Save();
    }


    public static void SetCurrentGoodColor(Color GoodColor)
    {
        PlayerPrefs.SetFloat("GoodColor_R", GoodColor.r);
        PlayerPrefs.SetFloat("GoodColor_G", GoodColor.g);
        PlayerPrefs.SetFloat("GoodColor_B", GoodColor.b);
        PlayerPrefs.SetFloat("GoodColor_A", GoodColor.a);
        PlayerPrefs.Save();
    }

    public static Color GetCurrentGoodColor()
    {
        // With nothing saved the good color is opaque black.
        float r = PlayerPrefs.GetFloat("GoodColor_R", 0 / 255);
        float g = PlayerPrefs.GetFloat("GoodColor_G", 0 / 255);
        float b = PlayerPrefs.GetFloat("GoodColor_B", 0 / 255);
        float a = PlayerPrefs.GetFloat("GoodColor_A", 255 / 255);
        return new Color(r, g, b, a);
    }

    public static void SetCurrentBadColor(Color BadColor)
    {
        PlayerPrefs.SetFloat("BadColor_R", BadColor.r);
        PlayerPrefs.SetFloat("BadColor_G", BadColor.g);
        PlayerPrefs.SetFloat("BadColor_B", BadColor.b);
        PlayerPrefs.SetFloat("BadColor_A", BadColor.a);
        PlayerPrefs.Save();
    }

    public static Color GetCurrentBadColor()
    {
        // With nothing saved the bad color is opaque white.
        float r = PlayerPrefs.GetFloat("BadColor_R", 255/ 255);
        float g = PlayerPrefs.GetFloat("BadColor_G", 255 / 255);
        float b = PlayerPrefs.GetFloat("BadColor_B", 255 / 255);
        float a = PlayerPrefs.GetFloat("BadColor_A", 255 / 255);
        return new Color(r, g, b, a);
    }



    public static void SetHintOn(bool On)
    {
        // Stored through PlayerPrefsX, then flushed with PlayerPrefs.Save like the other settings.
        PlayerPrefsX.SetBool("HintOn", On);
        PlayerPrefs.Save();
    }

    public static bool GetHintOn()
    {
        // With nothing saved, hints are on.
        return PlayerPrefsX.GetBool("HintOn", true);
    }
}
