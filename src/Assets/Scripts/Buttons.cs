/*
 * Button handlers: Play loads scene 0, MoreGames opens GameFeat on Japanese-language systems and
 * Chartboost's more-apps page elsewhere, and Ranking posts the saved best score before showing the
 * board.
 */
using UnityEngine;
using ChartboostSDK;

public class Buttons : MonoBehaviour {

	void Play(){
		Application.LoadLevel( 0 );
	}


	void MoreGames(){
		if (Application.systemLanguage == SystemLanguage.Japanese)
			GameFeat.loadGF();
		else
			Chartboost.showMoreApps(CBLocation.Default);
	}


	void Ranking(){
		int score = PlayerPrefs.GetInt ("BEST");
		ScoreBoard.PostRanking (score);
		ScoreBoard.ShowRanking ();
	}
		
}
