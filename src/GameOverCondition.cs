/*
 * Shows an interstitial ad, then the times-up or level-cleared panel for "cond" 1 or 2. Clearing
 * the highest unlocked level unlocks the next one, up to 20, and the nested child is hidden on
 * level 20 or while "next" is 1.
 */
using UnityEngine;

public class GameOverCondition : MonoBehaviour {

	public GameObject levelCleared;
	public GameObject timesup;


	// Use this for initialization
	void Start () 
	{
		AdMediator.showInterstitial();

		if(PlayerPrefs.GetInt("cond") == 1)
		{
			timesup.gameObject.SetActive(true);
		}

		else if(PlayerPrefs.GetInt("cond") == 2)
		{
			levelCleared.gameObject.SetActive(true);
			if(PlayerPrefs.GetInt("Level") == PlayerPrefs.GetInt("UnlockedLevel") && PlayerPrefs.GetInt("UnlockedLevel") < 20)
			{
				PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel") + 1);
			}

			if(PlayerPrefs.GetInt("Level") == 20)
			{
				transform.GetChild(0).GetChild(0).GetChild(0).gameObject.SetActive(false);
			}

			if(PlayerPrefs.GetInt("next") == 1)
			{
				transform.GetChild(0).GetChild(0).GetChild(0).gameObject.SetActive(false);
				PlayerPrefs.SetInt("next", 0);
			}
		}

	}
}
