/*
 * Enabling the credits panel marks the level-select UI as entered, and Close returns to settings.
 */
using UnityEngine;

public class CreditUI : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}

	void OnEnable(){
		StartUp.Me.UI_SelectLevel.GetComponent<SelectLevelUI>().IsEnter = true;
	}
	
	public void Close()
	{
		StartUp.Me.UI_Setting.SetActive (true);
		StartUp.Me.UI_Credits.SetActive (false);
	}
	
}
