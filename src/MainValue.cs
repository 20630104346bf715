/// <summary>
/// The PlayerPrefs keys of the saved values, and the game modes.
/// </summary>
public class MainValue
{
    public const string UNLOCKNUM = "UnlockNum";
    // A level's stars are saved under this prefix plus the level number.
    public const string CUSTOMSOUR = "CustomSour";
    public const string PREGOLD = "PreGold";
    public const string PRECRY = "PreCry";
    public const string PREDEFEN = "PreDefen";
    public const string PREDARGON = "PreDargon";
    public const string PRESKILLBAN = "PreSkillBan";
    public const string PREHPADD = "PreHpAdd";
    public const string HEART_NUMBER = "HeartNumber";
    public const string HEART_INFINITE = "HeartInfinite";
    public const string NEW_PLAYER = "NewPlayer";
    public const string TIME_HEART = "TimeHeart";
    public const string SHENGCUNLOCK = "ShengCunLock";

    // Levels mode and survival mode.
    public const int MODE_RENWU = 1;
    public const int MODE_SHENGCUN = 2;
}
