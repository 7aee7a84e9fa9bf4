/*
 * Keeps the first instance across scene loads; copies that awake after its Start has cleared the
 * static flag destroy themselves.
 */
using UnityEngine;
using ChartboostSDK;

public class AppManager : MonoBehaviour {



	public static bool firstawaked = true;
	void Awake () {
		if ( firstawaked ) {
			DontDestroyOnLoad( this.gameObject );
		} else {
			Destroy( this.gameObject );
		}
	}
	
	void Start () {
		if (firstawaked) {
			firstawaked = false;
		}
	}
}
