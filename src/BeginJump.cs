/*
 * On Begin, makes the player jump using this object's Force.
 */
using UnityEngine;

public class BeginJump : MonoBehaviour {
	public float Force = 19f;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void Begin(){
		Player.me.Jump (Force);
	}
}
