/*
 * Runs the pause panel's four buttons: music, sound effects, retry and back to menu. Sprites with
 * the "_p" suffix show a setting that is off. Music toggling is left to MainUi.MusicControl, while
 * sound effects flip MainInfro.isYinxiao here. Unless hearts are infinite, retry and back both
 * cost one heart and restart the refill deadline if it is needed, saving the count and time to
 * PlayerPrefs.
 */
using UnityEngine;

public class PuseButton : MonoBehaviour {

    private GameObject Bu_Yinxiao;
    private GameObject Bu_Music;
    private GameObject Bu_Back;
    private GameObject Bu_Return;
    private UISprite yinxiao;
    private UISprite music;
    private MainUi ui;
	// Use this for initialization
	void Start () {
        Bu_Yinxiao = GameObject.Find("Yinxiao_puse");
        Bu_Music = GameObject.Find("Music_puse");
        Bu_Return = GameObject.Find("Retrun_puse");
        Bu_Back = GameObject.Find("Back_puse");


        yinxiao = Bu_Yinxiao.GetComponentInChildren<UISprite>();
        music = Bu_Music.GetComponentInChildren<UISprite>();
        ui = Camera.main.GetComponent<MainUi>();
        // The initial sprites mirror the saved flags, so the panel opens showing the current
        // state.
        if (!MainInfro.isMusic)
        {
            music.spriteName = "music_p";
        }
        else
        {
            music.spriteName = "music";
        }
        if (!MainInfro.isYinxiao)
        {
            yinxiao.spriteName = "yinxiao_p";
        }
        else
        {
            yinxiao.spriteName = "yinxiao";
        }

        UIEventListener.Get(Bu_Yinxiao).onClick = PressYinxiao;
        UIEventListener.Get(Bu_Music).onClick = PressMusic;
        UIEventListener.Get(Bu_Return).onClick = PressRetu;
        UIEventListener.Get(Bu_Back).onClick = PressBack;


	}

   private void PressMusic(GameObject obj)
   {
       // The value returned by MusicControl is taken as the new on/off state.
       bool isMusic = ui.MusicControl();
       if (!isMusic)
       {
           music.spriteName = "music_p";
       }
       else
       {
           music.spriteName = "music";
       }
   }

   private void PressYinxiao(GameObject obj)
   {
       // The flag changes in memory only; this method writes nothing to PlayerPrefs.
       if (MainInfro.isYinxiao)
       {
           MainInfro.isYinxiao = false;
           yinxiao.spriteName = "yinxiao_p";
       }
       else
       {
           MainInfro.isYinxiao = true;
           yinxiao.spriteName = "yinxiao";
       }
   }

    private void PressRetu(GameObject obj)
   {
       // Time.timeScale is global and survives scene loads, so it is reset to 1 before reloading.
       Time.timeScale = 1;
       
       if (MainInfro.is_Heart_infinite == 0)
       {
           // With no heart left there is none to pay the retry with.
           if (MainInfro.Heart_Number < 1)
           {
               return;
           }
           // Times are whole seconds, because Ticks / TicksPerSecond converts ticks to seconds. The
           // refill timer restarts only if hearts were full or the old timer has run out, so a
           // running countdown keeps going.
           if (MainInfro.Heart_Number == 5 || MainInfro.Heart_SaveTime - (int)(System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond) <= 0)
           {
               MainInfro.Heart_SaveTime = (int)(System.DateTime.Now.AddMinutes(15).Ticks / System.TimeSpan.TicksPerSecond);
               // The deadline is stored as an absolute time in whole seconds, which TopMenuSc
               // later compares against the current time.
               PlayerPrefs.SetInt(MainValue.TIME_HEART, (int)(System.DateTime.Now.AddMinutes(15).Ticks / System.TimeSpan.TicksPerSecond));
           }
           MainInfro.Heart_Number--;
           PlayerPrefs.SetInt(MainValue.HEART_NUMBER, MainInfro.Heart_Number);
       }
       

       // The heart paid buys the retry, so 1 heart leaves 0 and still reloads.
       Application.LoadLevel(MainInfro.Sence);
   }

    private void PressBack(GameObject obj)
   {
       // Unlike retry, leaving needs no heart. The count is lowered only when it is above 0, so 0
       // stays 0 and the player still returns to the menu.
       if (MainInfro.is_Heart_infinite == 0)
       {
           if (MainInfro.Heart_Number == 5 || MainInfro.Heart_SaveTime - (int)(System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond) <= 0)
           {
               MainInfro.Heart_SaveTime = (int)(System.DateTime.Now.AddMinutes(15).Ticks / System.TimeSpan.TicksPerSecond);
               PlayerPrefs.SetInt(MainValue.TIME_HEART, (int)(System.DateTime.Now.AddMinutes(15).Ticks / System.TimeSpan.TicksPerSecond));
           }
           if (MainInfro.Heart_Number > 0)
           {
               MainInfro.Heart_Number--;
           }
           PlayerPrefs.SetInt(MainValue.HEART_NUMBER, MainInfro.Heart_Number);
       }
       
       ui.BackMenu();
   }


}
