/*
 * Recycles a floor once it leaves view: it gets a random length and is placed past the current
 * lead floor, which all spawners share through a static field, then becomes the new lead.
 */
using UnityEngine;

public class Spawner : MonoBehaviour {

	
	public float minHeight;
	public float maxHeight;
	public float minDistance;
	public float maxDistance;
	public float minLength;
	public float maxLength;
	static Transform headFloor;


	// Use this for initialization
	void Start () {
		headFloor = GameObject.FindGameObjectWithTag ("LeadFloor").transform ;

	}
	

	void OnBecameInvisible(){
		float scaleX = Random.Range (minLength, maxLength);
		transform.localScale = new Vector3 (scaleX, 0.2f, 1.0f);

		float distance = (headFloor.localScale.x + transform.localScale.x)/2 + Random.Range (minDistance, maxDistance);

		// The random height is capped at 3 above the lead floor's height, so a floor never sits
		// more than 3 higher than the one before it.
		float height = Mathf.Clamp (Random.Range (minHeight, maxHeight),minHeight, headFloor.position.y + 3.0f);

		Vector3 pos = headFloor.position + Vector3.right * distance;
		pos.y = height;
		transform.position = pos;

		headFloor = transform;

	}
}
