/*
 * Once the player's z plus DistanceZ exceeds this object's z, sends Begin to itself and disables
 * itself, so it fires once.
 */
using UnityEngine;

public class DistanceBegin : MonoBehaviour {
	public float DistanceZ;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Player.me == null) {
			return;
		}
		if (Player.me.transform.position.z + DistanceZ > this.transform.position.z) {
			gameObject.SendMessage("Begin");
			this.enabled = false;
		}
	}
}
