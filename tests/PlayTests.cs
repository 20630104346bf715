/*
 * Xunit tests that play the game through the static helpers imported from Game. Each test starts a
 * scene by number, can change MainInfro fields in a setup callback, sends clicks and waits through
 * Run, and then checks the static fields of MainUi, MainInfro and GameStatic, the saved prefs, the
 * scene objects and the UI labels. Play is the shared way into scene 1 with is_New_Player at 6,
 * which skips the help pages. Game state lives in static fields and prefs, so a test sets the
 * values its assertions rely on before it acts.
 */
using System;
using UnityEngine;
using Xunit;
using static Game;

public class PlayTests
{
    // A run past the tutorial.
    static void Play(Action setup = null)
    {
        // Scene 1 is the play scene. The tutorial test below starts it with help pages, and Play
        // avoids them.
        Start(1, () =>
        {
            // The value 6 matches the NEW_PLAYER pref that the tutorial test sees saved once its
            // last step is done.
            MainInfro.is_New_Player = 6;
            // The caller's setup runs after the tutorial flag is set, so it can change any field,
            // is_New_Player included.
            if (setup != null) setup();
        });
    }

    /// <summary>
    /// Reads the first UILabel under a skill button, which shows that item's stock. It throws if
    /// the button is missing.
    /// </summary>
    static string Count(string button) { return Find(button).GetComponentInChildren<UILabel>().text; }

    [Fact]
    public void Power_ups_use_the_stock_and_do_their_work()
    {
        // One of each item, so every click below spends one from stock and none goes through the
        // shop.
        Play(() => { MainInfro.dargon_number = 1; MainInfro.defen_number = 1; MainInfro.skillban_number = 1; MainInfro.hpadd_number = 1; });
        // The dragon icon is white while stock remains and turns gray once it reaches 0, as the
        // last assertion checks.
        Assert.Equal(Color.white, Sprite("Icon_Dargon").color);
        Run("click Dargon_Skill", "click Defen_Skill", "click SkillBan_Skill");
        Assert.Equal(-7, Find("Dragon(Clone)").transform.position.x);
        Assert.Equal(1, MainUi.DrangonNumber);
        Assert.Equal(1, GameStatic.R_Dragon);
        // isDefan of 3 marks the shield as on, and the SkillBan button sets DartCount to 5.
        Assert.Equal(3, MainUi.isDefan);
        Assert.Equal(5, MainUi.DartCount);
        // Hp starts one below the value that Hpadd brings it to, so the heal shows as 9 becoming
        // 10. The same click fills MP to MPMAX.
        MainUi.Hp = 9;
        Run("click Hpadd_Skill");
        Assert.Equal(10, MainUi.Hp);
        Assert.Equal(MainInfro.MPMAX, MainUi.MP);
        // Spent stock is written to prefs as well, and both the button label and the Dargon_Number
        // label drop to 0.
        Assert.Equal(0, Pref(MainValue.PREDARGON));
        Assert.Equal(0, Pref(MainValue.PREHPADD));
        Assert.Equal("0", Count("Dargon_Skill"));
        Assert.Equal("0", Text("Dargon_Number"));
        Assert.Equal(Color.gray, Sprite("Icon_Dargon").color);
    }

    [Fact]
    public void Power_ups_are_refused_while_flying_with_three_dragons_a_shield_on_or_paused()
    {
        // Two of each item, so a refused click leaves the count unchanged where an accepted one
        // would lower it.
        Play(() => { MainInfro.dargon_number = 2; MainInfro.defen_number = 2; MainInfro.hpadd_number = 1; });
        // A dragon is refused while the player flies.
        Player_Sc.Action = Player_Sc.AC_FLY;
        Run("click Dargon_Skill");
        Player_Sc.Action = 0;
        // With three dragons out, another is refused. The first Defen click spends one shield (2
        // becomes 1) and the second is refused because the shield is now on.
        MainUi.DrangonNumber = 3;
        Run("click Dargon_Skill", "click Defen_Skill", "click Defen_Skill");
        Assert.Equal(2, MainInfro.dargon_number);
        Assert.Equal(1, MainInfro.defen_number);
        // While paused, Hpadd spends nothing.
        MainUi.isPuse = true;
        Run("click Hpadd_Skill");
        Assert.Equal(1, MainInfro.hpadd_number);
    }

    [Fact]
    public void Empty_stock_buys_through_the_shop_or_asks_the_pay_bridge()
    {
        // Every stock is empty, with 2 crystals and 100 gold.
        Play(() => { MainInfro.CryNumber = 2; MainInfro.GoldNumber = 100; });
        // The shield is bought with the 2 crystals and used at once, so defen_number stays 0 and
        // CryNumber goes from 2 to 0.
        Run("click Defen_Skill");
        Assert.Equal(3, MainUi.isDefan);
        Assert.Equal(0, MainInfro.CryNumber);
        Assert.Equal(0, MainInfro.defen_number);
        // The dragon and the heal cannot be bought with what is left, so the Run log shows a Pay
        // request for each. Gold is untouched and no dragon spawns.
        Assert.Contains("Pay(12)", Run("click Dargon_Skill"));
        Assert.Contains("Pay(2)", Run("click Hpadd_Skill"));
        Assert.Equal(100, MainInfro.GoldNumber);
        Assert.Null(Find("Dragon(Clone)"));
    }

    [Fact]
    public void Tutorial_buttons_work_only_on_their_own_step_for_free()
    {
        // Without Play, the tutorial runs and shows help page 3.
        Start(1);
        Assert.NotNull(Find("Help_Page3"));
        // The dragon button is not this step's button, so the click does nothing.
        Run("click Dargon_Skill");
        Assert.Null(Find("Dragon(Clone)"));
        // The shield click works on its own step and moves on to page 4.
        Run("click Defen_Skill");
        Assert.Equal(3, MainUi.isDefan);
        Assert.NotNull(Find("Help_Page4"));
        Run("click Dargon_Skill", "click SkillBan_Skill", "click Hpadd_Skill");
        Assert.NotNull(Find("Dragon(Clone)"));
        // At the end of the tutorial, 6 is saved and the game starts. Gold and dragon stock are
        // unchanged, so the tutorial items were free.
        Assert.Equal(6, Pref(MainValue.NEW_PLAYER));
        Assert.True(MainUi.isGameStar);
        Assert.Equal(1000, MainInfro.GoldNumber);
        Assert.Equal(0, MainInfro.dargon_number);
    }

    [Fact]
    public void In_play_shop_sells_items_counts_them_on_both_panels_and_resumes()
    {
        Play();
        // The two shop buys leave the saved stock, crystals and gold at 1, 18 and 700.
        Run("click Bu_Defen", "click Bu_Dragon");
        Assert.Equal(1, Pref(MainValue.PREDEFEN));
        Assert.Equal(18, Pref(MainValue.PRECRY));
        Assert.Equal(700, Pref(MainValue.PREGOLD));
        // The dragon count shows on the Dargon_Number label and the shield count on its skill
        // button, so both panels are updated.
        Assert.Equal("1", Text("Dargon_Number"));
        Assert.Equal("1", Count("Defen_Skill"));
        MainInfro.CryNumber = 0;
        // With no crystals, another shield buy becomes a Pay request and the stock stays at 1.
        Assert.Contains("Pay(10)", Run("click Bu_Defen"));
        Assert.Equal(1, MainInfro.defen_number);
        // Leaving the shop keeps the game paused with timeScale at 0.
        Run("click Bu_Shop_Back");
        Assert.True(MainUi.isPuse);
        Assert.Equal(0, Time.timeScale);
        // The payment result is delivered by SendMessage to the shop object, after which the
        // dragon button shows 3.
        Find("ShopObject").SendMessage("ReceivePay", "012");
        Assert.Equal("3", Count("Dargon_Skill"));
    }

    [Fact]
    public void Pause_menu_switches_sound_effects_and_music()
    {
        Play();
        // Turning each option off swaps its sprite to the "_p" variant.
        Run("click Yinxiao_puse", "click Music_puse");
        Assert.False(MainInfro.isYinxiao);
        Assert.Equal("yinxiao_p", Sprite("Yinxiao_puse").spriteName);
        Assert.False(MainInfro.isMusic);
        Assert.Equal("music_p", Sprite("Music_puse").spriteName);
        // Turning music back on restores the sprite and starts the background music.
        Run("click Music_puse");
        Assert.Equal("music", Sprite("Music_puse").spriteName);
        Assert.True(Find("bgm_background").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void Retry_and_back_cost_a_heart_and_leave_the_run_and_with_none_spend_none()
    {
        // Scene 2 with Sence 2 is the stage that retry stays on.
        Start(2, () => { MainInfro.is_New_Player = 6; MainInfro.Sence = 2; });
        MainUi.intence.PuseGame();
        // Retry spends a heart, sets the heart refill time about 900 s after Now (the range allows
        // for a second of rounding), restores timeScale and stays on level 2.
        Run("click Retrun_puse");
        Assert.Equal(4, Pref(MainValue.HEART_NUMBER));
        Assert.InRange(Pref(MainValue.TIME_HEART) - Now, 899, 900);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(2, Application.loadedLevel);
        // Back spends another heart and goes to level 0.
        Run("click Back_puse");
        Assert.Equal(3, Pref(MainValue.HEART_NUMBER));
        Assert.Equal(0, Application.loadedLevel);
        Start(2, () => { MainInfro.is_New_Player = 6; MainInfro.Sence = 2; MainInfro.Heart_Number = 0; });
        // The renamed object shows whether the scene was reloaded. With no hearts, retry leaves it
        // in place, and back still goes to level 0 without spending anything.
        Find("PlaySkill").name = "OldScene";
        Run("click Retrun_puse");
        Assert.NotNull(Find("OldScene"));
        Run("click Back_puse");
        Assert.Equal(0, Pref(MainValue.HEART_NUMBER));
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void Mission_complete_unlocks_the_next_level_once()
    {
        // Level 3 is complete with only level 2 unlocked.
        Play(() => { MainInfro.Custom = 3; PlayerPrefs.SetInt(MainValue.UNLOCKNUM, 2); });
        RenWuSc.isComplet = 1;
        // The two counters are added into Mounster_Des: 2 + 3 = 5.
        GameStatic.R_Ty = 2;
        GameStatic.R_Lr = 3;
        CompletSc dialog = Find("CompletPanel").GetComponent<CompletSc>();
        dialog.init(1);
        Assert.Equal("Mission Complete!", Text("Title"));
        // On success, Conu sits at y -110 and the retry button is moved to y 30000.
        Assert.Equal(-110, Y("Conu"));
        Assert.Equal(30000, Y("retun"));
        // UNLOCKNUM rises to Custom + 1 = 4, and isGameStar turns false.
        Assert.Equal(4, Pref(MainValue.UNLOCKNUM));
        Assert.Equal(5, MainInfro.Mounster_Des);
        Assert.False(MainUi.isGameStar);
        // isGameStar is still false, so this second init leaves the success title as it was. The
        // next test sets isGameStar back to true before each init.
        dialog.init(4);
        Assert.Equal("Mission Complete!", Text("Title"));
    }

    [Fact]
    public void Mission_dialog_shows_failure_revive_and_challenge_screens()
    {
        Play(() => PlayerPrefs.SetInt(MainValue.UNLOCKNUM, 4));
        CompletSc dialog = Find("CompletPanel").GetComponent<CompletSc>();
        RenWuSc.isComplet = 1;
        dialog.init(1);
        // Completing with a higher unlock already saved does not lower it.
        Assert.Equal(4, Pref(MainValue.UNLOCKNUM));
        RenWuSc.isComplet = 0;
        MainUi.isGameStar = true;
        dialog.init(1);
        Assert.Equal("Mission Failed!", Text("Title"));
        Assert.Equal(-90, X("retun"));
        Assert.Equal(90, X("Back"));
        MainUi.isGameStar = true;
        // Mode 2 lays out the revive button and records survival mode as the old game mode.
        dialog.init(2);
        Assert.Equal(-90, X("rele"));
        Assert.Equal(MainValue.MODE_SHENGCUN, MainInfro.Old_GameMode);
        MainUi.isGameStar = true;
        // Mode 4 is the challenge screen, and it sets Rank to 4.
        dialog.init(4);
        Assert.Equal("Challenge Success!", Text("Title"));
        Assert.Equal(4, MainInfro.Rank);
    }

    [Fact]
    public void Achievement_is_granted_once_and_its_popup_hides_after_five_seconds()
    {
        Play();
        Run("wait 0.1");
        Assert.Null(Find("CJpanel"));
        // With R_Ty at 60, the "chengjiu2" achievement is saved and its gold reward lands, giving
        // 1500.
        GameStatic.R_Ty = 60;
        Run("wait 0.1");
        Assert.Equal("Achievement: Bird Predators", Text("CJ_Label"));
        Assert.Equal(1, Pref("chengjiu2"));
        Assert.Equal(1500, MainInfro.GoldNumber);
        // After 5.2 s the popup is gone and no second reward is given.
        Run("wait 5.2");
        Assert.Null(Find("CJpanel"));
        Assert.Equal(1500, MainInfro.GoldNumber);
        // With Miter at 1667, a second achievement pops up. It is still shown after 4.8 s, gone by
        // 5.2 s, and recorded in Chengjiu[0].
        MainUi.Miter = 1667;
        Run("wait 4.8");
        Assert.Equal("Achievement: Super Runners", Text("CJ_Label"));
        Run("wait 0.4");
        Assert.Null(Find("CJpanel"));
        Assert.Equal(1, MainInfro.Chengjiu[0]);
    }

    [Fact]
    public void Background_tile_jumps_two_widths_ahead_once_the_camera_passes_it()
    {
        Play();
        Transform camera = Find("Main Camera").transform;
        // At x 799 the camera has not passed the tile. At 800 the tile jumps two widths ahead,
        // from 0 to 0 + 2 × 800 = 1600, next to Tile2 at 800.
        camera.position = new Vector3(799, 0, 0);
        Run("wait 0.05");
        Assert.Equal(0, Find("Tile1").transform.position.x);
        camera.position = new Vector3(800, 0, 0);
        Run("wait 0.05");
        Assert.Equal(1600, Find("Tile1").transform.position.x);
        Assert.Equal(800, Find("Tile2").transform.position.x);
    }

    [Fact]
    public void Sound_effects_play_with_the_scene_only_when_on()
    {
        Play();
        // Effects play with the scene by default and stay silent when isYinxiao is false.
        Assert.True(Find("SoundEffects").GetComponent<AudioSource>().isPlaying);
        Play(() => MainInfro.isYinxiao = false);
        Assert.False(Find("SoundEffects").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void Demo_spins_both_ways_stops_and_reloads()
    {
        // In scene 5, 0.95 s of left spin gives 4 degrees of yaw (checked to 3 places). The same
        // time of right spin brings it back to 0, and Stop holds it there.
        Start(5);
        Run("click SpinLeft", "wait 0.95");
        Assert.Equal(4, Find("Spinner").transform.rotation.eulerAngles.y, 3);
        Run("click SpinRight", "wait 0.95", "click Stop", "wait 1");
        Assert.Equal(0, Find("Spinner").transform.rotation.eulerAngles.y, 3);
        GameObject spinner = Find("Spinner");
        // Reload replaces the spinner with a new object at 0, even mid-spin.
        Run("click SpinLeft", "click Reload");
        Assert.NotSame(spinner, Find("Spinner"));
        Assert.Equal(0, Find("Spinner").transform.rotation.eulerAngles.y);
    }

    [Fact]
    public void A_dragon_or_darts_bought_in_play_take_the_gold_once()
    {
        // With empty stock, the dragon and darts are paid in gold, which leaves 500 both in memory
        // and in prefs.
        Start(1, () => MainInfro.is_New_Player = 6);
        Run("click Dargon_Skill", "click SkillBan_Skill");
        Assert.NotNull(Find("Dragon(Clone)"));
        Assert.Equal(5, MainUi.DartCount);
        Assert.Equal(500, MainInfro.GoldNumber);
        Assert.Equal(500, Pref(MainValue.PREGOLD));
    }

    [Fact]
    public void Retry_with_the_last_heart_spends_it_and_reloads_the_stage()
    {
        // With one heart left, retry spends it and reloads level 3, so the renamed object is gone.
        Start(3, () => { MainInfro.is_New_Player = 6; MainInfro.Sence = 3; MainInfro.Heart_Number = 1; });
        Find("PlaySkill").name = "OldScene";
        Run("click Retrun_puse");
        Assert.Equal(0, MainInfro.Heart_Number);
        Assert.Null(Find("OldScene"));
        Assert.Equal(3, Application.loadedLevel);
    }
}
