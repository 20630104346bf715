/*
 * Drives the four in-game item buttons: dragon, defense, skill ban and HP add. A click runs a
 * scripted tutorial step while MainInfro.is_New_Player is below 6. Otherwise it spends one stored
 * item, writes the new count to PlayerPrefs and redraws the counts and icons along with the shop's
 * gold and item displays. When the count allows buying, the handler buys through GameItemBuy and
 * calls itself again to spend the new item. All game state lives in static MainInfro and MainUi
 * fields, and InitObject must fill the widget fields before InitState reads them.
 */
using UnityEngine;

public class NewskillButton : MonoBehaviour {

    private GameObject Bu_dargon;
    private GameObject Bu_defen;
    private GameObject Bu_hpadd;
    private GameObject Bu_skillban;

    /// <summary>
    /// Count labels are the UILabel children of the button objects found in InitObject.
    /// </summary>
    private UILabel number_dargon;
    private UILabel number_defen;
    private UILabel number_hpadd;
    private UILabel number_skillban;

    private UISprite Sp_dargon;
    private UISprite Sp_defen;
    private UISprite Sp_hpadd;
    private UISprite Sp_skillban;

    private MainUi mainui;
    private UILabel La_number;
    private Act_Sc act;
    /// <summary>
    /// Dragon is the prefab loaded from Resources; play is the "Acttek" object, whose position
    /// anchors each spawned dragon.
    /// </summary>
    private GameObject Dragon;
    private GameObject play;
    private GameItemBuy shop;
    // Use this for initialization
	void Start () {
        // InitObject has to run first, because InitState writes into the labels and sprites it
        // finds.
        InitObject();
        InitState();
        Debug.Log("helpDefen!" + MainInfro.is_New_Player);
	}

    /// <summary>
    /// Called again after every spend or purchase, so the labels and icon tints always match the
    /// stored counts.
    /// </summary>
    public void InitState()
    {
        number_dargon.text = "" + MainInfro.dargon_number;
        number_defen.text = "" + MainInfro.defen_number;
        number_skillban.text = "" + MainInfro.skillban_number;
        number_hpadd.text = "" + MainInfro.hpadd_number;
        flashIcon();
    }

    /// <summary>
    /// White marks an item as usable and gray as not. The dragon also needs MainUi.DrangonNumber
    /// below 3, and defense needs MainUi.isDefan at 0 or below. For example, 2 dragons in stock
    /// with DrangonNumber at 3 still draws gray.
    /// </summary>
    private void flashIcon()
    {
        if (MainInfro.dargon_number > 0 && MainUi.DrangonNumber < 3)
        {
            Sp_dargon.color = Color.white;
        }
        else
        {
            Sp_dargon.color = Color.gray;
            
        }
        if (MainInfro.defen_number > 0 && MainUi.isDefan <= 0)
        {
            Sp_defen.color = Color.white;
        }
        else
        {
            Sp_defen.color = Color.gray;
        }
        if (MainInfro.skillban_number > 0)
        {
            Sp_skillban.color = Color.white;
        }
        else
        {
            Sp_skillban.color = Color.gray;
        }
        if (MainInfro.hpadd_number > 0)
        {
            Sp_hpadd.color = Color.white;
        }
        else
        {
            Sp_hpadd.color = Color.gray;
        }
    }

    private void pressDargon(GameObject obj)
    {
        // During the tutorial, only step 3 reacts to this button. It spawns a dragon without
        // consuming stock and advances the help to step 4.
        if (MainInfro.is_New_Player < 6)
        {
            if (MainInfro.is_New_Player == 3)
            {
                // The spawn point is 7 units left of play on x at play's y, keeping the prefab's
                // own z and rotation.
                Instantiate(Dragon, new Vector3(play.transform.position.x-7, play.transform.position.y, Dragon.transform.position.z), Dragon.transform.rotation);
                act.SetAction();
                SendMesageForHelp(4);
            }
        }
        else
        {
            if (MainUi.Hp > 0 && !MainUi.isPuse)
            {
                // Spending needs at least one dragon in stock, the player not in the AC_FLY
                // action, and fewer than 3 dragons counted.
                if (MainInfro.dargon_number >= 1 && Player_Sc.Action != Player_Sc.AC_FLY && MainUi.DrangonNumber < 3)
                {
                    Instantiate(Dragon, new Vector3(play.transform.position.x - 7, play.transform.position.y, Dragon.transform.position.z), Dragon.transform.rotation);
                    MainUi.DrangonNumber++;
                    GameStatic.R_Dragon++;
                    act.SetAction();
                    MainInfro.dargon_number--;
                    PlayerPrefs.SetInt(MainValue.PREDARGON, MainInfro.dargon_number);
                    InitState();
                    shop.flashGold();
                    shop.flashItem();

                    if (MainInfro.dargon_number <= 0)
                    {
                        Sp_dargon.color = Color.gray;
                    }

                }
                else
                {
                    // The buy path opens only when stock is 0. With stock left but the player
                    // flying or at the dragon cap, the click does nothing.
                    if (MainInfro.dargon_number <= 0)
                    {
                        if (shop.BuyDragon(MainInfro.dargon_pay))
                        {
                            MainInfro.dargon_number++;
                            PlayerPrefs.SetInt(MainValue.PREDARGON, MainInfro.dargon_number);
                            PlayerPrefs.SetInt(MainValue.PREGOLD, MainInfro.GoldNumber);
                            // The recursive call spends the dragon just bought. For example, stock
                            // 0 becomes 1 after the purchase, the inner call spawns and stock
                            // returns to 0. Because stock is now 1, the inner call never reaches
                            // the buy branch again, so the recursion is one level deep.
                            pressDargon(obj);
                            InitState();
                        }
                    }
                }
            }
        }
    }

    private void pressDefen(GameObject obj)
    {
        if (MainInfro.is_New_Player < 6)
        {
            // Tutorial step 2 sets a defense value of 3 without using stock and advances the help
            // to step 3.
            if (MainInfro.is_New_Player == 2)
            {
                MainUi.isDefan = 3;
                act.SetAction();
                SendMesageForHelp(3);
            }
        }
        else
        {
            if (MainUi.Hp > 0 && !MainUi.isPuse)
            {
                // Spending requires isDefan to be exactly 0, while flashIcon shows the icon white
                // for any value at or below 0.
                if (MainUi.isDefan == 0 && MainInfro.defen_number >= 1)
                {
                    MainUi.isDefan = 3;
                    act.SetAction();
                    MainInfro.defen_number--;
                    PlayerPrefs.SetInt(MainValue.PREDEFEN, MainInfro.defen_number);
                    InitState();
                    shop.flashGold();
                    shop.flashItem();
                    if (MainInfro.defen_number <= 0)
                    {
                        Sp_defen.color = Color.gray;
                    }
                }
                else
                {
                    if (MainInfro.defen_number < 1)
                    {
                        // The shop takes the price, as for the dragon and skill. A failed
                        // purchase opens the gold top-up.
                        if (shop.BuyCry(MainInfro.defen_pay))
                        {
                            MainInfro.defen_number++;
                            // The recursive call has already spent the bought item and saved the
                            // decremented count by the time the next lines run.
                            pressDefen(obj);
                            InitState();
                            PlayerPrefs.SetInt(MainValue.PREDEFEN, MainInfro.defen_number);
                        }
                        else
                        {
                            shop.GoldAdd(obj);
                        }
                    }
                }
            }
        }
    }

    private void pressSkill(GameObject obj)
    {
        if (MainInfro.is_New_Player < 6)
        {
            // Tutorial step 4 adds 5 to MainUi.DartCount and advances the help to step 5.
            if (MainInfro.is_New_Player == 4)
            {
                MainUi.DartCount += 5;
                act.SetAction();
                SendMesageForHelp(5);
            }
        }
        else
        {
            if (MainUi.Hp > 0 && !MainUi.isPuse)
            {
                if (MainInfro.skillban_number >= 1)
                {
                    MainUi.DartCount += 5;
                    act.SetAction();
                    MainInfro.skillban_number--;
                    PlayerPrefs.SetInt(MainValue.PRESKILLBAN, MainInfro.skillban_number);
                    InitState();
                    shop.flashGold();
                    shop.flashItem();

                    if (MainInfro.skillban_number <= 0)
                    {
                        Sp_skillban.color = Color.gray;
                    }
                }
                else
                {

                    // This branch is reached only when stock is below 1. A successful purchase
                    // saves both the new count and the gold before the recursive call spends the
                    // item.
                    if (shop.BuySkill(MainInfro.skillban_pay))
                    {
                        //购买后

                        MainInfro.skillban_number++;
                        PlayerPrefs.SetInt(MainValue.PRESKILLBAN, MainInfro.skillban_number);
                        PlayerPrefs.SetInt(MainValue.PREGOLD, MainInfro.GoldNumber);
                        pressSkill(obj);
                        InitState();
                    }
                    else
                    {
                        shop.GoldAdd(obj);
                    }
                }
            }
        }
    }

    private void pressHpadd(GameObject obj)
    {
        if (MainInfro.is_New_Player < 6)
        {
            // Tutorial step 5 applies the same heal as a normal use and advances the help to step
            // 6.
            if (MainInfro.is_New_Player == 5)
            {
                MainUi.Hp += 2;
                if (MainUi.Hp > MainInfro.HPMAX)
                {
                    MainUi.Hp = (int)MainInfro.HPMAX;
                }
                if(MainUi.MP<MainInfro.MPMAX)
                {
                    MainUi.addMp(MainInfro.MPMAX);
                }
                act.SetAction();
                SendMesageForHelp(6);
            }
        }
        else
        {
            if (MainUi.Hp > 0 && !MainUi.isPuse)
            {
                if (MainInfro.hpadd_number >= 1)
                {
                    // Heals 2 HP clamped to HPMAX; for example, Hp 9 with HPMAX 10 becomes 11 and
                    // then 10. MP is refilled through addMp only when it is below MPMAX.
                    MainUi.Hp += 2;
                    if (MainUi.Hp > MainInfro.HPMAX)
                    {
                        MainUi.Hp = (int)MainInfro.HPMAX;
                    }
                    if (MainUi.MP < MainInfro.MPMAX)
                    {
                        MainUi.addMp(MainInfro.MPMAX);
                    }
                    act.SetAction();
                    MainInfro.hpadd_number--;
                    PlayerPrefs.SetInt(MainValue.PREHPADD, MainInfro.hpadd_number);
                    InitState();
                    shop.flashGold();
                    shop.flashItem();

                    if (MainInfro.hpadd_number <= 0)
                    {
                        Sp_hpadd.color = Color.gray;
                    }

                }
                else
                {
                    // A failed purchase leaves every count unchanged. A successful one is spent at
                    // once by the recursive call.
                    if (shop.BuyCry(MainInfro.hpadd_pay))
                    {
                        //购买后
                        MainInfro.hpadd_number++;
                        pressHpadd(obj);
                        InitState();
                    }
                    
                }
            }
        }
    }

    /// <summary>
    /// SendMessage calls the "SetStep" method by name on the components of the Help object, passing
    /// the next tutorial step.
    /// </summary>
    private void SendMesageForHelp(int step)
    {
        MainUi.intence.Help.SendMessage("SetStep", step);
    }


    private void InitObject()
    {
        play = GameObject.Find("Acttek");
        act = play.GetComponent<Act_Sc>();
        mainui = Camera.main.GetComponent<MainUi>();
        La_number = GetComponentInChildren<UILabel>();
        Bu_dargon = GameObject.Find("Dargon_Skill");
        Bu_defen = GameObject.Find("Defen_Skill");
        Bu_hpadd = GameObject.Find("Hpadd_Skill");
        Bu_skillban = GameObject.Find("SkillBan_Skill");
        // Resources.Load finds the prefab only if an asset named "Dragon" is under a Resources
        // folder.
        Dragon = Resources.Load("Dragon") as GameObject;

        number_dargon = Bu_dargon.GetComponentInChildren<UILabel>();
        number_defen = Bu_defen.GetComponentInChildren<UILabel>();
        number_skillban = Bu_skillban.GetComponentInChildren<UILabel>();
        number_hpadd = Bu_hpadd.GetComponentInChildren<UILabel>();

        Sp_dargon = GameObject.Find("Icon_Dargon").GetComponent<UISprite>();
        Sp_defen = GameObject.Find("Icon_Defen").GetComponent<UISprite>();
        Sp_skillban = GameObject.Find("Icon_Skillban").GetComponent<UISprite>();
        Sp_hpadd = GameObject.Find("Icon_Hpadd").GetComponent<UISprite>();
        shop = GameObject.Find("ShopObject").GetComponent<GameItemBuy>();
        // Click handlers are attached last, after every field they use has been assigned.
        UIEventListener.Get(Bu_defen).onClick = pressDefen;
        UIEventListener.Get(Bu_dargon).onClick = pressDargon;
        UIEventListener.Get(Bu_skillban).onClick = pressSkill;
        UIEventListener.Get(Bu_hpadd).onClick = pressHpadd;

    }
	// Update is called once per frame
	void Update () {
	
	}

}
