/*
 * Checks the main menu level (level 0) by tapping through it with the player's own commands. Each
 * test resets the game with Start, often seeding saved values or static fields in the setup
 * action, runs clicks, escapes or waits with Run, and then reads labels, sprite colors, panel
 * positions and saved values. Panels are shown by position: an open panel sits at 0, and a hidden
 * one is moved to 3000, -3000 or 6000 on one axis. The tests share static game state and the
 * engine's object list, so each starts from a fresh Start.
 */
using System.IO;
using UnityEngine;
using Xunit;
using static Game;

public class MenuTests
{
    /// <summary>
    /// Passing a file seeds no OldDay, so the daily panel shows. The day-1 reward (500 gold, as the
    /// streak test shows) plus the 1000-gold exchange make 2500, which the second start reads back
    /// from the file, and with today's reward taken DayAdd is gone.
    /// </summary>
    [Fact]
    public void Menu_starts_with_its_counters_and_a_second_start_keeps_the_gold()
    {
        string file = Path.GetTempFileName();
        Start(0, null, file);
        string screen = Program.Screen();
        Assert.Contains("Bu_day_1 [day1, white]", screen);
        Assert.Contains("Gold_Number \"1000\"", screen);
        Assert.Contains("Cry_Number \"20\"", screen);
        Assert.Contains("Dargon_Number \"0\"", screen);
        Run("click Bu_day_1", "click Bu_Gold");
        Start(0, null, file);
        Assert.Null(Find("DayAdd"));
        Assert.Equal("2500", Text("Gold_Number"));
        File.Delete(file);
    }

    /// <summary>
    /// InfoPanel hides at x 3000 and ExitGame_Ui at -3000. Escape toggles the exit panel, so two
    /// presses leave it hidden and a third shows it again for the exit button.
    /// </summary>
    [Fact]
    public void Back_and_escape_walk_through_the_panels_to_the_exit_panel()
    {
        Start(0);
        Run("click Bu_lvup_info");
        Assert.Equal(0, X("InfoPanel"));
        Run("click Bu_Back_Menu");
        Assert.Equal(3000, X("InfoPanel"));
        Assert.Equal(20, Y("mainMenu"));
        Run("escape");
        Assert.Equal(0, X("ExitGame_Ui"));
        Run("click Bu_BackGame");
        Assert.Equal(-3000, X("ExitGame_Ui"));
        Run("escape", "escape");
        Assert.Equal(-3000, X("ExitGame_Ui"));
        Run("escape", "click Bu_EeitGame");
        Assert.True(Engine.quit);
    }

    /// <summary>
    /// The two buys together cost 300 gold and 2 crystals (1000→700, 20→18) and are saved at once.
    /// Bu_Gold turns 10 crystals into 1000 gold, and the two Bu_cry_1000 taps end at 700 gold and
    /// 13 crystals.
    /// </summary>
    [Fact]
    public void Menu_shop_sells_items_and_exchanges_gold_and_crystals()
    {
        Start(0);
        Run("click Bu_Defen", "click Bu_Dragon");
        Assert.Equal("1", Text("Defen_Number"));
        Assert.Equal("1", Text("Dargon_Number"));
        Assert.Equal("18", Text("Cry_Number"));
        Assert.Equal("700", Text("Gold_Number"));
        Assert.Equal(1, Pref(MainValue.PREDEFEN));
        Assert.Equal(1, Pref(MainValue.PREDARGON));
        Assert.Equal(700, Pref(MainValue.PREGOLD));
        Assert.NotNull(Find("AnimoLabel(Clone)"));
        // The floating AnimoLabel clone is gone a little over a second later.
        Run("wait 1.1");
        Assert.Null(Find("AnimoLabel(Clone)"));
        Run("click Bu_Gold");
        Assert.Equal(1700, Pref(MainValue.PREGOLD));
        Assert.Equal(8, Pref(MainValue.PRECRY));
        Run("click Bu_cry_1000", "click Bu_cry_1000");
        Assert.Equal("700", Text("Gold_Number"));
        Assert.Equal("13", Text("Cry_Number"));
        Assert.Equal(13, Pref(MainValue.PRECRY));
    }

    /// <summary>
    /// With 100 gold and 99 dragons, the first tap only turns 10 crystals into 1000 gold (100→1100,
    /// 20→10), and the second changes nothing. At 1 crystal, the Defen button asks billing for
    /// buycoin2 and sells nothing.
    /// </summary>
    [Fact]
    public void Menu_shop_stops_at_99_and_falls_back_when_short()
    {
        Start(0, () => { MainInfro.dargon_number = 99; MainInfro.GoldNumber = 100; });
        Run("click Bu_Dragon");
        Assert.Equal("1100", Text("Gold_Number"));
        Assert.Equal("10", Text("Cry_Number"));
        Run("click Bu_Dragon");
        Assert.Equal("99", Text("Dargon_Number"));
        Assert.Equal("1100", Text("Gold_Number"));
        MainInfro.CryNumber = 1;
        Assert.Contains("purchase buycoin2", Run("click Bu_Defen"));
        Assert.Equal("0", Text("Defen_Number"));
    }

    /// <summary>
    /// The billing plugin reports buycoin1 as failed, Bu_cry_4 and Bu_Crly ask for buycoin2, and
    /// the crystals stay at their starting 20.
    /// </summary>
    [Fact]
    public void Crystal_packs_ask_the_billing_plugin_which_answers_unpaid()
    {
        Start(0);
        Assert.Contains("Product buycoin1 purchase Failed", Run("click Bu_cry_2"));
        string output = Run("click Bu_cry_4", "click Bu_Crly");
        Assert.Contains("purchase buycoin2", output);
        Assert.Equal(20, MainInfro.CryNumber);
    }

    /// <summary>
    /// A successful buycoin2 result fed straight to the manager raises the saved crystals from 20
    /// to 70.
    /// </summary>
    [Fact]
    public void A_paid_crystal_pack_adds_its_crystals()
    {
        Start(0);
        UM_InAppPurchaseManager.Instance.FinishPurchase(new UM_PurchaseResult { isSuccess = true, product = new UM_InAppProduct { id = "buycoin2" } });
        Assert.Equal(70, Pref(MainValue.PRECRY));
    }

    /// <summary>
    /// After the ad, 100 gold is added and saved (1000→1100).
    /// </summary>
    [Fact]
    public void Video_gives_gold_after_the_ad()
    {
        Start(0);
        Run("click Bu_video");
        Assert.Equal("1100", Text("Gold_Number"));
        Assert.Equal(1100, Pref(MainValue.PREGOLD));
    }

    /// <summary>
    /// The first tap buys the locked hero for all 100 crystals and removes Bu_Buyplay. Only the
    /// second tap opens InfoPanel.
    /// </summary>
    [Fact]
    public void Locked_hero_is_bought_with_crystals_then_the_hero_panel_opens()
    {
        Start(0, () => { MainInfro.whatPlayer = "magic"; MainInfro.CryNumber = 100; });
        Assert.Equal("magic", Sprite("Bu_player").spriteName);
        Run("click Bu_lvup_info");
        Assert.Equal(1, Pref("magic"));
        Assert.Equal("0", Text("Cry_Number"));
        Assert.Null(Find("Bu_Buyplay"));
        Run("click Bu_lvup_info");
        Assert.Equal(0, X("InfoPanel"));
        Assert.Equal("magic", Text("Info_Name"));
    }

    /// <summary>
    /// At 79 crystals the hero stays locked, and neither level select nor the hero panel leaves its
    /// hidden 3000 position.
    /// </summary>
    [Fact]
    public void Locked_hero_short_of_crystals_changes_nothing()
    {
        Start(0, () => { MainInfro.whatPlayer = "acher"; MainInfro.CryNumber = 79; });
        Run("click Bu_Game_Begin", "click Bu_lvup_info");
        Assert.Equal(0, MainInfro.LV_ACHER);
        Assert.Equal(79, MainInfro.CryNumber);
        Assert.NotNull(Find("Bu_Buyplay"));
        Assert.Equal(3000, X("InfoPanel"));
        Assert.Equal(3000, Y("Custommenu"));
    }

    /// <summary>
    /// An unlock count of 40 enters survival without paying. The loading prefab goes under BigMap,
    /// and MainPanel is removed.
    /// </summary>
    [Fact]
    public void Survival_enters_when_unlocked_and_starts_the_loading_screen()
    {
        Start(0, () => PlayerPrefs.SetInt(MainValue.UNLOCKNUM, 40));
        Run("click Bu_Shengcun");
        Assert.Equal(MainValue.MODE_SHENGCUN, MainInfro.GameModel);
        Assert.Equal("BigMap", Find("Preload(Clone)").transform.parent.name);
        Assert.Null(Find("MainPanel"));
    }

    /// <summary>
    /// 19 crystals only start the buycoin1 purchase and keep the menu. 20 crystals are all spent to
    /// unlock survival, saved as 1, and loading starts.
    /// </summary>
    [Fact]
    public void Survival_is_bought_for_20_crystals_else_billing_is_asked()
    {
        Start(0, () => MainInfro.CryNumber = 19);
        Assert.Contains("purchase buycoin1", Run("click Bu_Shengcun"));
        Assert.NotNull(Find("MainPanel"));
        MainInfro.CryNumber = 20;
        Run("click Bu_Shengcun");
        Assert.Equal(1, Pref(MainValue.SHENGCUNLOCK));
        Assert.Equal(0, Pref(MainValue.PRECRY));
        Assert.NotNull(Find("Preload(Clone)"));
    }

    /// <summary>
    /// The pattern accepts one or two seconds left, since a second may pass before the label is
    /// first drawn.
    /// </summary>
    [Fact]
    public void Survival_timer_counts_down_to_ready()
    {
        Start(0, () => { MainInfro.is_shengcun_Unock = 1; MainInfro.Shengcun_SaveTime = Now + 3; });
        Assert.Matches("^0:00:0[12]$", Text("La_Shengcun_Time"));
        Run("wait 4");
        Assert.Equal("READY!", Text("La_Shengcun_Time"));
    }

    /// <summary>
    /// Two unlocked levels and 2 saved stars for level 1 show cub0 with two white stars of three,
    /// cub1 open and cub2 locked. On page two, cub0 starts nothing, while cub1 on page one starts
    /// level 2 of stage 1 in MODE_RENWU.
    /// </summary>
    [Fact]
    public void Level_select_pages_stages_and_starts_an_unlocked_level()
    {
        Start(0, () => { PlayerPrefs.SetInt(MainValue.UNLOCKNUM, 2); PlayerPrefs.SetInt(MainValue.CUSTOMSOUR + 1, 2); });
        Run("click Bu_Game_Begin");
        Assert.Equal(0, Y("Custommenu"));
        Assert.Equal("Stage I: Boreal Forest", Text("CusTitle"));
        CusomBu first = Find("cub0").GetComponent<CusomBu>();
        Assert.Equal(new[] { Color.white, Color.white, Color.black }, System.Array.ConvertAll(first.Stars, s => s.color));
        Assert.False(Find("cub1").GetComponent<CusomBu>().Lock.activeSelf);
        Assert.True(Find("cub2").GetComponent<CusomBu>().Lock.activeSelf);
        Run("click Cright", "click cub0");
        Assert.Equal("Stage II: Sunset Hills", Text("CusTitle"));
        Assert.Null(Find("Preload(Clone)"));
        Run("click Cleft", "click cub1");
        Assert.Equal(2, MainInfro.Custom);
        Assert.Equal(1, MainInfro.Sence);
        Assert.Equal(MainValue.MODE_RENWU, MainInfro.GameModel);
        Assert.NotNull(Find("Preload(Clone)"));
        Assert.Null(Find("Custommenu"));
    }

    /// <summary>
    /// With no hearts, a level tap opens the heart panel and moves the level menu to y 6000.
    /// </summary>
    [Fact]
    public void Level_without_a_heart_opens_the_heart_panel()
    {
        Start(0, () => MainInfro.Heart_Number = 0);
        Run("click Bu_Game_Begin", "click cub0");
        Assert.NotNull(Find("heartadd(Clone)"));
        Assert.Equal(6000, Y("Custommenu"));
    }

    /// <summary>
    /// Three starts: after a win at level 9 the button starts level 10, after a failure it repeats
    /// level 12 of stage 2, and after survival it returns to MODE_SHENGCUN.
    /// </summary>
    [Fact]
    public void Next_button_goes_on_after_a_win_repeats_a_failure_and_returns_to_survival()
    {
        Start(0, () => MainInfro.Custom = 9);
        Run("click Next_Button");
        Assert.Equal(10, MainInfro.Custom);
        Assert.Equal(1, MainInfro.Sence);
        Assert.NotNull(Find("Preload(Clone)"));
        Start(0, () => { MainInfro.Custom = 12; MainInfro.Sence = 2; MainInfro.isFailed = true; });
        Run("click Next_Button");
        Assert.Equal(12, MainInfro.Custom);
        Assert.Equal(2, MainInfro.Sence);
        Start(0, () => MainInfro.Old_GameMode = MainValue.MODE_SHENGCUN);
        Run("click Next_Button");
        Assert.Equal(MainValue.MODE_SHENGCUN, MainInfro.GameModel);
    }

    /// <summary>
    /// With no hearts, survival opens the heart panel. HeartAdd_10 trades 10 crystals for 5 hearts
    /// (20→10) and closes it, and HeartAdd_50 trades 50 crystals for unlimited hearts.
    /// </summary>
    [Fact]
    public void Heart_panel_sells_hearts_and_closes()
    {
        Start(0, () => { MainInfro.Heart_Number = 0; MainInfro.is_shengcun_Unock = 1; });
        Run("click Bu_Shengcun");
        Assert.Equal(6000, Y("MainPanel"));
        Run("click HeartAdd_10");
        Assert.Equal(5, Pref(MainValue.HEART_NUMBER));
        Assert.Equal("10", Text("Cry_Number"));
        Assert.Null(Find("heartadd(Clone)"));
        Assert.Equal(0, Y("MainPanel"));
        MainInfro.CryNumber = 50;
        Run("click Bu_Heart", "click HeartAdd_50");
        Assert.Equal(1, Pref(MainValue.HEART_INFINITE));
        Assert.Equal(0, Pref(MainValue.PRECRY));
    }

    /// <summary>
    /// At 5 crystals, the two heart buys go to the pay bridge as Pay(1) and Pay(6) and add no
    /// hearts. Escape closes the panel and returns MainPanel to y 0.
    /// </summary>
    [Fact]
    public void Heart_panel_short_of_crystals_asks_the_pay_bridge_and_escape_closes_it()
    {
        Start(0, () => { MainInfro.Heart_Number = 0; MainInfro.is_shengcun_Unock = 1; MainInfro.CryNumber = 5; });
        Run("click Bu_Shengcun");
        string output = Run("click HeartAdd_10", "click HeartAdd_50");
        Assert.Contains("Pay(1)", output);
        Assert.Contains("Pay(6)", output);
        Assert.Equal(0, MainInfro.Heart_Number);
        Run("escape");
        Assert.Null(Find("heartadd(Clone)"));
        Assert.Equal(0, Y("MainPanel"));
    }

    /// <summary>
    /// Yesterday as the last day with a streak of 2 makes day 3 the white, tappable day, while day
    /// 2 is gray, marked and refuses taps. Day 3 adds 2 Defen and moves the counters to 3 and
    /// today.
    /// </summary>
    [Fact]
    public void Daily_reward_gives_the_streak_days_reward_once()
    {
        Start(0, () => { PlayerPrefs.SetInt("OldDay", Today - 1); PlayerPrefs.SetInt("LoadDay", 2); });
        Assert.Equal(Color.white, Sprite("Bu_day_3").color);
        Assert.Equal(Color.gray, Sprite("Bu_day_2").color);
        Assert.NotNull(Find("yi_day2"));
        Assert.Contains("takes no taps", Run("click Bu_day_2"));
        Run("click Bu_day_3");
        Assert.Equal(2, Pref(MainValue.PREDEFEN));
        Assert.Equal(3, Pref("LoadDay"));
        Assert.Equal(Today, Pref("OldDay"));
        Assert.Null(Find("DayAdd"));
        Assert.Equal(20, Y("mainMenu"));
    }

    /// <summary>
    /// A two-day gap restarts the streak at day 1 (500 gold, 1000→1500), and so does the day after
    /// day 7.
    /// </summary>
    [Fact]
    public void Daily_streak_restarts_after_a_missed_day_or_after_day_7()
    {
        Start(0, () => { PlayerPrefs.SetInt("OldDay", Today - 2); PlayerPrefs.SetInt("LoadDay", 5); });
        Run("click Bu_day_1");
        Assert.Equal(1500, Pref(MainValue.PREGOLD));
        Assert.Equal(1, Pref("LoadDay"));
        Start(0, () => { PlayerPrefs.SetInt("OldDay", Today - 1); PlayerPrefs.SetInt("LoadDay", 7); });
        Assert.Equal(Color.white, Sprite("Bu_day_1").color);
        Run("click Bu_day_1");
        Assert.Equal(1, Pref("LoadDay"));
    }

    /// <summary>
    /// A survival score of 120 over an old 90 shows the new-record image, and Old_Rank 3 shows rank
    /// sprite "a". Back clears the score and opens level select.
    /// </summary>
    [Fact]
    public void Results_show_the_survival_score_and_rank_and_back_clears_them()
    {
        Start(0, () =>
        {
            MainInfro.is_GameOver = true;
            MainInfro.Old_GameMode = MainValue.MODE_SHENGCUN;
            MainInfro.ShengCun_Scour = 120;
            MainInfro.ShengCun_OldScour = 90;
            MainInfro.Old_Rank = 3;
        });
        Assert.Equal(-200, X("SucessObject"));
        Assert.Equal("120", Text("Sucess_La_NewScour"));
        Assert.Equal("90", Text("Sucess_La_OldScour"));
        Assert.NotNull(Find("Sucess_NewImage"));
        Assert.Equal("a", Sprite("Sucess_Rank").spriteName);
        Run("click Sucess_Button_back");
        Assert.Equal(0, MainInfro.ShengCun_Scour);
        Assert.Equal(0, Y("Custommenu"));
    }

    /// <summary>
    /// 2 saved stars for level 4 show two white stars and a black third. A failure shows the fail
    /// label and Try Again in place of Next Level.
    /// </summary>
    [Fact]
    public void Results_show_the_level_stars_or_the_failure()
    {
        Start(0, () => { MainInfro.is_GameOver = true; MainInfro.Custom = 4; PlayerPrefs.SetInt(MainValue.CUSTOMSOUR + 4, 2); });
        Assert.Equal(Color.white, Sprite("Sucess_Renwu_s2").color);
        Assert.Equal(Color.black, Sprite("Sucess_Renwu_s3").color);
        Assert.Null(Find("Sucess_La_faild"));
        Assert.Equal("Next Level", Text("Next_Label"));
        Start(0, () => { MainInfro.is_GameOver = true; MainInfro.isFailed = true; });
        Assert.NotNull(Find("Sucess_La_faild"));
        Assert.Equal("Try Again", Text("Next_Label"));
    }

    /// <summary>
    /// 3 hearts with the next due in 180 seconds light three slots and read 02:58 or 02:59. After
    /// 180 seconds the fourth heart is saved and lit.
    /// </summary>
    [Fact]
    public void Heart_bar_counts_down_and_adds_a_heart()
    {
        Start(0, () => { MainInfro.Heart_Number = 3; MainInfro.Heart_SaveTime = Now + 180; });
        Assert.Equal(Color.white, Sprite("Top_Heart3").color);
        Assert.Equal(Color.black, Sprite("Top_Heart4").color);
        Assert.Matches("^02:5[89]$", Text("Heart_Number"));
        Run("wait 180");
        Assert.Equal(4, Pref(MainValue.HEART_NUMBER));
        Assert.Equal(Color.white, Sprite("Top_Heart4").color);
    }

    /// <summary>
    /// With the next heart due 400 seconds ago at 180 seconds each, hearts fall due 400, 220 and 40
    /// seconds ago, so 1 becomes 4, and the next is 140 seconds away (139 if a second passes).
    /// </summary>
    [Fact]
    public void Heart_bar_shows_max_extra_unlimited_and_hearts_earned_away()
    {
        Start(0);
        Assert.Equal("max", Text("Heart_Number"));
        Start(0, () => MainInfro.Heart_Number = 7);
        Assert.Equal("+2", Text("Heart_Number"));
        Start(0, () => MainInfro.is_Heart_infinite = 1);
        Assert.Equal("Unlimited", Text("Heart_Number"));
        Start(0, () => { MainInfro.Heart_Number = 1; MainInfro.Heart_SaveTime = Now - 400; });
        Assert.Equal(4, MainInfro.Heart_Number);
        Assert.InRange(Pref(MainValue.TIME_HEART) - Now, 139, 140);
        Assert.Equal(4, Pref(MainValue.HEART_NUMBER));
    }

    /// <summary>
    /// With Chengjiu[2] earned, Achievement_3 shows icon_achievement_04 while Achievement_2 keeps
    /// icon_achievement_01. Back removes the panel and clears isPanelSee.
    /// </summary>
    [Fact]
    public void Achievements_list_marks_earned_ones_and_closes()
    {
        Start(0, () => { MainInfro.Chengjiu[2] = 1; MainButton.isPanelSee = true; });
        Assert.Equal("icon_achievement_04", Sprite("Achievement_3").spriteName);
        Assert.Equal("icon_achievement_01", Sprite("Achievement_2").spriteName);
        Run("click Bu_Achievements_Back");
        Assert.Null(Find("Achievements"));
        Assert.False(MainButton.isPanelSee);
    }

    /// <summary>
    /// Login saves the gold set after the start, then loads level 2 from Sence, whose scene has
    /// PlaySkill and plays the background music.
    /// </summary>
    [Fact]
    public void Login_saves_loads_the_stage_and_plays_the_music()
    {
        Start(0, () => MainInfro.Sence = 2);
        MainInfro.GoldNumber = 1234;
        Run("click Login");
        Assert.Equal(1234, Pref(MainValue.PREGOLD));
        Assert.Equal(2, Application.loadedLevel);
        Assert.NotNull(Find("PlaySkill"));
        Assert.True(Find("bgm_background").GetComponent<AudioSource>().isPlaying);
    }

    /// <summary>
    /// Tutorial page 1 shows with the daily panel, page 2 after the day tap, and the whole Help
    /// goes once survival is tapped.
    /// </summary>
    [Fact]
    public void Menu_tutorial_pages_follow_the_panels()
    {
        Start(0, () => PlayerPrefs.SetInt("OldDay", Today - 1));
        Assert.NotNull(Find("Help_Page1"));
        Run("click Bu_day_2");
        Assert.Null(Find("Help_Page1"));
        Assert.NotNull(Find("Help_Page2"));
        Run("click Bu_Shengcun");
        Assert.Null(Find("Help"));
    }

    /// <summary>
    /// Bu_cry_1 brings 2 hearts to 5 for 10 crystals (60→50), and Bu_cry_6 gives unlimited hearts
    /// for 50. With crystals at 0, a further Bu_cry_1 leaves the hearts at 2.
    /// </summary>
    [Fact]
    public void Menu_heart_buttons_buy_what_the_heart_panel_buys()
    {
        Start(0, () => { MainInfro.Heart_Number = 2; MainInfro.CryNumber = 60; });
        Run("click Bu_cry_1");
        Assert.Equal(5, Pref(MainValue.HEART_NUMBER));
        Assert.Equal("50", Text("Cry_Number"));
        Run("click Bu_cry_6");
        Assert.Equal(1, Pref(MainValue.HEART_INFINITE));
        Assert.Equal(0, Pref(MainValue.PRECRY));
        Assert.NotNull(Find("AnimoLabel(Clone)"));
        MainInfro.Heart_Number = 2;
        Run("click Bu_cry_1");
        Assert.Equal(2, MainInfro.Heart_Number);
    }

    /// <summary>
    /// Bu_Heart opens the heart panel directly and moves MainPanel to y 6000.
    /// </summary>
    [Fact]
    public void Heart_button_opens_the_heart_panel()
    {
        Start(0, () => MainInfro.Heart_Number = 2);
        Run("click Bu_Heart");
        Assert.NotNull(Find("heartadd(Clone)"));
        Assert.Equal(6000, Y("MainPanel"));
    }
}
