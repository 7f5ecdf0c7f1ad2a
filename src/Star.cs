/*
 * Collectible star: on hit it reports itself to the player, hides itself, and plays the pickup
 * sound at the camera.
 */
using UnityEngine;

public class Star : MonoBehaviour {
	
	public int Id;

	void Start(){
		
	}

	void Update(){
		
	}

	/// <summary>
	/// Player第一次撞击到星星触发事件
	/// （只被触发一次）
	/// </summary>
	public void OnHit(){
		Player.me.OnStarEnter(this);
		gameObject.SetActive(false);

		SoundManager.Me.Play("Sound/pickstar", PlayerCamera.me.transform.position);
	}

}
