using UnityEngine;

/// <summary>
/// The play scene's state, on the main camera.
/// </summary>
public class MainUi : MonoBehaviour
{
    public static MainUi intence;
    public static int Miter;
    public static int BossHpMax = 100;
    public static int BossHp = BossHpMax;
    public static int Hp;
    public static int MP;
    public static int isDefan;
    public static int DrangonNumber;
    public static int DartCount;
    public static int HardLv = 1;
    public static bool isPuse;
    public static bool isGameStar;

    public GameObject Help;

    void Awake()
    {
        intence = this;
    }

    // A run starts fresh. A player still in the tutorial begins at its in-play step 2; the others
    // start playing at once.
    void Start()
    {
        Miter = 0;
        BossHp = BossHpMax;
        Hp = (int)MainInfro.HPMAX;
        MP = 0;
        isDefan = 0;
        DrangonNumber = 0;
        DartCount = 0;
        isPuse = false;
        if (MainInfro.is_New_Player < 6)
        {
            Help.SendMessage("SetStep", 2);
        }
        else
        {
            isGameStar = true;
        }
    }

    public static void addMp(int number)
    {
        MP += number;
        if (MP > MainInfro.MPMAX)
        {
            MP = MainInfro.MPMAX;
        }
    }

    public void PuseGame()
    {
        isPuse = !isPuse;
        Time.timeScale = isPuse ? 0 : 1;
    }

    public bool MusicControl()
    {
        MainInfro.isMusic = !MainInfro.isMusic;
        AudioControl.BgMusicPlay(AudioControl.BGM_BACKGROUND);
        return MainInfro.isMusic;
    }

    public void BackMenu()
    {
        isPuse = false;
        Time.timeScale = 1;
        Application.LoadLevel(0);
    }
}
