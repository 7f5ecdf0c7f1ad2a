/*
 * Drives the clear panel. On enable it shows the get-ball button when no lives are left and
 * nothing unlimited was bought, and otherwise shows restart. Each frame it mirrors DataPool's
 * percent, and its buttons hand off to the get-ball panel or restart the level.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClearUI : MonoBehaviour {
	public Text percent;
	public GameObject Btn_Restart;
	public GameObject Btn_GetBall;
	public GameObject Btn_Ad;
	string tempPercentStr = "";

	void OnEnable(){
		if(Singleton<DataPool>.me.LifeNumber <= 0 && Singleton<DataPool>.me.IsMaxLife == false){
			Btn_GetBall.SetActive(true);
			Btn_Restart.SetActive(false);
		}else{
			Btn_Restart.SetActive(true);
			Btn_GetBall.SetActive(false);
		}
	}

	public void OnAdBtnClick(){
	}

	void Update(){
		// The label is assigned only when the formatted value changes.
		if(tempPercentStr != Singleton<DataPool>.me.CurrentPercent.ToString() + "%"){
			tempPercentStr = Singleton<DataPool>.me.CurrentPercent.ToString() + "%";
			percent.text = tempPercentStr;
		}
	}

	public void OnGetBallClick()
	{
		StartUp.Me.UI_Clear.SetActive(false);
		StartUp.Me.UI_GetBall.SetActive(true);
	}

	public void Restart()
	{
		StartUp.Me.UI_Clear.SetActive(false);
		StartUp.Me.ShowBanner ();
		StartUp.Me.Restart ();
	}
}
