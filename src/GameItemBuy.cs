/*
 * Runs an in-game shop for four consumable items and a crystal-to-gold exchange. Each buy button
 * goes to itemAdd, which pays for defen and hpadd with crystals and for skillban and dragon with
 * gold through the Buy methods. It raises the item count to at most 99 and saves it. When the
 * balance is too low, a Buy method starts an Android purchase instead, and ReceivePay grants two
 * of an item for a matching code. Every change updates MainInfro and PlayerPrefs, after which the
 * labels and the skill button are refreshed.
 */
using UnityEngine;

public class GameItemBuy : MonoBehaviour {
	private UILabel Defen_Number;
	private UILabel Skillban_Number;
	private UILabel Dargon_Number;
	private UILabel Hpadd_Number;//血量
	private UILabel GoldNumber;//金币数
	private UILabel CryNumber;//眼泪
	private GameObject Bu_defen;
	private GameObject Bu_skillban;
	private GameObject Bu_dargon;
	private GameObject Bu_hpadd;
	private GameObject Bu_back;
	private MainUi ui;
	private NewskillButton skill;
	
	void Start(){
		InitState();
		flashItem();
		flashGold();
	}
	//初始化item组件
	private void InitState(){
		this.Bu_defen = GameObject.Find("Bu_Defen");
		this.Bu_skillban = GameObject.Find("Bu_SkillBan");
		this.Bu_dargon = GameObject.Find("Bu_Dragon");
		this.Bu_hpadd = GameObject.Find("Bu_hpadd");
		this.Bu_back = GameObject.Find("Bu_Shop_Back");
		this.GoldNumber = GameObject.Find("Gold_Number").GetComponent<UILabel>();
		this.CryNumber = GameObject.Find("Cry_Number").GetComponent<UILabel>();
		this.Defen_Number = GameObject.Find("Defen_Number").GetComponent<UILabel>();
		this.Dargon_Number = GameObject.Find("Dargon_Number").GetComponent<UILabel>();
		this.Skillban_Number = GameObject.Find("Skillban_Number").GetComponent<UILabel>();
		this.Hpadd_Number = GameObject.Find("Hpadd_Number").GetComponent<UILabel>();
		this.skill = GameObject.Find("PlaySkill").GetComponent<NewskillButton>();
		
		// MainUi is taken from the main camera; back uses it to call PuseGame.
		this.ui = Camera.main.GetComponent<MainUi>();
		UIEventListener.Get(Bu_defen).onClick = itemAdd ;
		UIEventListener.Get(Bu_skillban).onClick = itemAdd ;
		UIEventListener.Get(Bu_dargon).onClick = itemAdd ;
		UIEventListener.Get(Bu_hpadd).onClick = itemAdd ;
		UIEventListener.Get(Bu_back).onClick = back;
	}
	/// <summary>
	/// Buies the click.
	/// </summary>
	/// <param name="obj">Object.</param>
	private void itemAdd(GameObject obj){

		if( obj == Bu_defen){
			// At 99 or more, short-circuiting means BuyDef is never called, so nothing is charged
			// and nothing is added. Below 99, the count rises only if BuyDef paid.
			if(MainInfro.defen_number >= 99 || BuyDef(MainInfro.defen_pay)){
				if(MainInfro.defen_number < 99){
					MainInfro.defen_number ++;
					PlayerPrefs.SetInt(MainValue.PREDEFEN,MainInfro.defen_number);
				}
			}

		}
		else if(obj == Bu_skillban && (MainInfro.skillban_number >= 99 || BuySkill(MainInfro.skillban_pay))){
			if(MainInfro.skillban_number < 99){
				MainInfro.skillban_number ++;
				PlayerPrefs.SetInt(MainValue.PRESKILLBAN,MainInfro.skillban_number);
			}

		}
		else if(obj == Bu_dargon && (MainInfro.dargon_number >= 99 || BuyDragon(MainInfro.dargon_pay))){
			if(MainInfro.dargon_number < 99){
				MainInfro.dargon_number ++;
				PlayerPrefs.SetInt(MainValue.PREDARGON,MainInfro.dargon_number);
			}

		}
		else if(obj == Bu_hpadd){
			// The health item is paid in crystals through BuyCry.
			if(MainInfro.hpadd_number >= 99 || BuyCry(MainInfro.hpadd_pay)){
				if(MainInfro.hpadd_number < 99){
					MainInfro.hpadd_number ++;
					PlayerPrefs.SetInt(MainValue.PREHPADD,MainInfro.hpadd_number);
				}
			}

		}else {
			// Reached for any object not matched above, including a skill-ban or dragon click
			// whose gold payment failed. It exchanges crystals for gold.
			GoldAdd(obj);
		}
		// Whichever branch ran, gold is saved and the labels, counts and skill button are
		// refreshed after every click.
		PlayerPrefs.SetInt(MainValue.PREGOLD,MainInfro.GoldNumber);
		flashGold();
		flashItem();
		skill.InitState();
	}
	//flash Item第一个数字
	public void flashItem(){
		Dargon_Number.text= "" + MainInfro.dargon_number ;
		Skillban_Number.text = "" + MainInfro.skillban_number ;
		Defen_Number.text = "" + MainInfro.defen_number ;
		Hpadd_Number.text = "" + MainInfro.hpadd_number ;
	}
	//flashgold第二个数字
	public void flashGold(){
		GoldNumber.text = "" + MainInfro.GoldNumber;
		CryNumber.text = "" + MainInfro.CryNumber ;
	}
	
	public void GoldAdd(GameObject obj){
		// Trades CrySub crystals for GoldAdd gold when the player can afford it; otherwise starts
		// a crystal purchase.
		if(MainInfro.CryNumber >= MainInfro.CrySub){
			MainInfro.CryNumber = MainInfro.CryNumber - MainInfro.CrySub ;
			MainInfro.GoldNumber = MainInfro.GoldNumber + MainInfro.GoldAdd;
			PlayerPrefs.SetInt(MainValue.PRECRY,MainInfro.CryNumber);
			PlayerPrefs.SetInt(MainValue.PREGOLD,MainInfro.GoldNumber);
			flashGold();
		}else{
			PayCry(obj);
		}
	}
	private void back(GameObject obj){
		ui.PuseGame();
	}
	/// <summary>
	/// Buies the cry.
	/// </summary>
	/// <returns><c>true</c>, if cry was buyed, <c>false</c> otherwise.</returns>
	/// <param name="Num">Number.</param>
	public bool  BuyCry(int Num){
		// On success, deducts Num crystals and saves them. On failure, starts the crystal purchase
		// and returns false so that the caller adds no item.
		if(MainInfro.CryNumber >= Num){
			MainInfro.CryNumber = MainInfro.CryNumber - Num ;
			PlayerPrefs.SetInt(MainValue.PRECRY,MainInfro.CryNumber);
			return true;
		}
		PayCry(null);
		return false;
	}
	/// <summary>
	/// Buies the def.
	/// </summary>
	/// <returns><c>true</c>, if def was buyed, <c>false</c> otherwise.</returns>
	/// <param name="Num">Number.</param>
	public bool BuyDef(int Num){
		// Defen is priced in crystals like BuyCry, but a shortfall starts a purchase with code
		// "10" instead of "2".
		if(MainInfro.CryNumber >= Num){
			MainInfro.CryNumber = MainInfro.CryNumber - Num;
			PlayerPrefs.SetInt(MainValue.PRECRY,MainInfro.CryNumber);
			return true;
		}
		PayDef(null);
		return false;
	}
	/// <summary>
	/// Buies the skill.
	/// </summary>
	/// <returns><c>true</c>, if skill was buyed, <c>false</c> otherwise.</returns>
	/// <param name="Num">Number.</param>
	public bool  BuySkill(int Num){
		// Skill ban and dragon are priced in gold, and each shortfall starts a purchase with its
		// own code.
		if(MainInfro.GoldNumber >= Num){
			MainInfro.GoldNumber = MainInfro.GoldNumber - Num;
			PlayerPrefs.SetInt(MainValue.PREGOLD,MainInfro.GoldNumber);
			return true;
		}
		PaySkill(null);
		return false;
	}
	/// <summary>
	/// Buies the dragon.
	/// </summary>
	/// <returns><c>true</c>, if dragon was buyed, <c>false</c> otherwise.</returns>
	/// <param name="Num">Number.</param>
	public bool  BuyDragon(int Num){
		if(MainInfro.GoldNumber >= Num){
			MainInfro.GoldNumber = MainInfro.GoldNumber - Num;
			PlayerPrefs.SetInt(MainValue.PREGOLD,MainInfro.GoldNumber);
			return true;
		}
		PayDragon(null);
		return false;
	}
	//================================商店买东西了，=====================
	private void PayCry(GameObject obj){
		// Each Pay method calls Pay on the current Android activity with a fixed code and returns
		// without waiting. The AndroidJavaClass calls only work in an Android player.
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
				jo.Call("Pay","2");
			}
		}
	}
	private void  PayDef(GameObject obj){
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
				jo.Call("Pay","10");
			}
		}
	}
	private void PayDragon(GameObject obj){
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
				jo.Call("Pay","12");
			}
		}
	}
	private void PaySkill(GameObject obj){
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
				jo.Call("Pay","11");
			}
		}
	}
	
	/// <summary>
	/// Grants an item for a known purchase code: "006" for defen, "011" for skill ban and "012" for
	/// dragon. Each adds two, but only while the count is below 98, so it never passes 99: 97
	/// becomes 99, while 98 or 99 gets nothing. Other codes are ignored.
	/// </summary>
	private void ReceivePay(string money){
		
		//==========================================付钱函数==============	
		if(money == "006"){//盾牌
			if(MainInfro.defen_number < 98){
				
				MainInfro.defen_number = MainInfro.defen_number + 2;
				PlayerPrefs.SetInt(MainValue.PREDEFEN,MainInfro.defen_number);
				flashItem();
				skill.InitState();
			}
		}else if(money == "011"){//禁疗
			if(MainInfro.skillban_number < 98){
				
				MainInfro.skillban_number = MainInfro.skillban_number + 2;

				PlayerPrefs.SetInt(MainValue.PRESKILLBAN,MainInfro.skillban_number);
				flashItem();
				skill.InitState();
			}
		}else if(money == "012"){//龙
			if(MainInfro.dargon_number < 98){
				
				MainInfro.dargon_number = MainInfro.dargon_number + 2;

				PlayerPrefs.SetInt(MainValue.PREDARGON,MainInfro.dargon_number);
				flashItem();
				skill.InitState();
			}
		}
	}
}
