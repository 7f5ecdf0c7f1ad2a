/*
 * When a collider tagged "Player" enters this trigger, sends Begin to every object in Targets,
 * ignoring those without a receiver.
 */
using UnityEngine;

public class TriggerBegin : MonoBehaviour {

	public GameObject[] Targets;

	void Awake () {
	}

	void Start () {
		
	}

	void Update () {
	}

	public void SetTrigger(){
		if (Targets.Length > 0) {
			for(int i = 0;i < Targets.Length;i++){
				Targets[i].SendMessage("Begin", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	void OnTriggerEnter(Collider other){
		if(other.tag == "Player"){
			SetTrigger ();
		}
	}
}
