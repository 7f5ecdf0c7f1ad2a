/*
 * Each frame rewrites the sibling Text as a base string plus GetNumber's suffix, using the
 * LanguageText value when present and otherwise the text captured in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdTimeTextAdd : MonoBehaviour {

	private LanguageText lan ;
	private Text txt;
	string text;

	// Use this for initialization
	void Awake () {
		txt = GetComponent<Text>();
		lan = GetComponent<LanguageText> ();
		text = txt.text;
	}


	void Start () {
		
	}
	

	void Update () {
		if(txt != null){
			if (lan != null) {
				txt.text = lan.text + GetNumber ();
			} else {
				txt.text = text + GetNumber ();
			}
		}
	}

	string GetNumber(){
		return "";
	}
}
