/*
 * Once started as a coroutine, waits one second, then shows the result object.
 */
using UnityEngine;
using System.Collections;

public class CameraControl : MonoBehaviour {

	public GameObject result;

	IEnumerator GameOver () {
		yield return new WaitForSeconds (1.0f);
		result.SetActive (true);
	}
}
