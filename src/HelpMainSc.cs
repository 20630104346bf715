/*
 * Shows one of six tutorial pages and records the player's tutorial progress in
 * MainInfro.is_New_Player.
 */
using UnityEngine;

public class HelpMainSc : MonoBehaviour {
	
	public GameObject Help_Num1;
	public GameObject Help_Num2;
	public GameObject Help_Num3;
	public GameObject Help_Num4;
	public GameObject Help_Num5;
	public GameObject Help_Num6;
	// Use this for initialization
	void Start () {
		// GetInt returns 0 for a missing key, so a first run shows the first page.
		if(PlayerPrefs.GetInt(MainValue.NEW_PLAYER)== 0){
			//如果是新玩家，入门引导
			Help_Num1.SetActive(true);
		}
	}
	private void SetStep(int step){

		HelpStep(step);

	}
	//除去所有的引导页
	private void DisableAll(){
		Help_Num1.SetActive(false);
		Help_Num2.SetActive(false);
		Help_Num3.SetActive(false);
		Help_Num4.SetActive(false);
		Help_Num5.SetActive(false);
		Help_Num6.SetActive(false);
	}
	/// <summary>
	/// 0 1完全引导；2行动力与盾牌引导；3.死亡；4.关卡；5.通关
	/// </summary>
	/// <param name="step">Step.</param>
	public void HelpStep(int step){
		// Steps 0–5 show page step+1 on its own. Step 6 hides every page, saves completion to
		// PlayerPrefs and sets MainUi.isGameStar. Any other value only hides every page. Only step
		// 6 is saved, so a restart before finishing shows the first page again.
		DisableAll();
		switch (step) {
		case 0:
			Help_Num1.SetActive(true);
			MainInfro.is_New_Player = step;
			break;
		case 1:
			Help_Num2.SetActive(true);
			MainInfro.is_New_Player = step;
			break;
		case 2:
			Help_Num3.SetActive(true);
			MainInfro.is_New_Player = step;
			break;
		case 3:
			Help_Num4.SetActive(true);
			MainInfro.is_New_Player = step;
			break;
		case 4:
			Help_Num5.SetActive(true);
			MainInfro.is_New_Player = step;
			break;
		case 5:
			Help_Num6.SetActive(true);
			MainInfro.is_New_Player = step;
			break;
		case 6:
			MainInfro.is_New_Player = step ;
			PlayerPrefs.SetInt(MainValue.NEW_PLAYER,MainInfro.is_New_Player);
			MainUi.isGameStar = true;
			break;
		}
	}
}
