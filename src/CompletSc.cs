/*
 * Fills an end-of-round dialog from a result code. It sets the title and info labels, records the
 * mode to return to, and lays out four buttons, moving the unused ones to y 30000, far off the
 * visible area. The body runs only while MainUi.isGameStar is true, and the flag is cleared
 * afterwards, so a second call in the same round changes nothing.
 */
using UnityEngine;

public class CompletSc : MonoBehaviour
{
    public UILabel title;
    public UILabel Info;

    public GameObject Conu;
    public GameObject rele;
    public GameObject retun;
    public GameObject Back;

    void Start()
	{
	}

    void PayCry()
    { }

    public void init(int wich)
    {
        if (MainUi.isGameStar)
        {
            // Total of the three monster kill counters, recorded for every code, including codes
            // with no case.
            MainInfro.Mounster_Des = GameStatic.R_Ty + GameStatic.R_Lr + GameStatic.R_Yz;
            switch (wich)
            {
                case 1:
					MainInfro.Old_GameMode = MainValue.MODE_RENWU;
                    // Code 1 reports success when RenWuSc.isComplet is at least 1 and leaves only
                    // the continue button.
                    if (RenWuSc.isComplet >= 1)
                    {
                        title.text = "Mission Complete!";
                        Info.text = "The task is completed, please return interface.";
						rele.transform.localPosition = new Vector3 (0, 30000, 0);
						Conu.transform.localPosition = new Vector3 (0, -110, 0);
						retun.transform.localPosition = new Vector3 (0, 30000, 0);
						Back.transform.localPosition = new Vector3 (0, 30000, 0);
						// Raises the saved unlock count to Custom+1 but never lowers it, with 1 as
						// the default. Custom 3 with a stored 2 saves 4; a stored 5 stays.
						int unlock=PlayerPrefs.GetInt(MainValue.UNLOCKNUM,1);
						if(MainInfro.Custom+1>unlock){
							PlayerPrefs.SetInt(MainValue.UNLOCKNUM,MainInfro.Custom+1);
						}
                    }
                    else
                    {                        
                        title.text = "Mission Failed!";
                        Info.text = "Task fails, restart the task.";
						rele.transform.localPosition = new Vector3 (0, 30000, 0);
						Conu.transform.localPosition = new Vector3 (0, 30000, 0);
						retun.transform.localPosition = new Vector3 (-90, -110, 0);
						Back.transform.localPosition = new Vector3 (90, -110, 0);
                    }
		            break;
                case 2:
                    title.text = "Use Crystal resurrection!";
                    Info.text = "Now the resurrection will receive 100 gold";
                    MainInfro.Old_GameMode = MainValue.MODE_SHENGCUN;
					rele.transform.localPosition = new Vector3 (-90, -110, 0);
					Conu.transform.localPosition = new Vector3 (0, 30000, 0);
					retun.transform.localPosition = new Vector3 (0, 30000, 0);
					Back.transform.localPosition = new Vector3 (90, -110, 0);
                    PayCry();
                    break;
                // Codes 2 and 3 differ only in the mode they record.
                case 3:
                    title.text = "Use Crystal resurrection!";
                    Info.text = "Now the resurrection will receive 100 gold";
                    MainInfro.Old_GameMode = MainValue.MODE_RENWU;
					rele.transform.localPosition = new Vector3 (-90, -110, 0);
					Conu.transform.localPosition = new Vector3 (0, 30000, 0);
					retun.transform.localPosition = new Vector3 (0, 30000, 0);
					Back.transform.localPosition = new Vector3 (90, -110, 0);
                    PayCry();
                    break;
				case 4:
				title.text = "Challenge Success!";
				Info.text = "Now the resurrection will receive 100 gold";
				MainInfro.Old_GameMode = MainValue.MODE_SHENGCUN;
				// Code 4 also sets both the current and previous rank to 4 and leaves only the
				// back button.
				MainInfro.Rank=4;
				MainInfro.Old_Rank=4;
				rele.transform.localPosition = new Vector3 (0, 30000, 0);
				Conu.transform.localPosition = new Vector3 (0, 30000, 0);
				retun.transform.localPosition = new Vector3 (0, 30000, 0);
				Back.transform.localPosition = new Vector3 (90, -110, 0);
				break;
                
            }
        }
        MainUi.isGameStar = false;
    }
}
