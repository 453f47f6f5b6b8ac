/*
 * Draws an integer as a row of digit sprites, one per decimal digit, laid out right to left from
 * numberPosition. Each digit gets a material loaded by its value. Sprites are kept in a table
 * keyed by digit index, and every sprite gets numberTag so that dynamicNumberAllDestroy can remove
 * the whole row by tag.
 */
using UnityEngine;
using System.Collections;

public class DynamicNumber : MonoBehaviour {
	private Vector3 numberPosition;
	private Vector3 numberScale;
	private string numberTag;
	private Hashtable numberTable;

	/// <summary>
	/// Sets the layout and tag, and starts with an empty sprite table.
	/// </summary>
	public DynamicNumber(Vector3 position, Vector3 scale, string tag){
		numberPosition = position;
		numberScale = scale;
		numberTag   = tag;
		numberTable = new Hashtable();
	}

	public void setNumberPosition(Vector3 position){
		numberPosition = position;
	}

	public void setNumberScalse(Vector3 scale){
		numberScale = scale;
	}

	public void dispDynamicNumber(int score){
		string scoreText;
		scoreText = score.ToString();
		int number_length = scoreText.Length;

		for (int i = 0; i < number_length; i++) {
			// For 345 at i = 1: 345 % 100 = 45, then 45 / 10 = 4.5, which is floored to 4 when the
			// material is loaded.
			float digit = score % Mathf.Pow(10, i+1) / Mathf.Pow(10, i);

			Material material = Resources.Load("Materials/DynamicNumber/number"+Mathf.Floor(digit)) as Material;

			// Each higher digit sits numberScale.x*10 further left, so index 0, the ones digit, is
			// rightmost.
			float x = numberPosition.x - numberScale.x*10.0f*i;
			// Sprites are cached by digit index, so later calls reuse them and only swap material,
			// position and scale.
			GameObject numberObj = (GameObject)numberTable[i.ToString()];
			if(numberObj == null){
				GameObject prefab = Resources.Load("Prefab/number") as GameObject;
				numberObj = Instantiate(prefab, new Vector3(x, numberPosition.y, numberPosition.z),Quaternion.Euler(90.0f, 180.0f, 0.0f)) as GameObject;
				// The key is the digit index as a string, and the lookup above uses the same key.
				numberTable.Add(i.ToString(),numberObj);
			}
			numberObj.transform.position = new Vector3(x, numberPosition.y, numberPosition.z);

			numberObj.renderer.material = material;
			numberObj.transform.localScale = numberScale;
			// Tagging every sprite lets dynamicNumberAllDestroy find them all later.
			numberObj.tag = numberTag;
		}
	}

	public void dynamicNumberAllDestroy(string tag){
		if (GameObject.FindGameObjectsWithTag (tag) != null) {
			GameObject[] taggedObjects = GameObject.FindGameObjectsWithTag (tag);
			foreach (GameObject obj in taggedObjects) {
				Destroy (obj);
			}
		}
	}
}
