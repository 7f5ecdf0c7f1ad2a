/*
 * After Begin, waits delayTime seconds, then moves the object straight down at speed units per
 * second until y drops below -20.
 */
using UnityEngine;

public class BeginDrop : MonoBehaviour {

	private float delayTime = 0.11f;
	private float speed = 7;
	private bool IsDrop;

	void Start(){
		
	}

	void Update(){
		if (IsDrop) {
			transform.position += -Vector3.up * speed * Time.deltaTime;
			if (transform.position.y < -20f) {
				IsDrop = false;
			}
		}
	}

	public void Begin(){
		Invoke ("Drop", delayTime);
	}

	void Drop(){
		IsDrop = true;
	}
}
