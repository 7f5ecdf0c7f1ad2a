/*
 * On Begin, parses Path as comma-separated integer distances and walks them as linear tweens,
 * turning 90 degrees toward TurnDirection between segments. Move tweens one segment and schedules
 * Next after the same duration, so segments chain through Invoke until PathIndex passes the last
 * entry. An empty Path means no movement.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class BeginMonkeyMove : MonoBehaviour {


	//移动方向
	public Move_Direction TurnDirection = Move_Direction.right;
	
	//运动路径
	public string Path = "";

	//旋转时间
	public float RotateTime = 0.25f;
	
	//移动速度
	public float speed;

	//移动方向
	private Vector3 MoveDirection;

	//角度Y
	private float angleY = 0;

	private List<int> pathArray = new List<int>(); 

	//是否开始移动
	bool isStart;

	//路径索引
	int PathIndex = 0;

	// Use this for initialization
	void Start () {
		
	}

	public void Begin(){
		//路径为空，不执行移动
		if (Path == "") {
			return;
		}
		MoveDirection = this.transform.forward;
		angleY = this.transform.eulerAngles.y;
		isStart = true;
		string[] path = Path.Split (',');
		pathArray.Clear ();
		foreach (string str in path) {
			pathArray.Add (int.Parse (str));
		}
		Move ();
	}


	/// <summary>
	/// 开始移动
	/// </summary>
	void Move(){
		// Duration is dis / speed, so 6 units at speed 3 take 2 seconds, and Invoke waits exactly
		// that long so Next starts as the tween ends.
		int dis = pathArray [PathIndex];
		transform.DOMove (transform.position + MoveDirection.normalized * dis, dis / speed).SetEase (Ease.Linear);
		Invoke ("Next", dis / speed);
	}

	/// <summary>
	/// 转向
	/// </summary>
	void Turn(){
		//判断方向
		if (TurnDirection == Move_Direction.right) {
			angleY += 90;
		} else {
			angleY -= 90;
		}
		transform.DORotate (new Vector3 (0, angleY, 0), RotateTime).SetEase (Ease.Linear);
		// Read before the rotation tween has moved anything, so the current right axis is the new
		// heading after a right turn and its negation after a left turn.
		MoveDirection = (TurnDirection == Move_Direction.right) ? transform.right : -transform.right;
	}

	/// <summary>
	/// 移动下一段
	/// </summary>
	void Next(){
		PathIndex++;
		if (PathIndex > pathArray.Count - 1) {
			//结束流程
			return;
		}
		Turn ();
		Move ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
