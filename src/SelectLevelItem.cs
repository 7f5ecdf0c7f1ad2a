/*
 * Enter waits 1.87 seconds, then fires animScale's "in" trigger and disables every other Animator
 * among its children.
 */
using UnityEngine;

public class SelectLevelItem : MonoBehaviour {

	public Animator animRot;
	public Animator animScale;

	// Use this for initialization
	void Start () {
		
	}

	public void Enter(){
		Invoke ("PlayScaleAnim", 1.87f);
	}

	public void PlayScaleAnim(){
		Animator[] anims = this.gameObject.GetComponentsInChildren<Animator>();
		for(int i = 0;i < anims.Length;i++){
			if(anims[i]==animScale){
				anims[i].SetTrigger("in");
			}else{
				anims[i].enabled = false;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

}
