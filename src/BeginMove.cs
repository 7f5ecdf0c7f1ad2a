/*
 * Moves an object back and forth along x between LeftMax and RightMax once Begin is called.
 * FixedUpdate steps it each physics tick toward currentDirection. When it crosses a bound,
 * ChangeDirection puts it back on that bound, reverses direction, optionally turns it to face the
 * new way, and stops it for edgeWaitTime before Begin resumes motion.
 */
using UnityEngine;

public enum Move_Direction{
	right = 1,
	left = 0,
}

/// <summary>
/// Begins the move.
/// </summary>
public class BeginMove : MonoBehaviour {


	/// <summary>
	/// Copied into currentDirection in Start, which also sets the initial facing.
	/// </summary>
	public Move_Direction startDirection;
	[Header("眼睛向右看")]
	public bool IsLookDirection = false;
	public float Speed = 10;
	public float edgeWaitTime = 1f;
	public float LeftMax = -5f;
	public float RightMax = 5f;
	bool isStart;
	Move_Direction currentDirection;
	Vector3 tempPos;

	public void Begin(){
		isStart = true;
	}

	public void ChangeDirection(){
		// Snapping x to the crossed bound keeps overshoot from adding up: moving left to -5.2 with
		// LeftMax -5 resets x to -5 and heads right.
		if (currentDirection == Move_Direction.left) {
			currentDirection = Move_Direction.right;
			tempPos = transform.position;
			tempPos.x = LeftMax;
			transform.position = tempPos;
		}else if (currentDirection == Move_Direction.right) {
			currentDirection = Move_Direction.left;
			tempPos = transform.position;
			tempPos.x = RightMax;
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
		if (currentDirection == Move_Direction.right) {
			transform.LookAt(transform.position + Vector3.right);
		}else {
			transform.LookAt(transform.position + (-Vector3.right));
		}
	}

	void FixedUpdate(){
		if (isStart) {
			Vector3 MoveDirection = (currentDirection == Move_Direction.right) ? Vector3.right : -Vector3.right;
			transform.position += MoveDirection * Speed * Time.fixedDeltaTime;
			if (transform.position.x < LeftMax || transform.position.x > RightMax) {
				ChangeDirection ();
			}
		}
	}

	public void Awake(){
	}

	public void Start(){
		currentDirection = startDirection;
		LookDirection ();
	}
}
