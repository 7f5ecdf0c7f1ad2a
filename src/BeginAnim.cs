/*
 * Plays this object's Animator "begin" trigger when it receives Begin.
 */
using UnityEngine;

public class BeginAnim : MonoBehaviour {
	private Animator anim;

	void Awake(){
		anim = GetComponent<Animator> ();
	}

	void Start(){
	}

	void Update(){
		
	}

	public void Begin(){
		anim.SetTrigger ("begin");
	}
}
