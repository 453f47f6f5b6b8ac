/*
 * Keeps one static mouse origin shared by all callers; setInitPosition sets it, and each
 * getDeltaPosition call returns the movement from that origin and then moves the origin to the
 * given position.
 */
using UnityEngine;

public class MousePositionController {

	//MouseDown時にMouseDragのX座標移動量（差分）を取得すて代入しておく

	//マウスの位置Vector3型
	private static Vector3 mousePosition;
	//差分のVector3型
	private static Vector3 deltaPosition;

	//初期位置を登録する
	public static void setInitPosition(Vector3 position){
		mousePosition = position;
	}
	
	//マウスの移動量（差分）をVector3型で返す
	public static Vector3 getDeltaPosition(Vector3 position){
		//差分をとる
		deltaPosition = position - mousePosition;
		//毎回初期位置を保存
		mousePosition = position;
		//差分を戻す
		return deltaPosition;
	}
}
