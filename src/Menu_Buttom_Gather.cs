/*
 * Wires the main-menu buttons to click handlers once, when Start runs. Of the five handlers, only
 * the login one does any work: it saves game data, reloads the scene named in MainInfro.Sence and
 * starts the background music.
 */
using UnityEngine;

public class Menu_Buttom_Gather : MonoBehaviour {

    private GameObject Bu_Hero;
    private GameObject Bu_Skill;
    private GameObject Bu_Map;
    private GameObject Bu_Custom;
    private GameObject Bu_Login;
    public Texture2D[] MapIcon;
    public Material[] MapSky;
    public Material Mapdibiao;
    public Material MapBlurSky;
    public Texture2D[] HeroIcon;
    public Material[] HeroWing;
    public Material[] HeroBody;
    private MainUi mainui;

	// Use this for initialization
	void Start () {
        InitObject();
        
	}

    // Update is called once per frame
    void Update()
    {
	
	}

    /// <summary>
    /// GameObject.Find only returns active objects, so each named button must be active in the
    /// scene when Start runs for these lookups to succeed.
    /// </summary>
    private void InitObject()
    {
        Bu_Hero = GameObject.Find("Hero");
        Bu_Skill = GameObject.Find("Skill");
        Bu_Map = GameObject.Find("Map");
        Bu_Custom = GameObject.Find("Custom");
        Bu_Login = GameObject.Find("Login");
        mainui = Camera.main.GetComponent<MainUi>();

        // Assigning onClick with "=" replaces any handler already set on that button rather than
        // adding one.
        UIEventListener.Get(Bu_Hero).onClick = PressLanding1;
        UIEventListener.Get(Bu_Skill).onClick = PressLanding2;
        UIEventListener.Get(Bu_Map).onClick = PressLanding3;
        UIEventListener.Get(Bu_Custom).onClick = PressLanding4;
        UIEventListener.Get(Bu_Login).onClick = PressLo;
    }


    public void PressLanding1(GameObject obj)  //selectionhero
    {
        
    }

    public void PressLanding2(GameObject obj)
    {
       
    }

    public void PressLanding3(GameObject obj)  //selectionmap
    {
        
    }

    public void PressLanding4(GameObject obj) { }

    /// <summary>
    /// Saving comes first so the current data is written before the scene load is requested; the
    /// music call follows in the same click.
    /// </summary>
    public void PressLo(GameObject obj)
    {
        GameSavings.SavingData();
        Application.LoadLevel(MainInfro.Sence);
        AudioControl.BgMusicPlay(AudioControl.BGM_BACKGROUND);
    }
}
