/*
 * Runs a heart-refill popup opened over another panel. setPanel stores that panel and moves it
 * aside. The two buttons spend crystals to refill hearts, the second one also enabling unlimited
 * hearts. pressback, which Escape also triggers, moves the panel back and destroys the popup. A
 * shortfall of crystals starts an Android purchase instead.
 */
using UnityEngine;

public class HeartAddSc : MonoBehaviour {
	private GameObject Bu_10;
	private GameObject Bu_50;
	private GameObject Bu_back;
	private GameObject Mainpanel;//bigmap
	//初始化
	void Start () {
		this.Bu_10 = GameObject.Find("HeartAdd_10");
		this.Bu_50 = GameObject.Find("HeartAdd_50");
		this.Bu_back = GameObject.Find("HeartAdd_Back");
		
		// Resets placement after the opener has parented this object under BigMap.
		transform.localPosition = new Vector3(0,0,0);
		transform.localScale = new Vector3(1,1,1);
		UIEventListener.Get(this.Bu_10).onClick = press10;
		UIEventListener.Get(this.Bu_50).onClick = press50;
		UIEventListener.Get(this.Bu_back).onClick = pressback;
	}
	//买10滴
	private void press10(GameObject obj){
		if(MainInfro.CryNumber >= 10){
			MainInfro.CryNumber = MainInfro.CryNumber - 10;
			// Hearts are set to 5 rather than increased, so buying with 3 hearts left still ends
			// at 5.
			MainInfro.Heart_Number = 5;
			PlayerPrefs.SetInt(MainValue.HEART_NUMBER,MainInfro.Heart_Number);
			PlayerPrefs.SetInt(MainValue.PRECRY,MainInfro.CryNumber);
			flashGold();
			pressback(obj);
		}else{
			PayCry1(obj);
		}
	}
	//买50滴
	private void press50(GameObject obj){
		if(MainInfro.CryNumber >= 50){
			MainInfro.CryNumber = MainInfro.CryNumber - 50;
			// Sets the unlimited flag that the level start checks read, and also refills hearts to
			// 5.
			MainInfro.is_Heart_infinite  = 1;
			MainInfro.Heart_Number = 5;
			PlayerPrefs.SetInt(MainValue.HEART_NUMBER,MainInfro.Heart_Number);
			PlayerPrefs.SetInt(MainValue.HEART_INFINITE,1);
			PlayerPrefs.SetInt(MainValue.PRECRY,MainInfro.CryNumber);
			flashGold();
			pressback(obj);
		}else{
			PayCry2(obj);
		}
	}
	private void pressback(GameObject obj){
		// setPanel must have run first, or Mainpanel is null here.
		Mainpanel.transform.localPosition = new Vector3(0,0,0);
		Destroy(this.gameObject);
	}
	/// <summary>
	/// 刷新bigmap子窗体的主界面状态
	/// </summary>
	private void flashGold(){
		
		// The opener may not carry a mainpanel component; in that case the gold display is left
		// alone.
		if(Mainpanel.GetComponent<mainpanel>()){
			Mainpanel.GetComponent<mainpanel>().flashGold();
			
		}
	}
	/// <summary>
	/// 接受父窗体，传进来
	/// </summary>
	/// <param name="panel">Panel.</param>
	public void setPanel(GameObject panel){
		Mainpanel = panel ;
		// Moves the opener 6000 units up while the popup is open; pressback returns it to the
		// origin.
		Mainpanel.transform.localPosition = new Vector3(0,6000,0);
	}
	//================= 充值 =============
	private void PayCry1(GameObject obj){
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
				jo.Call("Pay","1");
			}
		}
	}
	private void PayCry2(GameObject obj){
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
				jo.Call("Pay","6");
			}
		}
	}
	void Update(){
		if(Input.GetKeyDown (KeyCode.Escape)){
			pressback(null);
		}
	}
}
