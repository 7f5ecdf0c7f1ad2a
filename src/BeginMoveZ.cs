/*
 * Runs the same back-and-forth patrol as BeginMove, but along z, with bounds given relative to the
 * starting position. Awake shifts backMax and forwardMax by the initial z. FixedUpdate steps
 * toward the current direction. ChangeDirection clamps to the crossed bound, reverses, and waits
 * edgeWaitTime before Begin resumes motion.
 */
using UnityEngine;

public enum Move_DirectionZ{
	forward = 1,
	back = 0,
}

/// <summary>
/// Begins the move.
/// </summary>
public class BeginMoveZ : MonoBehaviour {


	public Move_DirectionZ startDirection;
	public float Speed = 10;
	[Header("眼睛向右看")]
	public bool IsLookDirection = false;
	public float edgeWaitTime = 1f;
	public float backMax = -5f;
	public float forwardMax = 5f;
	bool isStart;
	Move_DirectionZ currentDirection;
	Vector3 tempPos;

	public void Begin(){
		isStart = true;
	}

	public void ChangeDirection(){
		// Uses the same clamp as BeginMove: overshooting forward to 15.1 with forwardMax 15 resets
		// z to 15 and heads back.
		if (currentDirection == Move_DirectionZ.back) {
			currentDirection = Move_DirectionZ.forward;
			tempPos = transform.position;
			tempPos.z = backMax;
			transform.position = tempPos;
		}else if (currentDirection == Move_DirectionZ.forward) {
			currentDirection = Move_DirectionZ.back;
			tempPos = transform.position;
			tempPos.z = forwardMax;
			transform.position = tempPos;
		}
		LookDirection ();
		{
			isStart = false;
			Invoke ("Begin", edgeWaitTime);
		}
	}

	public void OnWaitCallBack(object value){
		Debug.LogError("33");
		Begin ();
	}

	void Update(){
	}
		

	void LookDirection(){
		if (!IsLookDirection) {
			return;
		}
		if (currentDirection == Move_DirectionZ.forward) {
			transform.LookAt(transform.position + Vector3.forward);
		}else {
			transform.LookAt(transform.position + (-Vector3.forward));
		}
	}

	void FixedUpdate(){
		if (isStart) {
			Vector3 MoveDirection = (currentDirection == Move_DirectionZ.forward) ? Vector3.forward : -Vector3.forward;
			transform.position += MoveDirection * Speed * Time.fixedDeltaTime;
			if (transform.position.z < backMax || transform.position.z > forwardMax) {
				ChangeDirection ();
			}
		}
	}

	public void Awake(){
		//返回地址开始
		backMax += transform.position.z;
		// Turns the offsets into world z bounds: starting at z = 10 with the defaults gives a
		// range of 5 to 15. Awake runs once per component, so the shift is applied once.
		forwardMax += transform.position.z;
	}

	public void Start(){
		currentDirection = startDirection;
		LookDirection ();
	}
}
