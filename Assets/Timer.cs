/*
 * Counts down from the time given to startTimer; once it reaches 0 or below, it pauses itself and
 * sends stopTime to the same object once.
 */
using UnityEngine;
			
public class Timer : MonoBehaviour {

	// タイマー
	private float timer;
	// タイマー停止中
	private bool paused = true;
	
	void Update(){
		if(paused){
			return;
		}

		timer -= Time.deltaTime;
		if(timer <= 0){
			paused = true;
			gameObject.SendMessage("stopTime");
		}
	}
	
	//スタート用
	public void startTimer(float time){
		timer = time;
		paused = false;
	}
}
