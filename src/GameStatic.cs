/// <summary>
/// The run's counters that the achievements read: kills of each kind, items used, bosses beaten.
/// </summary>
public class GameStatic
{
    public static int R_Ty;
    public static int R_Yz;
    public static int R_Lr;
    public static int D_YuanCheng;
    public static int C_Ferve;
    public static int R_Dragon;
    public static int R_Hpup;
    public static int R_power;
    public static int R_Dart;
    public static int R_DesZh;
    public static int R_boss;
}
