/*
 * Shows the score and elapsed seconds that the level scripts store under "earn" and "waqt" in two
 * text fields when the scene starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class Earning_Time : MonoBehaviour {

	public Text earn;
	public Text time;


	// Use this for initialization
	void Start () {

		if(PlayerPrefs.GetInt("cond") == 1)
		{
		}

		else if(PlayerPrefs.GetInt("cond") == 2)
		{
		}

		int money = PlayerPrefs.GetInt("earn");
		earn.text = money.ToString();
		int waqt = PlayerPrefs.GetInt("waqt");
		print(waqt);
		time.text = waqt.ToString() + " Sec"; 
	
	}

}
