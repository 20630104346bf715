/*
 * Drives a level-select screen that shows ten level buttons per theme across four themes, and
 * starts either a chosen level or the follow-up level. Start reads the unlocked level count and
 * each level's score from PlayerPrefs, picks the theme holding the highest unlocked level, builds
 * the ten buttons once and wires the arrow and next buttons. The arrow clicks change ThemNum, and
 * FlashItem then rewrites the same ten buttons rather than rebuilding them. Starting a level
 * writes the choice into MainInfro, spawns the Preload prefab under BigMap and hides this panel.
 * With no hearts left, a heart-purchase panel opens instead.
 */
using UnityEngine;

public class CustomUi : MonoBehaviour {
	private GameObject Preload;
	private GameObject BigMap;
	private GameObject Next_Button;
	private GameObject item;
	private GameObject itemview;
	private GameObject CLeft;
	private GameObject CRight;
	private GameObject[] ButList;
	/// <summary>
	/// enter combines these as a column plus five per row to pick a slot on the current theme.
	/// </summary>
	private int KeyNumRaw ;
	private int KeyNumCom ;

	private UILabel title;
	private int[] Scour;//分数
	private int UnlockNum;//解锁关卡
	private int ThemNum;//这你中的哪个主题
	/// <summary>
	/// Cleared once a level launch begins, so that further clicks on this panel cannot spawn
	/// another Preload.
	/// </summary>
	private bool isOk;
	void Start () {
		
		Preload = (GameObject)Resources.Load("UI/Preload");
		BigMap = GameObject.Find("BigMap");
		Next_Button = GameObject.Find("Next_Button");

		title = GameObject.Find("CusTitle").GetComponent<UILabel>();
		UnlockNum = PlayerPrefs.GetInt(MainValue.UNLOCKNUM,1);
		// Picks the theme holding the highest unlocked level, at ten levels per theme. UnlockNum
		// 23 gives 1 + 22/10 = 3, and UnlockNum 10 gives 1 + 9/10 = 1.
		ThemNum = 1 + (UnlockNum-1)/10;
		ButList = new GameObject[10];

		// Scour[k] holds the saved score of level k+1. Only unlocked levels are read, so the array
		// length equals UnlockNum.
		Scour = new int[UnlockNum];
		for(int i = 0 ; i < UnlockNum ; i++){
			Scour[i] = PlayerPrefs.GetInt(MainValue.CUSTOMSOUR + (i+1),0);
		}
		item = (GameObject)Resources.Load("CustomBut");
		itemview = GameObject.Find("ItemView");

		CLeft = GameObject.Find("Cleft");
		CRight = GameObject.Find("Cright");
		UIEventListener.Get(CLeft).onClick = LeftListen;
		UIEventListener.Get(CRight).onClick = RightListen;
		CreatItem();
		SetTitle(ThemNum);
		isOk = true;

		UIEventListener.Get(Next_Button).onClick = NextCum;
	}

	void Update () {
	
	}

	void enter(string money){

		// Flat level index is the column, plus 5 per row, plus 10 per theme. On theme 2, row 1,
		// column 3 this gives 3 + 5 + 10 = 18, which is used only if it is below UnlockNum.
		int sub = KeyNumRaw + KeyNumCom*5 + (ThemNum-1)*10;
		if( sub < UnlockNum){
			ClickCum(ThemNum,sub);
		}
	}
	//创建列表
	void CreatItem(){
		// Slots 0–4 form the top row at y 30 and slots 5–9 the bottom row at y -70. Each row runs
		// from x -200 to x 200 in steps of 100.
		for(int i = 0; i < 10 ; i ++){
			GameObject obj = GameObject.Instantiate(item) as GameObject ;
			obj.transform.parent = itemview.transform;
			if(i < 5){
				obj.transform.localPosition = new Vector3(-200 + i*100,30,0);
			}
			else{
				obj.transform.localPosition = new Vector3(-200 + (i-5)*100,-70,0);
			}
			obj.transform.localScale = new Vector3(1,1,1);
			CusomBu cus = obj.GetComponent<CusomBu>();

			// Slot i on the current theme is zero-based level i + (ThemNum-1)*10. With UnlockNum
			// 23 on theme 3, slot 2 (index 22) shows as unlocked with its score, and slot 3 (index
			// 23) shows as locked with score 0.
			if((i+(ThemNum-1)*10) < UnlockNum){
				cus.SetInfo(ThemNum,i+1,Scour[i + (ThemNum-1)*10],true);
			}else{
				cus.SetInfo(ThemNum,i+1,0,false);
			}
			cus.SetUi(this);
			obj.name = "cub" + i;
			// Kept so that FlashItem can update these same objects when the theme or the unlock
			// count changes.
			ButList[i] = obj;
		}
	}
	void ReceivePay(string money){
		//解锁
		if(money.Equals("014")){
			// Payment code "014" raises the unlock count to 40, which covers all four themes of
			// ten. It saves the count and rebuilds the score array at the new length before
			// refreshing the buttons.
			UnlockNum = 40;
			PlayerPrefs.SetInt(MainValue.UNLOCKNUM,UnlockNum);
			Scour = new int[UnlockNum];
			for(int i = 0 ; i < UnlockNum ; i++){
				Scour[i] = PlayerPrefs.GetInt(MainValue.CUSTOMSOUR + (i+1),0);
			}
			FlashItem();
		}
	}
	//刷新
	void  FlashItem(){
		// Uses the same unlock rule as CreatItem but only calls SetInfo on the existing buttons,
		// so CreatItem must have run first.
		for(int i = 0 ; i < 10 ; i ++){
			GameObject obj = ButList[i];
			if((i+(ThemNum-1)*10) < UnlockNum){
				obj.GetComponent<CusomBu>().SetInfo(ThemNum,i+1,Scour[i + (ThemNum-1)*10],true);
			}else{
				obj.GetComponent<CusomBu>().SetInfo(ThemNum,i+1,0,false);
			}
		}
	}
	void SetTitle(int Num){
		// If the theme number is outside 1–4, the title is left as "1".
		string str = "1";
		if(Num == 1){
			str  = "Stage I: Boreal Forest";
		}else if(Num == 2){
			str = "Stage II: Sunset Hills";
		}else if(Num == 3){
			str = "Stage III: Lava Cave";
		}else if(Num == 4){
			str = "Stage IV: Arctic Ice";
		}

		title.text = str;
	}
	//============
	void LeftListen(GameObject ob){
		// ThemNum stays within 1–4. At either end the theme does not change, but the buttons are
		// still refreshed.
		if(ThemNum > 1){
			ThemNum --;
			SetTitle(ThemNum);
		}



		FlashItem();
	}
	void RightListen(GameObject ob){
		if(ThemNum < 4){
			ThemNum ++ ;
			SetTitle(ThemNum);
		}

		FlashItem();
	}

	public void NextCum(GameObject obj){//下一关
		// After a failed attempt, the same level and scene are replayed. Otherwise the next level
		// is chosen and its scene is derived at ten levels per scene, so Custom 10 gives model 11
		// and scene (11-1)/10+1 = 2.
		int model = 1;
		int scene = 1;
		if(MainInfro.isFailed){
			model = MainInfro.Custom;
			scene = MainInfro.Sence;
		}else{
			model =MainInfro.Custom+1;
			scene =(model - 1) / 10 + 1;
		}
		// A level starts only with at least one heart, or with the unlimited-heart flag equal to
		// 1.
		if(MainInfro.Heart_Number >=1 || MainInfro.is_Heart_infinite == 1){
			//跳变
			if(MainInfro.Old_GameMode == MainValue.MODE_RENWU){
				MainInfro.GameModel =MainValue.MODE_RENWU;
				MainInfro.Custom = model;
				MainInfro.Sence = scene;
				MainUi.HardLv = 1;
				
				// The position and scale are reset after reparenting under BigMap. This panel is
				// then hidden and isOk is cleared.
				Preload = GameObject.Instantiate(Preload) as GameObject ;
				Preload.transform.parent = BigMap.transform;
				Preload.transform.localPosition = new Vector3(0,0,0);
				Preload.transform.localScale = new Vector3(1,1,1);
				this.gameObject.SetActive(false);
				isOk = false;
			}else{
				// Any other previous mode starts MODE_SHENGCUN at level 1, scene 1.
				MainInfro.GameModel =MainValue.MODE_SHENGCUN;
				MainInfro.Custom = 1;
				MainInfro.Sence = 1;
				Preload = GameObject.Instantiate(Preload) as GameObject ;
				Preload.transform.parent = BigMap.transform;
				Preload.transform.localPosition = new Vector3(0,0,0);
				Preload.transform.localScale = new Vector3(1,1,1);
				this.gameObject.SetActive(false);
				isOk = false;
			}
		}else{
			GameObject heartpanel = (GameObject)Resources.Load("UI/heartadd");
			heartpanel = GameObject.Instantiate(heartpanel) as GameObject ;
			heartpanel.transform.parent = BigMap.transform;

			// The heart panel receives this panel so that it can move it aside while open and move
			// it back when closed.
			heartpanel.GetComponent<HeartAddSc>().setPanel(this.gameObject);
		}
	}

	public void UnlockAll(){
		// Asks the current Android activity, through its Pay method, to start a purchase with code
		// "14"; the call returns without waiting for the outcome.
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
				jo.Call("Pay","14");
			}
		}
	}
	public void ClickCum(int Them,int Num){
		if(MainInfro.Heart_Number >=1 || MainInfro.is_Heart_infinite == 1){
			// Ignores clicks once the panel is hidden or a launch has begun, which stops repeated
			// clicks from launching twice.
			if(this.gameObject.activeSelf && isOk ){
				MainInfro.GameModel =MainValue.MODE_RENWU;
				// Num goes to Custom and Them goes to Sence. enter passes the flat level index as
				// Num.
				MainInfro.Custom = Num;
				MainInfro.Sence = Them;
				MainUi.HardLv = 1;
				
				Preload = GameObject.Instantiate(Preload) as GameObject ;
				Preload.transform.parent = BigMap.transform;
				Preload.transform.localPosition = new Vector3(0,0,0);
				Preload.transform.localScale = new Vector3(1,1,1);
				this.gameObject.SetActive(false);
				isOk = false;
			}
			
		}else{
			GameObject heartpanel = (GameObject)Resources.Load("UI/heartadd");
			heartpanel = GameObject.Instantiate(heartpanel) as GameObject ;
			heartpanel.transform.parent = BigMap.transform;
			
			heartpanel.GetComponent<HeartAddSc>().setPanel(this.gameObject);
		}
	}


}
