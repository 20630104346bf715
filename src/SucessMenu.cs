/*
 * Fills in the end-of-round results screen. Start finds every widget by name, then FlashState
 * reads the static MainInfro result fields. Old_GameMode picks the layout. Survival mode shows the
 * old and new scores, a rank letter and "Try Again". Any other mode shows stars from the saved
 * record for the level in MainInfro.Custom, then either a failure banner or the score with "Next
 * Level". StateClear sets those result fields back to 0.
 */
using UnityEngine;

public class SucessMenu : MonoBehaviour {

    private UILabel Sucess_La_CryAdd;
    private UILabel Sucess_La_FarSour;
    private UILabel Sucess_La_GoldAdd;
    private UILabel Sucess_La_NewScour;
    private UILabel Sucess_La_OldScour;
    private UILabel Next_label;
    private GameObject Sucess_Rank_Object;
    private GameObject Sucess_NewImage;
    private GameObject Sucess_Back;
    private GameObject Sucess_OldObject;
    private GameObject Sucess_Renwu_Rank;
    private GameObject Renwu_faild;
    private GameObject Next_button;
    private UISprite Sucess_Rank_Image;
    private UISprite Sucess_Renwu_s1;
    private UISprite Sucess_Renwu_s2;
    private UISprite Sucess_Renwu_s3; 


	// Use this for initialization
	void Start () {
        InitObject();
        FlashState();
	}

    /// <summary>
    /// Every lookup needs its object active in the scene and has to finish before FlashState
    /// touches the widgets.
    /// </summary>
    private void InitObject()
    {
        Sucess_La_CryAdd = GameObject.Find("Sucess_La_CryAdd").GetComponent<UILabel>();
        Sucess_La_FarSour = GameObject.Find("Sucess_La_FarSour").GetComponent<UILabel>();
        Sucess_La_GoldAdd = GameObject.Find("Sucess_La_GoldAdd").GetComponent<UILabel>();
        Sucess_La_NewScour = GameObject.Find("Sucess_La_NewScour").GetComponent<UILabel>();
        Sucess_La_OldScour = GameObject.Find("Sucess_La_OldScour").GetComponent<UILabel>();
        Sucess_Rank_Object = GameObject.Find("Sucess_Rank");
        Sucess_NewImage = GameObject.Find("Sucess_NewImage");
        Sucess_Back = GameObject.Find("Sucess_Button");
        Sucess_OldObject = GameObject.Find("Sucess_OldObject");
        Sucess_Renwu_Rank = GameObject.Find("Sucess_Renwu_Rank");
        Renwu_faild = GameObject.Find("Sucess_La_faild");
        Next_button = GameObject.Find("Next_Button");
        Next_label = Next_button.GetComponentInChildren<UILabel>();
        Sucess_Rank_Image = Sucess_Rank_Object.GetComponent<UISprite>();
        Sucess_Renwu_s1 = GameObject.Find("Sucess_Renwu_s1").GetComponent<UISprite>();
        Sucess_Renwu_s2 = GameObject.Find("Sucess_Renwu_s2").GetComponent<UISprite>();
        Sucess_Renwu_s3 = GameObject.Find("Sucess_Renwu_s3").GetComponent<UISprite>();
    }

    /// <summary>
    /// Zeroes the round's scores, gold, crystal, monster count, old rank and star fields so the
    /// next round starts from nothing.
    /// </summary>
    public void StateClear()
    {
        MainInfro.ShengCun_Scour = 0;
        MainInfro.GoldAdd_Scour = 0;
        MainInfro.CryAdd_Scour = 0;
        MainInfro.Mounster_Des= 0;
        MainInfro.ShengCun_OldScour = 0;
        MainInfro.ShengCun_Scour = 0;
        MainInfro.Old_Rank = 0;
        MainInfro.RenWu_OldStar = 0;
        MainInfro.RenWu_Scour = 0;
    }

    public void FlashState()
    {
        // Survival mode shows the old-score group and the rank, and hides the mission stars and
        // the failure banner.
        if (MainInfro.Old_GameMode == MainValue.MODE_SHENGCUN)
        {
            Sucess_OldObject.SetActive(true);
            Sucess_Renwu_Rank.SetActive(false);
            Renwu_faild.SetActive(false);
            int oldScore = MainInfro.ShengCun_OldScour;
            Sucess_La_OldScour.text = oldScore + "";
            // "{0:0,00}" prints at least three digits with thousands separators, so 5 shows as
            // "005" and 12345 as "12,345".
            Sucess_La_NewScour.text = string.Format("{0:0,00}", MainInfro.ShengCun_Scour);
            Sucess_La_GoldAdd.text = "+" + string.Format("{0:0,00}", MainInfro.GoldAdd_Scour);
            Sucess_La_CryAdd.text = "+" + string.Format("{0:0,00}", MainInfro.CryAdd_Scour);
            Sucess_La_FarSour.text = "" + string.Format("{0:0,00}", MainInfro.Mounster_Des);
            Next_label.text = "Try Again";
            // The new-record image appears only for a strictly higher score, so matching the old
            // score does not count.
            if (MainInfro.ShengCun_Scour > oldScore)
            {
                Sucess_NewImage.SetActive(true);
            }
            else
            {
                Sucess_NewImage.SetActive(false);
            }
            Sucess_Rank_Object.SetActive(true);
            // Old_Rank 0 to 4 maps to the sprites "d", "c", "b", "a" and "s"; for example, 3 gives
            // "a". Any other value, negative ones included, falls back to "d".
            switch (MainInfro.Old_Rank)
            {
                case 0:
                    Sucess_Rank_Image.spriteName = "d";
                    break;
                case 1:
                    Sucess_Rank_Image.spriteName = "c";
                    break;
                case 2:
                    Sucess_Rank_Image.spriteName = "b";
                    break;
                case 3:
                    Sucess_Rank_Image.spriteName = "a";
                    break;
                case 4:
                    Sucess_Rank_Image.spriteName = "s";
                    break;
                default:
                    Sucess_Rank_Image.spriteName = "d";
                    break;
            }
        }
        else
        {
            Sucess_OldObject.SetActive(false);
            Sucess_Renwu_Rank.SetActive(true);
            // The key is CUSTOMSOUR followed by the level number in MainInfro.Custom. A level with
            // nothing saved returns 0, which shows no stars.
            int oldscore = PlayerPrefs.GetInt(MainValue.CUSTOMSOUR + MainInfro.Custom, 0);

            SetRenwuStar(oldscore);
            // The new-record image appears when MainInfro.RenWu_OldStar is below the saved value;
            // for example, 1 against a saved 2 shows it.
            if (MainInfro.RenWu_OldStar < oldscore)
            {
                Sucess_NewImage.SetActive(true);
            }
            else
            {
                Sucess_NewImage.SetActive(false);
            }
            // A failed mission blanks the score label and offers a retry instead of the next
            // level.
            if (MainInfro.isFailed)
            {
                Renwu_faild.SetActive(true);
                Sucess_La_NewScour.text = "";
                Next_label.text = "Try Again";
            }
            else
            {
                Renwu_faild.SetActive(false);
                Sucess_La_NewScour.text = string.Format("{0:0,00}",MainInfro.RenWu_Scour);
                Next_label.text = "Next Level";
            }
            Sucess_La_GoldAdd.text = "+" + string.Format("{0:0,00}", MainInfro.GoldAdd_Scour);
            Sucess_La_CryAdd.text = "+" + string.Format("{0:0,00}", MainInfro.CryAdd_Scour);
            Sucess_La_FarSour.text = "" + string.Format("{0:0,00}", MainInfro.Mounster_Des);
            // The rank letter belongs to survival mode only, so it is hidden here.
            Sucess_Rank_Object.SetActive(false);
        }
    }

    /// <summary>
    /// Lights the first number of stars white and leaves the rest black. Values outside 0 to 3
    /// leave every star's color as it was.
    /// </summary>
    private void SetRenwuStar(int number)
    {
        switch (number)
        {
            case 0:
                Sucess_Renwu_s1.color = Color.black;
                Sucess_Renwu_s2.color = Color.black;
                Sucess_Renwu_s3.color = Color.black;
                break;
            case 1:
                Sucess_Renwu_s1.color = Color.white;
                Sucess_Renwu_s2.color = Color.black;
                Sucess_Renwu_s3.color = Color.black;
                break;
            case 2:
                Sucess_Renwu_s1.color = Color.white;
                Sucess_Renwu_s2.color = Color.white;
                Sucess_Renwu_s3.color = Color.black;
                break;
            case 3:
                Sucess_Renwu_s1.color = Color.white;
                Sucess_Renwu_s2.color = Color.white;
                Sucess_Renwu_s3.color = Color.white;
                break;
            default:
                break;
        }
    }
}
