/*
 * Counts down total_time seconds in the attached Text as minutes:seconds, then stores cond 1 and
 * loads GameOver half a second after the count reaches 0:00. While cond is 1 or 2, it stores the
 * elapsed seconds under "waqt".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class time_time : MonoBehaviour {

	public float total_time;
	float goal_time;
	int seconds;
	int minutes;
	Text waqt;
	// Use this for initialization
	void Start () 
	{
		goal_time = Time.time + total_time; 
	    waqt = GetComponent<Text> ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		int time_remaining = (int)(goal_time - Time.time);
		minutes = time_remaining / 60;
		seconds = time_remaining % 60; 
		if(minutes == 0 && seconds == 0)
		{
			PlayerPrefs.SetInt("cond",1);
			StartCoroutine("wait");
		}
		waqt.text = minutes.ToString() + ":" + seconds.ToString();
		if(PlayerPrefs.GetInt("cond") == 1 || PlayerPrefs.GetInt("cond") == 2)
		{
			// Elapsed time is total_time minus the time remaining, so with total_time 90 and 30
			// seconds left this stores 60.
			PlayerPrefs.SetInt("waqt", (int)(-(time_remaining - total_time)));
		}
		else if(PlayerPrefs.GetInt("cond") == 3)
		{
			PlayerPrefs.SetInt("waqt", (int)(total_time));
		}
	}

	IEnumerator wait ()
	{
		yield return new WaitForSeconds (0.5f);
		Application.LoadLevel("GameOver");
	}

}
