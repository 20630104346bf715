/*
 * Shows a seven-day sign-in reward panel and grants the reward for the current day of the cycle.
 * Start turns the clock into a day count and compares it with the last claimed day stored in
 * PlayerPrefs, then advances, keeps or resets the stored cycle day. LoadObject finds the seven day
 * buttons and their sprites. InitItem greys them all, highlights the current day, marks the
 * earlier days and hooks the click. Click_Button adds the reward to MainInfro and saves it,
 * refreshes the mainpanel given through setMain, records today as claimed and hides the panel.
 */
using UnityEngine;
using System;

public class DayAddSc : MonoBehaviour {
	private int nowDay ;//现在日
	/// <summary>
	/// Current position in the seven-day cycle, from 1 to 7.
	/// </summary>
	private int cDay;
	/// <summary>
	/// Day count of the last claim, saved under "OldDay"; it is 0 when nothing has been saved.
	/// </summary>
	private int oldDay;
	private mainpanel main;
	private GameObject myObject;
	private  string datStr = "LoadDay";
	private  string oldStr = "OldDay";
	/// <summary>
	/// The yi_day markers are shown for the days before the current one.
	/// </summary>
	public GameObject yi_day1;
	public GameObject yi_day2;
	public GameObject yi_day3;
	public GameObject yi_day4;
	public GameObject yi_day5;
	public GameObject yi_day6;
	public GameObject yi_day7;

	private GameObject bu_day1;
	private GameObject bu_day2;
	private GameObject bu_day3;
	private GameObject bu_day4;
	private GameObject bu_day5;
	private GameObject bu_day6;
	private GameObject bu_day7;
	private UISprite sp_day1;
	private UISprite sp_day2;
	private UISprite sp_day3;
	private UISprite sp_day4;
	private UISprite sp_day5;
	private UISprite sp_day6;
	private UISprite sp_day7;
	// Use this for initialization
	void Start () {
		myObject = gameObject;
		// Whole days since the DateTime epoch in local time, so consecutive calendar days differ
		// by exactly 1.
		nowDay = (int)(DateTime.Now.Ticks / TimeSpan.TicksPerDay);
		cDay = PlayerPrefs.GetInt(datStr,1);
		oldDay = PlayerPrefs.GetInt(oldStr,0);
		// A claim made yesterday moves the cycle to the next day, wrapping 7 back to 1 (7 % 7 + 1
		// = 1). A gap of two or more days restarts at day 1, including a first run where oldDay is
		// 0. A claim on the same day keeps cDay.
		if( nowDay - oldDay  == 1){
		    cDay = cDay % 7 + 1 ;
		}else if((nowDay - oldDay > 1)){
			cDay = 1 ;
		}
		LoadObject();
		InitItem();
	}
	
	/// <summary>
	/// 赋值
	/// </summary>
	/// <param name="Main">Main.</param>
	public void setMain(mainpanel Main){
		// Must be called before the reward button is clicked, because Click_Button uses main to
		// refresh the screen.
		main = Main;
	}
	
	void LoadObject(){
		//=========建立数组
		bu_day1 = GameObject.Find("Bu_day_1");
		bu_day2 = GameObject.Find("Bu_day_2");
		bu_day3 = GameObject.Find("Bu_day_3");
		bu_day4 = GameObject.Find("Bu_day_4");
		bu_day5 = GameObject.Find("Bu_day_5");
		bu_day6 = GameObject.Find("Bu_day_6");
		bu_day7 = GameObject.Find("Bu_day_7");
		//==================设置组件
		sp_day1 = bu_day1.GetComponentInChildren<UISprite>();
		sp_day2 = bu_day2.GetComponentInChildren<UISprite>();
		sp_day3 = bu_day3.GetComponentInChildren<UISprite>();
		sp_day4 = bu_day4.GetComponentInChildren<UISprite>();
		sp_day5 = bu_day5.GetComponentInChildren<UISprite>();
		sp_day6 = bu_day6.GetComponentInChildren<UISprite>();
		sp_day7 = bu_day7.GetComponentInChildren<UISprite>();
	}
	/// <summary>
	/// Clicks the button.
	/// </summary>
	/// <param name="obj">Object.</param>
	private void Click_Button(GameObject obj){
		// Days 1, 2, 4 and 6 give 500, 1000, 1500 and 2000 gold. Days 3 and 5 add two to
		// defen_number and dargon_number respectively. Day 7 adds 50 to CryNumber. Each change is
		// written to PlayerPrefs at once.
		switch (cDay) {
		case 1:
			MainInfro.GoldNumber = MainInfro.GoldNumber + 500;
			PlayerPrefs.SetInt (MainValue.PREGOLD, MainInfro.GoldNumber);
			break;
		case 2:
			MainInfro.GoldNumber = MainInfro.GoldNumber + 1000;
			PlayerPrefs.SetInt (MainValue.PREGOLD, MainInfro.GoldNumber);
			break;
		case 3:
			MainInfro.defen_number = MainInfro.defen_number + 2;
			PlayerPrefs.SetInt (MainValue.PREDEFEN, MainInfro.defen_number);
			break;
		case 4:
			MainInfro.GoldNumber = MainInfro.GoldNumber + 1500;
			PlayerPrefs.SetInt (MainValue.PREGOLD, MainInfro.GoldNumber);
			break;
		case 5:
			MainInfro.dargon_number = MainInfro.dargon_number + 2;
			PlayerPrefs.SetInt (MainValue.PREDARGON, MainInfro.dargon_number);
			break;
		case 6:
			MainInfro.GoldNumber = MainInfro.GoldNumber + 2000;
			PlayerPrefs.SetInt (MainValue.PREGOLD, MainInfro.GoldNumber);
			break;
		case 7:
			MainInfro.CryNumber = MainInfro.CryNumber + 50;
			PlayerPrefs.SetInt (MainValue.PRECRY, MainInfro.CryNumber);
			break;
		default:
			break;
		}
		main.flashGold();
		main.flashItem();
		// Saving today as the last claim is what makes tomorrow's Start advance the cycle. The
		// cycle day itself is saved alongside it.
		PlayerPrefs.SetInt(oldStr,nowDay);
		PlayerPrefs.SetInt(datStr,cDay);
		main.PanelState(0);
		myObject.SetActive(false);
	}
	private void GrayAll(){
		sp_day1.color = Color.gray;
		sp_day2.color = Color.gray;
		sp_day3.color = Color.gray;
		sp_day4.color = Color.gray;
		sp_day5.color = Color.gray;
		sp_day6.color = Color.gray;
		sp_day7.color = Color.gray;
	}
	/// <summary>
	/// 初始化页面
	/// </summary>
	private void InitItem(){
		// Only the current day's sprite turns white, and only its collider and click handler are
		// set; the other days stay grey. For cDay 3, for example, the markers yi_day1 and yi_day2
		// are shown.
		GrayAll();
		switch (cDay) {
		case 1:
			sp_day1.color = Color.white;
			// The button takes UI clicks through its collider, so enabling the collider is what
			// makes it clickable.
			bu_day1.GetComponent<Collider>().enabled = true;
			UIEventListener.Get(bu_day1).onClick = Click_Button;
			break;
		case 2:
			sp_day2.color = Color.white;
			bu_day2.GetComponent<Collider>().enabled = true;
			yi_day1.SetActive(true);
			UIEventListener.Get(bu_day2).onClick = Click_Button;
			break;
		case 3:
			sp_day3.color = Color.white;
			bu_day3.GetComponent<Collider>().enabled = true;
			yi_day1.SetActive(true);
			yi_day2.SetActive(true);
			UIEventListener.Get(bu_day3).onClick = Click_Button;
			break;
		case 4:
			sp_day4.color = Color.white;
			bu_day4.GetComponent<Collider>().enabled = true;
			yi_day1.SetActive(true);
			yi_day2.SetActive(true);
			yi_day3.SetActive(true);
			UIEventListener.Get(bu_day4).onClick = Click_Button;
			break;
		case 5:
			sp_day5.color = Color.white;
			bu_day5.GetComponent<Collider>().enabled = true;
			yi_day1.SetActive(true);
			yi_day2.SetActive(true);
			yi_day3.SetActive(true);
			yi_day4.SetActive(true);
			UIEventListener.Get(bu_day5).onClick = Click_Button;
			break;
		case 6:
			sp_day6.color = Color.white;
			bu_day6.GetComponent<Collider>().enabled = true;
			yi_day1.SetActive(true);
			yi_day2.SetActive(true);
			yi_day3.SetActive(true);
			yi_day4.SetActive(true);
			yi_day5.SetActive(true);
			UIEventListener.Get(bu_day6).onClick = Click_Button;
			break;
		case 7:
			sp_day7.color = Color.white;
			bu_day7.GetComponent<Collider>().enabled = true;
			yi_day1.SetActive(true);
			yi_day2.SetActive(true);
			yi_day3.SetActive(true);
			yi_day4.SetActive(true);
			yi_day5.SetActive(true);
			yi_day6.SetActive(true);
			UIEventListener.Get(bu_day7).onClick = Click_Button;
			break;
		default:
			break;
		}
	}
}
