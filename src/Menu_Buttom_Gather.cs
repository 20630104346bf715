using UnityEngine;

/// <summary>
/// Wires the menu buttons found by name in the scene. Only the button that leaves the menu does
/// anything; the other handlers are empty.
/// </summary>
public class Menu_Buttom_Gather : MonoBehaviour {

    private GameObject Landering1;
    private GameObject Landering2;
    private GameObject Landering3;
    private GameObject Landering4;
    private GameObject Back;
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

    private void InitObject()
    {
        Landering1 = GameObject.Find("Hero");
        Landering2 = GameObject.Find("Skill");
        Landering3 = GameObject.Find("Map");
        Landering4 = GameObject.Find("Custom");
        Back = GameObject.Find("Login");
        mainui = Camera.main.GetComponent<MainUi>();

        UIEventListener.Get(Landering1).onClick = PressLanding1;
        UIEventListener.Get(Landering2).onClick = PressLanding2;
        UIEventListener.Get(Landering3).onClick = PressLanding3;
        UIEventListener.Get(Landering4).onClick = PressLanding4;
        UIEventListener.Get(Back).onClick = PressLo;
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
    /// Saves before loading so the new scene reads current values, then switches the background
    /// music.
    /// </summary>
    public void PressLo(GameObject obj)
    {
        GameSavings.SavingData();
        Application.LoadLevel(MainInfro.Sence);
        AudioControl.BgMusicPlay(AudioControl.BGM_BACKGROUND);
    }
}
