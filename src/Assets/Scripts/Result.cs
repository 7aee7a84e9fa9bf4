/*
 * On each enable, shows ads by system language (nend in Japanese, otherwise a 40% chance of a
 * Chartboost interstitial plus the AdMob ad), saves a new best score and fills both texts;
 * disabling hides those ads again.
 */
using UnityEngine;
using UnityEngine.UI;
using ChartboostSDK;

public class Result : MonoBehaviour {

	public int score;

	public Text scoreText;
	public Text bestText;

	AdMobManager admob;
	void OnEnable(){
		if (Application.systemLanguage == SystemLanguage.Japanese) {
			NendController.startNend();
		}else{
			if (Random.value < 0.4f){
				Chartboost.showInterstitial(CBLocation.Default);
			}
			admob = GameObject.Find ("AdMobManager").GetComponent<AdMobManager>();
			admob.show();
		}
		

		if (score > PlayerPrefs.GetInt ("BEST")) {
			PlayerPrefs.SetInt ("BEST", score);
		}
		scoreText.text = "SCORE\n\n" + score.ToString ();
		bestText.text = "BEST\n\n" + PlayerPrefs.GetInt ("BEST");
	}

	void OnDisable(){
		if (Application.systemLanguage == SystemLanguage.Japanese) {
			NendController.finishNend();
		} else {
			if (admob){
				admob.hide();
			}
		}
	}

}
