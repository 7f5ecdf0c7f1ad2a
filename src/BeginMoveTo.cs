/*
 * On Begin, tweens this object to Target's position over Time seconds.
 */
using DG.Tweening;
using UnityEngine;

public class BeginMoveTo : MonoBehaviour {
	public Transform Target;
	public float Time = 0.2f;
	public void Begin () {
		transform.DOMove (Target.position, Time);
	}
}
