using UnityEngine;

/// <summary>
/// The player's state. What the scripts save starts from PlayerPrefs under the same keys; the rest
/// starts at its default.
/// </summary>
public class MainInfro
{
    public static int GoldNumber = PlayerPrefs.GetInt(MainValue.PREGOLD, 1000);
    public static int CryNumber = PlayerPrefs.GetInt(MainValue.PRECRY, 20);
    public static int defen_number = PlayerPrefs.GetInt(MainValue.PREDEFEN, 0);
    public static int dargon_number = PlayerPrefs.GetInt(MainValue.PREDARGON, 0);
    public static int skillban_number = PlayerPrefs.GetInt(MainValue.PRESKILLBAN, 0);
    public static int hpadd_number = PlayerPrefs.GetInt(MainValue.PREHPADD, 0);
    public static int Heart_Number = PlayerPrefs.GetInt(MainValue.HEART_NUMBER, 5);
    public static int is_Heart_infinite = PlayerPrefs.GetInt(MainValue.HEART_INFINITE, 0);
    // The tutorial step; 6 once it is done.
    public static int is_New_Player = PlayerPrefs.GetInt(MainValue.NEW_PLAYER, 0);
    // When the next heart comes, in whole seconds.
    public static int Heart_SaveTime = PlayerPrefs.GetInt(MainValue.TIME_HEART, 0);
    public static int is_shengcun_Unock = PlayerPrefs.GetInt(MainValue.SHENGCUNLOCK, 0);
    public static int LV_MAGIC = PlayerPrefs.GetInt("magic", 0);
    public static int LV_ACHER = PlayerPrefs.GetInt("acher", 0);
    public static int[] Chengjiu = new int[13];

    public static string whatPlayer = "warrior";
    public static bool isMusic = true;
    public static bool isYinxiao = true;
    public static float HPMAX = 10;
    public static int MPMAX = 100;
    public static int Boom;
    public static int MpAddLv;
    public static int AtkLv;
    public static int DefLv;
    public static int SpeedLv;
    public static int ItemLv;

    public static int Custom = 1;
    public static int Sence = 1;
    public static int GameModel = MainValue.MODE_RENWU;
    public static int Old_GameMode = MainValue.MODE_RENWU;
    public static bool is_GameOver;
    public static bool isFailed;
    public static bool is_ShengCun_Cry;
    // When survival is ready again, in whole seconds as the clock counts them: now, with no wait.
    public static int Shengcun_SaveTime = (int)(System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond);
    public static int Start_Number;
    public static int Rank;
    public static int Old_Rank;

    // The last run's figures, for the results screen.
    public static int ShengCun_Scour;
    public static int ShengCun_OldScour;
    public static int RenWu_Scour;
    public static int RenWu_OldStar;
    public static int GoldAdd_Scour;
    public static int CryAdd_Scour;
    public static int Mounster_Des;

    // Prices: crystals for a shield or a heal, gold for darts or a dragon, CrySub crystals for
    // GoldAdd gold, and the gold that a video gives.
    public static int defen_pay = 2;
    public static int hpadd_pay = 2;
    public static int skillban_pay = 200;
    public static int dargon_pay = 300;
    public static int CrySub = 10;
    public static int GoldAdd = 1000;
    public static int GoldFree = 100;

    static MainInfro()
    {
        for (int i = 0; i < Chengjiu.Length; i++)
        {
            Chengjiu[i] = PlayerPrefs.GetInt("chengjiu" + (i + 1), 0);
        }
    }
}
