/*
 * Runs the game's main menu. Start looks up the scene's labels, buttons and panels by name, wires
 * their clicks, fills the gold, crystal and item counts from the static MainInfro, and picks the
 * first panel: the result panel after a game over, the daily panel when a calendar day has passed
 * since the stored day, otherwise the main menu. PanelState switches panels by moving each one on
 * screen or out to ±3000, and records the choice in PanelWhat so BackState and the Escape key can
 * step back. Purchase handlers check a balance in MainInfro, deduct it, write the total to
 * PlayerPrefs, show a floating label and refresh the counts; when crystals run short, several of
 * them start an in-app purchase instead, whose result comes back through UM_InAppPurchaseManager
 * events subscribed in Awake. A one-second repeating timer counts down the Shengcun wait. Entering
 * Shengcun mode or the switch UI spawns a prefab under BigMap and destroys this menu object.
 */
using UnityEngine;
using System;
public class mainpanel : MonoBehaviour
{
    /// <summary>
    /// Passed to Advertisement.Initialize in Start. Being public, it is set on the component rather
    /// than in code.
    /// </summary>
    public string unityGameID;
    private UILabel Play_name;
    private UILabel Play_lv;
    private UILabel GoldNumber;
    private UILabel CryNumber;
    private UILabel La_renwu;
    private UILabel La_Shengcun_Time;

    private GameObject Bu_playswich;
    private GameObject Bu_play_image;
    private GameObject Bu_lvup_Info;
    private GameObject Bu_Back_Menu;

    private GameObject Bu_GameBegin;
    private GameObject Bu_goldAdd;
    private GameObject Bu_cryAdd;
    private GameObject Bu_heartAdd;
    private GameObject Bu_cry_1;
    private GameObject Bu_cry_2;
    private GameObject Bu_cry_4;
    private GameObject Bu_cry_6;
    private GameObject Bu_cry_1000;
    private GameObject Bu_video;
    private GameObject Bu_renwu;
    private GameObject Bu_shengcun;

    private GameObject Bu_ExitGame;
    private GameObject Bu_BackGame;

    private UISprite Play_Image;
    private UISprite Rank_Image;

    private UISprite Info_Skill_Image;
    private UISprite Info_Skill_pross;
    private UISprite Info_Act_Pross;
    private UISprite Info_Mgadd_Pross;
    private UISprite Info_Super_Pross;

    private UILabel Defen_Number;
    private UILabel Skillban_Number;
    private UILabel Dargon_Number;
    private UILabel Hpadd_Number;
    private GameObject Bu_defen;
    private GameObject Bu_skillban;
    private GameObject Bu_dargon;
    private GameObject Bu_hpadd;


    private GameObject swichUi;
    private GameObject BigMap;
    private GameObject ShopObject;
    private GameObject Midmenu;
    private GameObject MainMenu;
    private GameObject InfoPanel;
    private GameObject SucessObject;
    private GameObject Sucess_back;
    private GameObject Anchor;
    private GameObject Sucess_lvup;

    private GameObject ExitGame_Ui;


    private int LvupGold;

    private GameObject Preload;
    private GameObject Custom;

    private SucessMenu sucessmenu;

    /// <summary>
    /// Index of the panel PanelState showed last (0 to 6). BackState reads it to choose the
    /// previous panel, so every case of PanelState must set it.
    /// </summary>
    int PanelWhat;

    HelpMainSc help;
    NewLvUpSc lvup;

    /// <summary>
    /// Read from PlayerPrefs under MainValue.UNLOCKNUM, with 1 when the key is missing. At 40 or
    /// more, Shengcun mode opens without the 20-crystal charge, and the same threshold also allows
    /// the "READY!" text.
    /// </summary>
    int UnlockNum;

    long fixedTime = 200000;

    string datStr = "LoadDay";
    /// <summary>
    /// PlayerPrefs key of the day number that IsAddSee compares with today.
    /// </summary>
    string oldStr = "OldDay";

    GameObject LableAnimo;
    GameObject helpObj;
    /// <summary>
    /// The daily panel. IsAddSee turns it on and hands it this menu through setMain when at least a
    /// day has passed.
    /// </summary>
    public GameObject DayAddObject;
    int nowDay;
    int oldDay;

    /// <summary>
    /// Hidden once PayMagic or PayAcher succeeds.
    /// </summary>
    public GameObject Bu_Buyplay;

    int endTime;
    int currentTime;
    /// <summary>
    /// Seconds left on the Shengcun countdown. initState sets it and timeAdd lowers it by one per
    /// tick.
    /// </summary>
    int startTime;
    int second;
    int minute;
    int hour;
    string stringEndTime;

    /// <summary>
    /// Store product ids. OnPurchaseFlowFinishedAction matches the finished product against them:
    /// PRODUCT_ID_1 adds 20 crystals and PRODUCT_ID_2 adds 50.
    /// </summary>
    string PRODUCT_ID_1 = "buycoin1";
    string PRODUCT_ID_2 = "buycoin2";

    void Awake()
    {
        // Subscribed in Awake so the handlers are attached before Start calls Init on the purchase
        // manager. The purchase handler removes itself after its first result, so later purchases
        // in this object's life are not credited here.
        UM_InAppPurchaseManager.OnPurchaseFlowFinishedAction += OnPurchaseFlowFinishedAction;
        UM_InAppPurchaseManager.OnBillingConnectFinishedAction += OnConnectFinished;
    }
    // Use this for initialization
    void Start()
    {
        // InitObject must run first, because initState, flashGold and flashItem all use the labels
        // and sprites it finds.
        InitObject();
        initState();

        flashGold();
        flashItem();

        


        // After a game over the menu opens on the result panel (state 4) instead of the daily
        // check. The flag is cleared so the next return to the menu takes the normal path, and the
        // daily panel stays hidden.
        if (MainInfro.is_GameOver)
        {
            sucessmenu = SucessObject.GetComponent<SucessMenu>();
            PanelState(4);
            sucessmenu.FlashState();
            MainInfro.is_GameOver = false;
            DayAddObject.SetActive(false);
        }
        else
        {
            IsAddSee();
        }

        if (UnityEngine.Advertisements.Advertisement.isSupported)
        {
            UnityEngine.Advertisements.Advertisement.Initialize(unityGameID, false);
        }

        // Init is called only while the manager reports itself not initialised, so reopening the
        // menu does not repeat it.
        if (!SA_Singleton<UM_InAppPurchaseManager>.Instance.IsInited)
        {
            SA_Singleton<UM_InAppPurchaseManager>.Instance.Init();
        }
    }


    private void IsAddSee()
    {
        // Whole days elapsed since DateTime's zero date in local time, so the value changes at
        // local midnight. For example, day 738001 against a stored 738000 gives a difference of 1
        // and shows the daily panel.
        nowDay = (int)(System.DateTime.Now.Ticks / System.TimeSpan.TicksPerDay);

        // A missing key reads as 0, so on first launch the difference is large and the daily panel
        // shows. Nothing in this method writes the key back.
        oldDay = PlayerPrefs.GetInt(oldStr);

        Debug.Log("nowDay" + nowDay);

        if ((nowDay - oldDay) >= 1)
        {
            DayAddObject.SetActive(true);
            DayAddObject.GetComponent<DayAddSc>().setMain(this);
            PanelState(6);
        }
        else
        {
            PanelState(0);
            DayAddObject.SetActive(false);
        }
    }

    private void BackState(GameObject obj)
    {
        // Steps back one level: the character, shop, mode and exit panels return to the main menu;
        // the result panel returns to the mode panel and clears the result menu; the main menu
        // opens the exit prompt. State 6 has no case, so the key does nothing while the daily
        // panel is up.
        switch (PanelWhat)
        {
            case 1:
                PanelState(0);
                break;
            case 2:
                PanelState(0);
                break;
            case 3:
                PanelState(0);
                break;
            case 4:
                PanelState(3);
                sucessmenu.StateClear();
                break;
            case 0:
                PanelState(5);
                break;
            case 5:
                PanelState(0);
                break;
        }
    }

    //主菜单界面
    public void PanelState(int what)
    {
        // Every case places the whole set of panels, so the result does not depend on the previous
        // state. The value 3000 pushes a panel out of view.
        switch (what)
        {
            case 0:
                PanelWhat = 0;
                Midmenu.transform.localPosition = new Vector3(3000, 0, 0);
                MainMenu.transform.localPosition = new Vector3(0, 20, 0);
                InfoPanel.transform.localPosition = new Vector3(3000, 0, 0);
                ShopObject.transform.localPosition = new Vector3(-3000, 0, 0);
                Custom.transform.localPosition = new Vector3(0, 3000, 0);
                Bu_Back_Menu.transform.localPosition = new Vector3(0, -3000, 0);
                SucessObject.transform.localPosition = new Vector3(-3000, 0, 0);
                ExitGame_Ui.transform.localPosition = new Vector3(-3000, 0, 0);
                // The help steps depend on the state: a new player (is_New_Player of 0) gets step
                // 1 here and step 2 on the shop, and a failed run gets step 3 here. Every other
                // state asks for step 0.
                if (MainInfro.is_New_Player == 0 && help != null)
                {
                    help.HelpStep(1);
                }
                else if (MainInfro.isFailed && help != null)
                {
                    help.HelpStep(3);
                }
                break;
            //角色面板
            case 1:
                PanelWhat = 1;
                Midmenu.transform.localPosition = new Vector3(-290, 0, 0);
                MainMenu.transform.localPosition = new Vector3(3000f, 0, 0);
                InfoPanel.transform.localPosition = new Vector3(0, 0, 0);
                ShopObject.transform.localPosition = new Vector3(-3000, 0, 0);
                Custom.transform.localPosition = new Vector3(0, 3000, 0);
                Bu_Back_Menu.transform.localPosition = new Vector3(462f, 242f, 0);
                SucessObject.transform.localPosition = new Vector3(-3000, 0, 0);
                ExitGame_Ui.transform.localPosition = new Vector3(-3000, 0, 0);
                if (MainInfro.is_New_Player == 0 && help != null)
                {
                    help.HelpStep(0);
                }
                else if (MainInfro.isFailed && help != null)
                {
                    help.HelpStep(0);
                }
                break;
            //商店界面
            case 2:
                PanelWhat = 2;
                Midmenu.transform.localPosition = new Vector3(3000, 0, 0);
                MainMenu.transform.localPosition = new Vector3(3000, 0, 0);
                InfoPanel.transform.localPosition = new Vector3(3000, 0, 0);
                ShopObject.transform.localPosition = new Vector3(-240, 0, 0);
                Custom.transform.localPosition = new Vector3(0, 3000, 0);
                Bu_Back_Menu.transform.localPosition = new Vector3(462f, 242f, 0);
                SucessObject.transform.localPosition = new Vector3(-3000, 0, 0);
                ExitGame_Ui.transform.localPosition = new Vector3(-3000, 0, 0);
                if (MainInfro.is_New_Player == 0 && help != null)
                {
                    help.HelpStep(2);
                }
                else if (MainInfro.isFailed && help != null)
                {
                    help.HelpStep(2);
                }
                break;
            //随机模式面板
            case 3:
                PanelWhat = 3;
                Midmenu.transform.localPosition = new Vector3(3000, 0, 0);
                MainMenu.transform.localPosition = new Vector3(3000, 0, 0);
                InfoPanel.transform.localPosition = new Vector3(3000, 0, 0);
                ShopObject.transform.localPosition = new Vector3(3000, 0, 0);
                Custom.transform.localPosition = new Vector3(0, 0, 0);
                Bu_Back_Menu.transform.localPosition = new Vector3(462f, 242f, 0);
                SucessObject.transform.localPosition = new Vector3(-3000, 0, 0);
                ExitGame_Ui.transform.localPosition = new Vector3(-3000, 0, 0);
                if (MainInfro.is_New_Player == 0 && help != null)
                {
                    help.HelpStep(0);
                }
                else if (MainInfro.isFailed && help != null)
                {
                    help.HelpStep(0);
                }
                break;
            //游戏结算面板
            case 4:
                PanelWhat = 4;
                Midmenu.transform.localPosition = new Vector3(130, 0, 0);
                MainMenu.transform.localPosition = new Vector3(3000, 0, 0);
                InfoPanel.transform.localPosition = new Vector3(3000, 0, 0);
                ShopObject.transform.localPosition = new Vector3(-3000, 0, 0);
                Custom.transform.localPosition = new Vector3(0, 3000, 0);
                Bu_Back_Menu.transform.localPosition = new Vector3(462f, 242f, 0);
                SucessObject.transform.localPosition = new Vector3(-200, 0, 0);
                ExitGame_Ui.transform.localPosition = new Vector3(-3000, 0, 0);
                if (MainInfro.is_New_Player == 0 && help != null)
                {
                    help.HelpStep(0);
                }
                else if (MainInfro.isFailed && help != null)
                {
                    help.HelpStep(0);
                }
                break;
            //退出游戏界面            
            case 5:
                // MainMenu is not moved in this case, so the exit prompt appears over the main
                // menu, which stays where state 0 put it.
                PanelWhat = 5;
                Midmenu.transform.localPosition = new Vector3(3000, 0, 0);
                InfoPanel.transform.localPosition = new Vector3(3000, 0, 0);
                ShopObject.transform.localPosition = new Vector3(-3000, 0, 0);
                Custom.transform.localPosition = new Vector3(0, 3000, 0);
                Bu_Back_Menu.transform.localPosition = new Vector3(3000, 270, 0);
                SucessObject.transform.localPosition = new Vector3(3000, 0, 0);
                ExitGame_Ui.transform.localPosition = new Vector3(0, 0, 0);
                if (MainInfro.is_New_Player == 0 && help != null)
                {
                    help.HelpStep(0);
                }
                else if (MainInfro.isFailed && help != null)
                {
                    help.HelpStep(0);
                }
                break;
            //看广告界面 
            case 6:
                // Every panel here goes out of view, and the daily panel that IsAddSee turned on
                // is shown instead.
                PanelWhat = 6;
                MainMenu.transform.localPosition = new Vector3(3000f, 0, 0);
                Midmenu.transform.localPosition = new Vector3(3000, 0, 0);
                InfoPanel.transform.localPosition = new Vector3(3000, 0, 0);
                ShopObject.transform.localPosition = new Vector3(-3000, 0, 0);
                Custom.transform.localPosition = new Vector3(0, 3000, 0);
                Bu_Back_Menu.transform.localPosition = new Vector3(3000, 270f, 0);
                SucessObject.transform.localPosition = new Vector3(3000, 0, 0);
                ExitGame_Ui.transform.localPosition = new Vector3(3000, 0, 0);
                if (MainInfro.is_New_Player == 0 && help != null)
                {
                    help.HelpStep(0);
                }
                else if (MainInfro.isFailed && help != null)
                {
                    help.HelpStep(0);
                }
                break;
        }
    }

    //刷新头像
    public void FlashImage()
    {
        // Only "warrior", "magic" and "acher" change the sprite. Any other value leaves the
        // previous portrait in place, while the level-up panel is still refreshed below.
        if (MainInfro.whatPlayer.Equals("warrior"))
        {
            Play_Image.spriteName = "worria";
            Play_Image.MakePixelPerfect();
        }
        else if (MainInfro.whatPlayer.Equals("magic"))
        {
            Play_Image.spriteName = "magic";
            Play_Image.MakePixelPerfect();
        }
        else if (MainInfro.whatPlayer.Equals("acher"))
        {
            Play_Image.spriteName = "archer";
            Play_Image.MakePixelPerfect();
        }

        lvup.FlashPlayInfo();
        lvup.FlashSkill();
    }



    private void initState()
    {
        FlashImage();

        // Ranks 0 to 4 map to the letters d through s. Any out-of-range value shows "d".
        switch (MainInfro.Rank)
        {
            case 0:
                Rank_Image.spriteName = "d";
                break;
            case 1:
                Rank_Image.spriteName = "c";
                break;
            case 2:
                Rank_Image.spriteName = "b";
                break;
            case 3:
                Rank_Image.spriteName = "a";
                break;
            case 4:
                Rank_Image.spriteName = "s";
                break;
            default:
                Rank_Image.spriteName = "d";
                break;
        }

        La_renwu.text = MainInfro.Start_Number + "/120";

        // The stored value and the clock are both counted in seconds since DateTime's zero date,
        // so the difference is the number of seconds still to wait. For example, a saved time 1000
        // seconds ahead gives 1000. Zero or less means the wait is already over.
        startTime = MainInfro.Shengcun_SaveTime - (int)(System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond);


        if (startTime <= 0)
        {
            MainInfro.is_ShengCun_Cry = true;
        }

        UnlockNum = PlayerPrefs.GetInt(MainValue.UNLOCKNUM, 1);



        // Calls timeAdd at once and then once per second until CancelInvoke stops it.
        InvokeRepeating("timeAdd", 0, 1);



        // "READY!" appears only when the mode is unlocked, by 40 unlocks or by the paid flag.
        // Otherwise the label keeps its scene text until timeAdd writes to it.
        if (UnlockNum >= 40 || MainInfro.is_shengcun_Unock == 1)
        {
                    if (MainInfro.is_ShengCun_Cry)
		            {
                        La_Shengcun_Time.text = "READY!";
		            }
        }
    }

    private void pressSwich(GameObject obj)
    {
        // The field, which holds the prefab loaded in InitObject, is overwritten by the new
        // instance. The instance is parented under BigMap with a zero offset and unit scale so it
        // sits where this menu was, and then this menu object is destroyed.
        swichUi = Instantiate(swichUi) as GameObject;
        swichUi.transform.parent = BigMap.transform;
        swichUi.transform.localPosition = new Vector3(0, 0, 0);
        swichUi.transform.localScale = new Vector3(1f, 1f, 1f);
        Destroy(gameObject);
    }

    private void itemAdd(GameObject obj)
    {
        // Defen and hpadd cost crystals through BuyCry, which charges them or starts a purchase
        // and returns false. At a count of 99 the branch is entered without any charge and nothing
        // is added. When BuyCry fails, the remaining tests do not match this button, so nothing
        // else happens.
        if (obj == Bu_defen && (MainInfro.defen_number >= 99 || BuyCry(MainInfro.defen_pay)))
        {
            if (MainInfro.defen_number < 99)
            {
                MainInfro.defen_number = MainInfro.defen_number + 1;
                PlayerPrefs.SetInt(MainValue.PREDEFEN, MainInfro.defen_number);
            }
        }
        else if (obj == Bu_skillban && MainInfro.GoldNumber >= MainInfro.skillban_pay)
        {
            if (MainInfro.skillban_number < 99)
            {
                
                CreatLabelAnimo(-MainInfro.skillban_pay + "", "金币", 0.3f, 1f, new Vector3(150f, 100f, 0));
                MainInfro.GoldNumber = MainInfro.GoldNumber - MainInfro.skillban_pay;
                MainInfro.skillban_number = MainInfro.skillban_number + 1;
                PlayerPrefs.SetInt(MainValue.PRESKILLBAN, MainInfro.skillban_number);
            }
        }
        else if (obj == Bu_dargon && MainInfro.GoldNumber >= MainInfro.dargon_pay)
        {
            if (MainInfro.dargon_number < 99)
            {

                CreatLabelAnimo(-MainInfro.dargon_pay + "", "金币", 0.3f, 1f, new Vector3(150f, 100f, 0));

                MainInfro.GoldNumber = MainInfro.GoldNumber - MainInfro.dargon_pay;
                MainInfro.dargon_number = MainInfro.dargon_number + 1;
                PlayerPrefs.SetInt(MainValue.PREDARGON, MainInfro.dargon_number);
            }
        }
        else if (obj == Bu_hpadd && (MainInfro.hpadd_number >= 99 || BuyCry(MainInfro.hpadd_pay)))
        {
            if (MainInfro.hpadd_number < 99)
            {
                MainInfro.hpadd_number = MainInfro.hpadd_number + 1;
                PlayerPrefs.SetInt(MainValue.PREHPADD, MainInfro.hpadd_number);
            }
        }
        else if (obj != Bu_defen && obj != Bu_hpadd)
        {
            GoldAdd(obj);
        }
        // Gold is saved and both counts are redrawn on every click, whichever branch ran.
        PlayerPrefs.SetInt(MainValue.PREGOLD, MainInfro.GoldNumber);
        flashGold();
        flashItem();
    }

    private void GoldAdd(GameObject obj)
    {
        // Trades CrySub crystals for GoldAdd gold in one step and saves both totals. Without
        // enough crystals it starts the PRODUCT_ID_2 purchase.
        if (MainInfro.CryNumber >= MainInfro.CrySub)
        {
            CreatLabelAnimo("-" + MainInfro.CrySub + "", "cry_new", 0.3f, 1f, new Vector3(Bu_cryAdd.transform.position.x, Bu_cryAdd.transform.position.y - 150, 0));
            MainInfro.CryNumber -= MainInfro.CrySub;

            CreatLabelAnimo("+" + MainInfro.GoldAdd + "", "金币", 0.3f, 1f, new Vector3(Bu_goldAdd.transform.position.x, Bu_goldAdd.transform.position.y - 150, 0));
            MainInfro.GoldNumber += MainInfro.GoldAdd;
            PlayerPrefs.SetInt(MainValue.PRECRY, MainInfro.CryNumber);
            PlayerPrefs.SetInt(MainValue.PREGOLD, MainInfro.GoldNumber);
            flashGold();
        }
        else
        {
            
            PayCry4(obj);
        }
    }

    private void PressPlayInfo(GameObject obj)
    {
        // A magic or acher character with a level of 0 or less is treated as not yet owned, so the
        // click tries to buy it. A warrior always opens the character panel.
        if (MainInfro.whatPlayer.Equals("magic") && MainInfro.LV_MAGIC <= 0)
        {
            BuyPlayer(obj);
        }
        else if (MainInfro.whatPlayer.Equals("acher") && MainInfro.LV_ACHER <= 0)
        {
            BuyPlayer(obj);
        }
        else
        {
            PanelState(1);
        }
    }

    public void flashItem()
    {
        Dargon_Number.text = "" + MainInfro.dargon_number;
        Skillban_Number.text = "" + MainInfro.skillban_number;
        Defen_Number.text = "" + MainInfro.defen_number;
        Hpadd_Number.text = "" + MainInfro.hpadd_number;
    }

    public void flashGold()
    {
        GoldNumber.text = "" + MainInfro.GoldNumber;
        CryNumber.text = "" + MainInfro.CryNumber;
    }

    private void EnterShengcun(GameObject obj)
    {
        // Once the mode is unlocked, entry is free apart from the heart check in LoadShengCunMode.
        if (UnlockNum >= 40 || MainInfro.is_shengcun_Unock == 1)
        {
            MainInfro.GameModel = MainValue.MODE_SHENGCUN;
            LoadShengCunMode();
        }
        else
        {
            // A locked mode costs 20 crystals once, and the unlock is saved. With fewer crystals
            // the 20-crystal product is bought, and the player has to press again to spend it.
            if (MainInfro.CryNumber >= 20)
            {

                CreatLabelAnimo("-" + 20 + "", "cry_new", 0.3f, 1f, new Vector3(Bu_cryAdd.transform.position.x, Bu_cryAdd.transform.position.y - 150, 0));
                MainInfro.CryNumber -= 20;
                PlayerPrefs.SetInt(MainValue.PRECRY, MainInfro.CryNumber);
                MainInfro.is_shengcun_Unock = 1;
                PlayerPrefs.SetInt(MainValue.SHENGCUNLOCK, 1);
                MainInfro.GameModel = MainValue.MODE_SHENGCUN;
                LoadShengCunMode();
            }
            else
            {
                SA_Singleton<UM_InAppPurchaseManager>.Instance.Purchase(PRODUCT_ID_1);
            }
        }
    }

    private void StartGame(GameObject obj)
    {
        // Same ownership rule as PressPlayInfo. An owned character goes on to the mode panel.
        if (MainInfro.whatPlayer.Equals("magic") && MainInfro.LV_MAGIC <= 0)
        {
            BuyPlayer(obj);
        }
        else if (MainInfro.whatPlayer.Equals("acher") && MainInfro.LV_ACHER <= 0)
        {
            BuyPlayer(obj);
        }
        else
        {
            LoadCustomMode();
        }
    }

    private void LoadShengCunMode()
    {
        // Entry needs at least one heart or the infinite flag. No heart is removed here.
        if (MainInfro.Heart_Number >= 1 || MainInfro.is_Heart_infinite == 1)
        {
            // Custom and Sence are set to 1 before the preload prefab is spawned.
            MainInfro.Custom = 1;
            MainInfro.Sence = 1;
            Preload = Instantiate(Preload) as GameObject;
            Preload.transform.parent = BigMap.transform;
            Preload.transform.localPosition = new Vector3(0, 0, 0);
            Preload.transform.localScale = new Vector3(1f, 1f, 1f);
            // The help object is destroyed along with this menu, because it lives outside it.
            if (helpObj != null)
            {
                Destroy(helpObj);
            }
            Destroy(gameObject);
        }
        else
        {
            // Without hearts, the heart purchase panel opens instead.
            pressHeartAdd(null);
        }
    }

    private void LoadCustomMode()
    {
        PanelState(3);
    }

    private void CancelCustom(GameObject obj)
    {
        PanelState(2);
    }

    private void EnterCustom(GameObject obj)
    {
        MainInfro.GameModel = MainValue.MODE_RENWU;
        PanelState(2);
    }

    private void InitObject()
    {
        

        // GameObject.Find returns only active objects. Each name here must match an active object
        // in the scene at Start, or the GetComponent call or a later use fails.
        GoldNumber = GameObject.Find("Gold_Number").GetComponent<UILabel>();
        CryNumber = GameObject.Find("Cry_Number").GetComponent<UILabel>();
        La_renwu = GameObject.Find("La_renwu").GetComponent<UILabel>();
        La_Shengcun_Time = GameObject.Find("La_Shengcun_Time").GetComponent<UILabel>();

        ExitGame_Ui = GameObject.Find("ExitGame_Ui");

        Bu_lvup_Info = GameObject.Find("Bu_lvup_info");
        Bu_playswich = GameObject.Find("Bu_playswich");

        Bu_goldAdd = GameObject.Find("Bu_Gold");
        Bu_cryAdd = GameObject.Find("Bu_Crly");
        Bu_shengcun = GameObject.Find("Bu_Shengcun");


        Bu_defen = GameObject.Find("Bu_Defen");
        Bu_skillban = GameObject.Find("Bu_SkillBan");
        Bu_dargon = GameObject.Find("Bu_Dragon");
        Bu_hpadd = GameObject.Find("Bu_hpadd");

        Bu_Back_Menu = GameObject.Find("Bu_Back_Menu");

        Bu_heartAdd = GameObject.Find("Bu_Heart");

        helpObj = GameObject.Find("Help");
        help = helpObj.GetComponent<HelpMainSc>();

        Bu_GameBegin = GameObject.Find("Bu_Game_Begin");
        Custom = GameObject.Find("Custommenu");

        Bu_cry_1 = GameObject.Find("Bu_cry_1");
        Bu_cry_2 = GameObject.Find("Bu_cry_2");
        Bu_cry_4 = GameObject.Find("Bu_cry_4");
        Bu_cry_6 = GameObject.Find("Bu_cry_6");
        Bu_cry_1000 = GameObject.Find("Bu_cry_1000");
        Bu_video = GameObject.Find("Bu_video");

        Bu_ExitGame = GameObject.Find("Bu_EeitGame");
        Bu_BackGame = GameObject.Find("Bu_BackGame");


        Bu_play_image = GameObject.Find("Bu_player");
        Play_Image = Bu_play_image.GetComponentInChildren<UISprite>();

        Rank_Image = GameObject.Find("Sp_Rank").GetComponent<UISprite>();


        Defen_Number = GameObject.Find("Defen_Number").GetComponent<UILabel>();
        Dargon_Number = GameObject.Find("Dargon_Number").GetComponent<UILabel>();
        Skillban_Number = GameObject.Find("Skillban_Number").GetComponent<UILabel>();
        Hpadd_Number = GameObject.Find("Hpadd_Number").GetComponent<UILabel>();

        // Prefabs loaded from Resources. pressSwich, LoadShengCunMode and CreatLabelAnimo
        // instantiate them later.
        swichUi = Resources.Load("UI/playswich") as GameObject;

        Preload = Resources.Load("UI/Preload") as GameObject;

        LableAnimo = Resources.Load("UI/AnimoLabel") as GameObject;

        BigMap = GameObject.Find("BigMap");
        MainMenu = GameObject.Find("mainMenu");
        ShopObject = GameObject.Find("ShopObject");
        Midmenu = GameObject.Find("Midmenu");
        InfoPanel = GameObject.Find("InfoPanel");
        SucessObject = GameObject.Find("SucessObject");
        Sucess_back = GameObject.Find("Sucess_Button_back");
        Sucess_lvup = GameObject.Find("Sucess_Button");
        Anchor = GameObject.Find("Anchor");

        lvup = InfoPanel.GetComponent<NewLvUpSc>();

        // Button names do not follow their handlers: Bu_playswich goes back to the shop panel,
        // Bu_cry_1 and Bu_cry_6 buy hearts, Bu_cry_2 and Bu_cry_4 start store purchases, and
        // Bu_cry_1000 converts gold to crystals.
        UIEventListener.Get(Bu_playswich).onClick = CancelCustom;
        UIEventListener.Get(Bu_GameBegin).onClick = StartGame;
        UIEventListener.Get(Bu_lvup_Info).onClick = PressPlayInfo;
        UIEventListener.Get(Bu_goldAdd).onClick = GoldAdd;
        UIEventListener.Get(Bu_cryAdd).onClick = PayCry4;
        UIEventListener.Get(Bu_shengcun).onClick = EnterShengcun;
        UIEventListener.Get(Bu_defen).onClick = itemAdd;
        UIEventListener.Get(Bu_skillban).onClick = itemAdd;
        UIEventListener.Get(Bu_dargon).onClick = itemAdd;
        UIEventListener.Get(Bu_hpadd).onClick = itemAdd;

        UIEventListener.Get(Bu_Back_Menu).onClick = BackState;
        UIEventListener.Get(Sucess_back).onClick = BackState;
        // The result panel's level-up button opens the character panel.
        UIEventListener.Get(Sucess_lvup).onClick = Press_Sucess_Back;

        UIEventListener.Get(Bu_cry_2).onClick = PayCry2;
        UIEventListener.Get(Bu_cry_1).onClick = BuyHeart1;
        UIEventListener.Get(Bu_cry_4).onClick = PayCry4;
        UIEventListener.Get(Bu_cry_6).onClick = BuyHeart2;
        UIEventListener.Get(Bu_video).onClick = ClickVideo;
        UIEventListener.Get(Bu_cry_1000).onClick = GoldToCry;
        UIEventListener.Get(Bu_heartAdd).onClick = pressHeartAdd;
        

        UIEventListener.Get(Bu_ExitGame).onClick = Press_Exit_Game;
        UIEventListener.Get(Bu_BackGame).onClick = Press_Back_Game;
    }

    private void Press_Exit_Game(GameObject obj)
    {
        Application.Quit();
    }

    private void Press_Back_Game(GameObject obj)
    {
        PanelState(0);
    }

    private void Press_Sucess_Back(GameObject Obj)
    {
        PanelState(1);
    }

    void Update()
    {
        // KeyCode.Escape also reports the Android back button, so both keys go through BackState.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            BackState(null);
        }
    }

    private void GoldToCry(GameObject obj)
    {
        // A fixed rate of 1000 gold for 5 crystals. With less gold, only a log line is written.
        if (MainInfro.GoldNumber >= 1000)
        {
            MainInfro.GoldNumber -= 1000;
            MainInfro.CryNumber += 5;
            CreatLabelAnimo("+" + 5 + "", "cry_new", 0.3f, 1f, new Vector3(Bu_cryAdd.transform.position.x, Bu_cryAdd.transform.position.y - 150, 0));
            CreatLabelAnimo("-" + 1000 + "", "金币", 0.3f, 1f, new Vector3(Bu_goldAdd.transform.position.x, Bu_goldAdd.transform.position.y - 150, 0));
            flashGold();
            PlayerPrefs.SetInt(MainValue.PREGOLD, MainInfro.GoldNumber);
            PlayerPrefs.SetInt(MainValue.PRECRY, MainInfro.CryNumber);
        }
        else
        {
            Debug.Log("not enough gold");
        }
    }

    private void ClickVideo(GameObject obj)
    {
        if (UnityEngine.Advertisements.Advertisement.IsReady())
        {
            UnityEngine.Advertisements.ShowOptions options = new UnityEngine.Advertisements.ShowOptions();
            // The callback runs when the ad closes. Only a Finished result grants GoldFree gold,
            // while a skipped or failed ad grants nothing. Only the gold label is refreshed.
            options.resultCallback = result =>
            {
                if (result == UnityEngine.Advertisements.ShowResult.Finished)
                {
                    CreatLabelAnimo("+" + MainInfro.GoldFree + "", "金币", 0.3f, 1f, new Vector3(Bu_goldAdd.transform.position.x, Bu_goldAdd.transform.position.y - 150, 0));
                    MainInfro.GoldNumber += MainInfro.GoldFree;
                    GoldNumber.text = "" + MainInfro.GoldNumber;
                    PlayerPrefs.SetInt(MainValue.PREGOLD, MainInfro.GoldNumber);
                }
            };
            // A null placement id shows the default placement.
            UnityEngine.Advertisements.Advertisement.Show(null, options);
        }
    }

    private void BuyHeart1(GameObject Obj)
    {
        if (MainInfro.CryNumber >= 10)
        {
            MainInfro.CryNumber -= 10;
            // Heart_Number is set to 5 rather than added to. A player holding 3 hearts ends with 5
            // and one holding 7 also ends with 5.
            MainInfro.Heart_Number = 5;
            CreatLabelAnimo("-" + 10 + "", "cry_new", 0.3f, 1f, new Vector3(Bu_cryAdd.transform.position.x, Bu_cryAdd.transform.position.y - 150, 0));
            PlayerPrefs.SetInt(MainValue.PRECRY, MainInfro.CryNumber);
            PlayerPrefs.SetInt(MainValue.HEART_NUMBER, MainInfro.Heart_Number);
            flashGold();
        }
        else
        {
            Debug.Log("not enough crystal");
        }
    }

    private void BuyHeart2(GameObject Obj)
    {
        // Costs 50 crystals and sets the infinite flag, which LoadShengCunMode accepts in place of
        // hearts and which stops pressHeartAdd from opening its panel.
        if (MainInfro.CryNumber >= 50)
        {
            MainInfro.CryNumber -= 50;
            MainInfro.is_Heart_infinite = 1;
            MainInfro.Heart_Number = 5;
            CreatLabelAnimo("-" + 50 + "", "cry_new", 0.3f, 1f, new Vector3(Bu_cryAdd.transform.position.x, Bu_cryAdd.transform.position.y - 150, 0));
            PlayerPrefs.SetInt(MainValue.PRECRY, MainInfro.CryNumber);
            PlayerPrefs.SetInt(MainValue.HEART_NUMBER, MainInfro.Heart_Number);
            PlayerPrefs.SetInt(MainValue.HEART_INFINITE, 1);
            flashGold();
        }
        else
        {
            Debug.Log("not enough crystal");
        }
    }

    /// <summary>
    /// Returns true only after the crystals are taken and saved. On false, a purchase has been
    /// started but not finished, so callers must not grant the item.
    /// </summary>
    public bool BuyCry(int Num)
    {
        if (MainInfro.CryNumber >= Num)
        {
            CreatLabelAnimo("-" + Num + "", "cry_new", 0.3f, 1f, new Vector3(Bu_cryAdd.transform.position.x, Bu_cryAdd.transform.position.y - 150, 0));
            MainInfro.CryNumber -= Num;
            PlayerPrefs.SetInt(MainValue.PRECRY, MainInfro.CryNumber);
            return true;
        }
        else
        {
            
            PayCry4(null);
            return false;
        }
    }

    private void pressHeartAdd(GameObject obj)
    {

        // With infinite hearts the click does nothing. Otherwise the prefab is loaded and
        // instantiated on each call, and it receives this menu's GameObject through setPanel.
        if (MainInfro.is_Heart_infinite == 0)
        {
            GameObject HeartAdd = Resources.Load("UI/heartadd") as GameObject;
           HeartAdd = Instantiate(HeartAdd) as GameObject;
            HeartAdd.transform.parent = BigMap.transform;
            HeartAdd.GetComponent<HeartAddSc>().setPanel(gameObject);
        }
    }
    private void timeAdd()
    {

        if (!MainInfro.is_ShengCun_Cry)
        {
            // Each tick removes one second before formatting. For example, 3725 seconds gives hour
            // 1, minute 2 and second 5, shown as "1:02:05"; hours are not zero-padded.
            endTime = startTime - 1;
            if (endTime >= 0)
            {
                hour = endTime / 3600;
                minute = (endTime - hour * 3600) / 60;
                second = endTime - hour * 3600 - minute * 60;
                string secondPrefix;
                if (second < 10)
                {
                    secondPrefix = ":0";
                }
                else
                {
                    secondPrefix = ":";
                }
                string minutePrefix;
                if (minute < 10)
                {
                    minutePrefix = ":0";
                }
                else
                {
                    minutePrefix = ":";
                }
                stringEndTime = hour + minutePrefix + minute + secondPrefix + second;
                La_Shengcun_Time.text = stringEndTime;
                startTime = endTime;
            }
            else
            {
                // The tick after zero stops the timer. The ready flag and text are set only when
                // the mode is unlocked, so a locked mode is left showing "0:00:00".
                if (MainInfro.is_shengcun_Unock == 1 || UnlockNum >= 40)
                {
                    MainInfro.is_ShengCun_Cry = true;
                    La_Shengcun_Time.text = "READY!";
                }
                // CancelInvoke with no name stops every Invoke on this component, not only
                // timeAdd.
                CancelInvoke();
            }
        }
    }

    private void PayCry2(GameObject obj)
    {
        // Only starts the store flow. The 20 crystals are added in OnPurchaseFlowFinishedAction
        // when the result comes back.
        SA_Singleton<UM_InAppPurchaseManager>.Instance.Purchase(PRODUCT_ID_1);
    }

    private void PayCry4(GameObject obj)
    {
        // Starts the 50-crystal product. GoldAdd, BuyCry and the crystal button all end up here
        // when crystals are short.
        SA_Singleton<UM_InAppPurchaseManager>.Instance.Purchase(PRODUCT_ID_2);
    }

    public void PayMagic()
    {
        // Buying magic costs 100 crystals. The level is saved under the literal key "magic", which
        // must match whatever reads LV_MAGIC back.
        if (MainInfro.CryNumber >= 100)
        {
          
            MainInfro.CryNumber -= 100;
            CreatLabelAnimo("-" + 100 + "", "cry_new", 0.3f, 1f, new Vector3(Bu_cryAdd.transform.position.x, Bu_cryAdd.transform.position.y - 150, 0));
            flashGold();
            PlayerPrefs.SetInt(MainValue.PRECRY, MainInfro.CryNumber);
            MainInfro.LV_MAGIC = 1;
            PlayerPrefs.SetInt("magic", 1);
            Bu_Buyplay.SetActive(false);
        }
        else
        {
            Debug.Log("not enough crystal");
        }
    }

    public void PayAcher()
    {
        // Buying acher costs 80 crystals, saved under the literal key "acher".
        if (MainInfro.CryNumber >= 80)
        {
 
            MainInfro.CryNumber -= 80;
            CreatLabelAnimo("-" + 80 + "", "cry_new", 0.3f, 1f, new Vector3(Bu_cryAdd.transform.position.x, Bu_cryAdd.transform.position.y - 150, 0));
            flashGold();
            PlayerPrefs.SetInt(MainValue.PRECRY, MainInfro.CryNumber);
            MainInfro.LV_ACHER = 1;
            PlayerPrefs.SetInt("acher", 1);
            Bu_Buyplay.SetActive(false);
        }
        else
        {
            Debug.Log("not enough crystal");
        }
    }

    public void BuyPlayer(GameObject obj)
    {
        // Only acher and magic are ever bought. Any other character does nothing.
        if (MainInfro.whatPlayer.Equals("acher"))
        {
            PayAcher();
        }
        else if (MainInfro.whatPlayer.Equals("magic"))
        {
            PayMagic();
        }
    }

    private void CreatLabelAnimo(string text, string name, float scal, float Speed, Vector3 postion)
    {
        // Every call spawns a fresh AnimoLabel under BigMap and passes the text, a name ("cry_new"
        // or "金币" in all calls here), the scale, the speed and the position to NewLabelAnimo.Init.
        GameObject obj = Instantiate(LableAnimo) as GameObject;
        obj.transform.parent = BigMap.transform;
        obj.GetComponent<NewLabelAnimo>().Init(text, name, scal, Speed, postion);
    }

    private void ReceivePay(string money)
    {
        // The codes "001" and "002" show +20 and +50 labels and redraw the counts, but do not
        // change CryNumber here. "005" saves the Shengcun unlock without redrawing anything.
        if (money.Equals("001"))
        {
            CreatLabelAnimo("+" + 20, "cry_new", 0.3f, 1f, new Vector3(Bu_cryAdd.transform.position.x, Bu_cryAdd.transform.position.y - 150, 0));
            flashGold();
        }
        else if (money.Equals("002"))
        {
            CreatLabelAnimo("+" + 50, "cry_new", 0.3f, 1f, new Vector3(Bu_cryAdd.transform.position.x, Bu_cryAdd.transform.position.y - 150, 0));
            flashGold();
        }
        else if (money.Equals("003"))
        {
            flashGold();
        }
        else if (money.Equals("005"))
        {
            MainInfro.is_shengcun_Unock = 1;
            PlayerPrefs.SetInt(MainValue.SHENGCUNLOCK, 1);
        }
        // Written as a separate if, but the codes are distinct, so at most one branch matches.
        if (money.Equals("first"))
        {
            flashGold();
        }
    }


    private void OnPurchaseFlowFinishedAction(UM_PurchaseResult result)
    {
        // Unsubscribes before handling, so each subscription credits at most one purchase.
        UM_InAppPurchaseManager.OnPurchaseFlowFinishedAction -= OnPurchaseFlowFinishedAction;
        if (result.isSuccess)
        {
            Debug.Log("Product " + result.product.id + " purchase Success");
            // A successful product that matches neither id is only logged.
            if (result.product.id.Equals(PRODUCT_ID_1))
            {
                CreatLabelAnimo("+" + 20, "cry_new", 0.3f, 1f, new Vector3(Bu_cryAdd.transform.position.x, Bu_cryAdd.transform.position.y - 150, 0));
                MainInfro.CryNumber += 20;
                PlayerPrefs.SetInt(MainValue.PRECRY, MainInfro.CryNumber);
            }
            else if (result.product.id.Equals(PRODUCT_ID_2))
            {
                CreatLabelAnimo("+" + 50, "cry_new", 0.3f, 1f, new Vector3(Bu_cryAdd.transform.position.x, Bu_cryAdd.transform.position.y - 150, 0));
                MainInfro.CryNumber += 50;
                PlayerPrefs.SetInt(MainValue.PRECRY, MainInfro.CryNumber);
            }
        }
        else
        {
            Debug.Log("Product " + result.product.id + " purchase Failed");
        }
    }

    private void OnBillingConnectFinishedAction(UM_BillingConnectionResult result)
    {
        // Removes itself after the first call, so it logs one connection result at most.
        UM_InAppPurchaseManager.OnBillingConnectFinishedAction -= OnBillingConnectFinishedAction;
        if (result.isSuccess)
        {
            Debug.Log("Connected");
        }
        else
        {
            Debug.Log("Failed to connect");
        }
    }

    /// <summary>
    /// Stays subscribed from Awake and only logs whether billing started.
    /// </summary>
    private void OnConnectFinished(UM_BillingConnectionResult result)
    {
        if (result.isSuccess)
        {
            Debug.Log("Billing init Success");
        }
        else
        {
            Debug.Log("Billing init Failed");
        }
    }
}
