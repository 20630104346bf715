using UnityEngine;
using Xunit;
using static Game;

// The five mends of the first commit's code; each test fails without its mend.
public class MendTests
{
    [Fact]
    public void A_dragon_or_darts_bought_in_play_take_the_gold_once()
    {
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
        Start(3, () => { MainInfro.is_New_Player = 6; MainInfro.Sence = 3; MainInfro.Heart_Number = 1; });
        Find("PlaySkill").name = "OldScene";
        Run("click Retrun_puse");
        Assert.Equal(0, MainInfro.Heart_Number);
        Assert.Null(Find("OldScene"));
        Assert.Equal(3, Application.loadedLevel);
    }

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

    [Fact]
    public void Heart_button_opens_the_heart_panel()
    {
        Start(0, () => MainInfro.Heart_Number = 2);
        Run("click Bu_Heart");
        Assert.NotNull(Find("heartadd(Clone)"));
        Assert.Equal(6000, Y("MainPanel"));
    }
}
