using UnityEngine;

/// <summary>
/// Adds no behaviour; both callbacks are empty.
/// </summary>
public class RendaBtn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
