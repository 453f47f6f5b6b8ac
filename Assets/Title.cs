/*
 * Creates the ad icon view at a vertical position of 45/68 of the screen height, in integer math,
 * and shows it; Stage and Result hide it again.
 */
using UnityEngine;

public class Title : MonoBehaviour {
	
	void Awake () {			
		//画面下部にアイコンを表示する
		int positionY = Screen.height * 45 / 68;      
		//apptag、サイズ、影の座標指定、デバッグフラグ
		ImobileIconController.createAdIcon (1234567899, 5, 0 , positionY , 0, 0, 0, 0, false); 
		ImobileIconController.setIconViewEnabled (1234567899, true); 	
	}
}
