/*
 * Shows a localized message on the purchase-loading panel, choosing the string and font by the
 * stored language id. Every enable resets it to word 25.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyLoading : MonoBehaviour {



	public Text txt;

	Word word;

	string text;
	
	// Use this for initialization
	void Start () {
		text = "loading...";
	}

	public void OnEnable(){
		SetText (25);
	}

	/// <summary>
	/// 设置文本
	/// </summary>
	/// <param name="id"></param>
	public void SetText(int id)
	{
		word = Singleton<LanguageMap>.me.GetWord(id);

		// Any language other than chinese falls back to the English text and font.
		switch ((language)Singleton<DataPool>.me.LanguageId) {
		case language.chinese:
			txt.text = word.chinese;
			text = word.chinese;
			txt.font = StartUp.Me.ChineseFont;
			break;
		default:
			txt.text = word.english;
			text = word.english;
			txt.font = StartUp.Me.EnglishFont;
			break;
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
