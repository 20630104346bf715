using UnityEngine;

public class GameSavings
{
    /// <summary>
    /// Writes the saved MainInfro values back under their keys.
    /// </summary>
    public static void SavingData()
    {
        // Each key must match the one MainInfro reads, or the value falls back to its default on
        // the next start.
        PlayerPrefs.SetInt(MainValue.PREGOLD, MainInfro.GoldNumber);
        PlayerPrefs.SetInt(MainValue.PRECRY, MainInfro.CryNumber);
        PlayerPrefs.SetInt(MainValue.PREDEFEN, MainInfro.defen_number);
        PlayerPrefs.SetInt(MainValue.PREDARGON, MainInfro.dargon_number);
        PlayerPrefs.SetInt(MainValue.PRESKILLBAN, MainInfro.skillban_number);
        PlayerPrefs.SetInt(MainValue.PREHPADD, MainInfro.hpadd_number);
        PlayerPrefs.SetInt(MainValue.HEART_NUMBER, MainInfro.Heart_Number);
        PlayerPrefs.SetInt(MainValue.HEART_INFINITE, MainInfro.is_Heart_infinite);
        PlayerPrefs.SetInt(MainValue.NEW_PLAYER, MainInfro.is_New_Player);
        PlayerPrefs.SetInt(MainValue.TIME_HEART, MainInfro.Heart_SaveTime);
        PlayerPrefs.SetInt(MainValue.SHENGCUNLOCK, MainInfro.is_shengcun_Unock);
        PlayerPrefs.SetInt("magic", MainInfro.LV_MAGIC);
        PlayerPrefs.SetInt("acher", MainInfro.LV_ACHER);
        for (int i = 0; i < MainInfro.Chengjiu.Length; i++)
        {
            // Keys chengjiu1 to chengjiu13, counted from 1, as MainInfro reads them.
            PlayerPrefs.SetInt("chengjiu" + (i + 1), MainInfro.Chengjiu[i]);
        }
    }
}
