// The scenes and prefabs, built in code as the editor would have saved them: level 0 the menu,
// levels 1 to 4 the play scene, level 5 the 2D Toolkit demo. Each holds the objects that its scripts
// look up by name, with the components they read and the fields the editor would set.
using UnityEngine;

public static class Scenes
{
    public static void Setup()
    {
        // Level 0 builds the menu, 1 to 4 and any negative level build the play scene, and above 4
        // builds the demo.
        Engine.BuildScene = level =>
        {
            if (level == 0) Menu();
            else if (level <= 4) Play();
            else Demo();
        };
        // Building inside Build keeps any prefab script from waking while the prefabs are still
        // being made.
        Engine.Build(Prefabs);
    }

    static GameObject Obj(string name, GameObject parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    static UILabel Label(string name, GameObject parent)
    {
        return Obj(name, parent).AddComponent<UILabel>();
    }

    static UISprite Sprite(string name, GameObject parent, string sprite)
    {
        UISprite widget = Obj(name, parent).AddComponent<UISprite>();
        widget.spriteName = sprite;
        return widget;
    }

    static GameObject Button(string name, GameObject parent)
    {
        GameObject go = Obj(name, parent);
        // The Collider marks a tap target; Program refuses a tap only when it is disabled.
        go.AddComponent<Collider>();
        return go;
    }

    static void Labels(GameObject parent, params string[] names)
    {
        foreach (string name in names) Label(name, parent);
    }

    static void Buttons(GameObject parent, params string[] names)
    {
        foreach (string name in names) Button(name, parent);
    }

    // Sets a field that the editor would set, by its name.
    static void Set(object script, string field, object value)
    {
        // GetField sees public fields only; any other name gives null, and SetValue then throws.
        script.GetType().GetField(field).SetValue(script, value);
    }

    static GameObject HelpPages()
    {
        GameObject help = Obj("Help", null);
        HelpMainSc script = help.AddComponent<HelpMainSc>();
        // Pages 1 to 6 fill Help_Num1 to Help_Num6, and all of them start hidden.
        for (int i = 1; i <= 6; i++)
        {
            GameObject page = Sprite("Help_Page" + i, help, "help" + i).gameObject;
            page.SetActive(false);
            Set(script, "Help_Num" + i, page);
        }
        return help;
    }

    static void Prefabs()
    {
        GameObject heart = Obj("heartadd", null);
        Buttons(heart, "HeartAdd_10", "HeartAdd_50", "HeartAdd_Back");
        heart.AddComponent<HeartAddSc>();
        Resources.Add("UI/heartadd", heart);

        GameObject level = Button("CustomBut", null);
        CusomBu script = level.AddComponent<CusomBu>();
        script.Number = Label("Number", level);
        // Three stars, which CusomBu.SetInfo lights in order.
        script.Stars = new[] { Sprite("Star1", level, "star"), Sprite("Star2", level, "star"), Sprite("Star3", level, "star") };
        script.Lock = Sprite("Lock", level, "lock").gameObject;
        Resources.Add("CustomBut", level);

        GameObject animo = Obj("AnimoLabel", null);
        Label("Text", animo);
        Sprite("Icon", animo, "");
        animo.AddComponent<NewLabelAnimo>();
        Resources.Add("UI/AnimoLabel", animo);

        // Missing art: blank placeholders.
        Resources.Add("UI/Preload", Obj("Preload", null));
        Resources.Add("UI/playswich", Obj("playswich", null));
        Resources.Add("Dragon", Obj("Dragon", null));
    }

    static void Menu()
    {
        Obj("Main Camera", null).AddComponent<Camera>();
        HelpPages();
        GameObject map = Obj("BigMap", null);

        GameObject top = Obj("TopMenu", map);
        Labels(top, "Heart_Number", "Gold_Number", "Cry_Number", "Defen_Number", "Dargon_Number", "Skillban_Number", "Hpadd_Number");
        for (int i = 1; i <= 5; i++) Sprite("Top_Heart" + i, top, "heart");
        Buttons(top, "Bu_Gold", "Bu_Crly", "Bu_Heart");
        top.AddComponent<TopMenuSc>();

        // DayAdd starts hidden, and its seven day buttons start out refusing taps.
        GameObject day = Obj("DayAdd", map, false);
        DayAddSc dayAdd = day.AddComponent<DayAddSc>();
        for (int i = 1; i <= 7; i++)
        {
            GameObject button = Button("Bu_day_" + i, day);
            button.GetComponent<Collider>().enabled = false;
            button.AddComponent<UISprite>().spriteName = "day" + i;
            // Each yi_day object also starts hidden and goes into the DayAddSc field of the same
            // number.
            Set(dayAdd, "yi_day" + i, Obj("yi_day" + i, day, false));
        }

        GameObject panel = Obj("MainPanel", map);
        GameObject menu = Obj("mainMenu", panel);
        Buttons(menu, "Bu_lvup_info", "Bu_Game_Begin", "Bu_Shengcun", "Bu_playswich", "Bu_Buyplay",
            "Bu_cry_1", "Bu_cry_2", "Bu_cry_4", "Bu_cry_6", "Bu_cry_1000", "Bu_video");
        Labels(menu, "La_Shengcun_Time", "La_renwu");
        Sprite("Play_Image", Button("Bu_player", menu), "");
        Sprite("Sp_Rank", menu, "");

        GameObject achievements = Obj("Achievements", menu);
        // Thirteen marks, one for each MainInfro.Chengjiu entry.
        UISprite[] marks = new UISprite[13];
        // Names count from 1, so mark i is Achievement_(i+1).
        for (int i = 0; i < 13; i++) marks[i] = Sprite("Achievement_" + (i + 1), achievements, "icon_achievement_01");
        achievements.AddComponent<ChengJiuMenu>().Complet = marks;
        BackMenuButton close = Button("Bu_Achievements_Back", achievements).AddComponent<BackMenuButton>();
        close.SelfPanle = achievements;
        close.buttonMenu = menu;

        GameObject gather = Obj("Gather", menu);
        Buttons(gather, "Hero", "Skill", "Map", "Custom", "Login");
        gather.AddComponent<Menu_Buttom_Gather>();

        Obj("Midmenu", panel);
        GameObject info = Obj("InfoPanel", panel);
        Labels(info, "Info_Name", "Info_Lv");
        Sprite("Info_Skill", info, "");
        info.AddComponent<NewLvUpSc>();

        GameObject shop = Obj("ShopObject", panel);
        Buttons(shop, "Bu_Defen", "Bu_SkillBan", "Bu_Dragon", "Bu_hpadd");

        GameObject custom = Obj("Custommenu", panel);
        Label("CusTitle", custom);
        Obj("ItemView", custom);
        Buttons(custom, "Cleft", "Cright");
        custom.AddComponent<CustomUi>();

        GameObject sucess = Obj("SucessObject", panel);
        Labels(sucess, "Sucess_La_CryAdd", "Sucess_La_FarSour", "Sucess_La_GoldAdd", "Sucess_La_NewScour", "Sucess_La_OldScour");
        Sprite("Sucess_Rank", sucess, "");
        Obj("Sucess_NewImage", sucess);
        Obj("Sucess_OldObject", sucess);
        Obj("Sucess_La_faild", sucess);
        GameObject stars = Obj("Sucess_Renwu_Rank", sucess);
        for (int i = 1; i <= 3; i++) Sprite("Sucess_Renwu_s" + i, stars, "star");
        Label("Next_Label", Button("Next_Button", sucess));
        Buttons(sucess, "Sucess_Button", "Sucess_Button_back");
        sucess.AddComponent<SucessMenu>();

        Buttons(Obj("ExitGame_Ui", panel), "Bu_EeitGame", "Bu_BackGame");
        Button("Bu_Back_Menu", panel);
        Obj("Anchor", panel);

        mainpanel main = panel.AddComponent<mainpanel>();
        // DayAdd is inactive, so GameObject.Find would not reach it; it is handed over directly.
        main.DayAddObject = day;
        // This relies on Bu_Buyplay being built above and being active.
        main.Bu_Buyplay = GameObject.Find("Bu_Buyplay");
        main.unityGameID = "game";

        Obj("CheckUpdate", map).AddComponent<CheckUpdate>();
    }

    static void Play()
    {
        // Built first so that the camera's MainUi can hold it; MainUi.Start sends it SetStep.
        GameObject help = HelpPages();
        GameObject cam = Obj("Main Camera", null);
        cam.AddComponent<Camera>();
        cam.AddComponent<MainUi>().Help = help;
        Obj("Acttek", null).AddComponent<Act_Sc>();
        GameObject ui = Obj("UI", null);

        GameObject skills = Obj("PlaySkill", ui);
        // Pairs of button and icon. The icon's sprite is its name in lower case, so Icon_Defen
        // gives icon_defen.
        string[] names = { "Dargon_Skill", "Icon_Dargon", "Defen_Skill", "Icon_Defen", "SkillBan_Skill", "Icon_Skillban", "Hpadd_Skill", "Icon_Hpadd" };
        for (int i = 0; i < names.Length; i += 2)
        {
            GameObject button = Button(names[i], skills);
            Sprite(names[i + 1], button, names[i + 1].ToLower());
            Label("Count", button);
        }
        skills.AddComponent<NewskillButton>();

        GameObject shop = Obj("ShopObject", ui);
        Buttons(shop, "Bu_Defen", "Bu_SkillBan", "Bu_Dragon", "Bu_hpadd", "Bu_Shop_Back");
        Labels(shop, "Gold_Number", "Cry_Number", "Defen_Number", "Dargon_Number", "Skillban_Number", "Hpadd_Number");
        shop.AddComponent<GameItemBuy>();

        GameObject pause = Obj("PuseMenu", ui);
        Button("Yinxiao_puse", pause).AddComponent<UISprite>();
        Button("Music_puse", pause).AddComponent<UISprite>();
        Buttons(pause, "Retrun_puse", "Back_puse");
        pause.AddComponent<PuseButton>();

        GameObject dialog = Obj("CompletPanel", ui);
        CompletSc complet = dialog.AddComponent<CompletSc>();
        complet.title = Label("Title", dialog);
        complet.Info = Label("Info", dialog);
        complet.Conu = Button("Conu", dialog);
        complet.rele = Button("rele", dialog);
        complet.retun = Button("retun", dialog);
        complet.Back = Button("Back", dialog);

        GameObject achievement = Obj("ChengJiu", ui);
        ChengJiu chengjiu = achievement.AddComponent<ChengJiu>();
        // CJpanel starts hidden; its label is reached through the ChengJiu fields.
        chengjiu.panel = Obj("CJpanel", achievement, false);
        chengjiu.panel.AddComponent<CJpanel>();
        chengjiu.label = Label("CJ_Label", chengjiu.panel);

        GameObject background = Obj("BackGround", null);
        for (int i = 0; i < 2; i++)
        {
            UpBackGround_Sc tile = Sprite("Tile" + (i + 1), background, "background").gameObject.AddComponent<UpBackGround_Sc>();
            // Two tiles, 800 wide, side by side at x 0 and x 800.
            tile.width = 800;
            tile.transform.localPosition = new Vector3(800 * i, 0, 0);
        }

        GameObject sound = Obj("SoundEffects", null);
        // The AudioSource shares the SoundEffects object with MusicPlay.
        sound.AddComponent<MusicPlay>().music = sound.AddComponent<AudioSource>();
    }

    static void Demo()
    {
        Obj("Main Camera", null).AddComponent<Camera>();
        GameObject spinner = Obj("Spinner", null);
        spinner.AddComponent<tk2dDemoButtonController>();
        GameObject reloader = Obj("Reloader", null);
        reloader.AddComponent<tk2dDemoReloadController>();
        // These are root-level tap targets; each tap sends its message to the spinner or the
        // reloader.
        DemoButton("SpinLeft", spinner, "SpinLeft");
        DemoButton("SpinRight", spinner, "SpinRight");
        DemoButton("Stop", spinner, "StopSpinning");
        DemoButton("Reload", reloader, "Reload");
    }

    static void DemoButton(string name, GameObject target, string message)
    {
        TapSender sender = Button(name, null).AddComponent<TapSender>();
        sender.target = target;
        sender.message = message;
    }
}

// The part that 2D Toolkit's button plays in the demo: a tap sends its message to its target.
public class TapSender : MonoBehaviour
{
    public GameObject target;
    public string message;

    void OnClick()
    {
        // Both fields must be set, since a tap with no target throws.
        target.SendMessage(message);
    }
}
