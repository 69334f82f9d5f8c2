/*
 * Calls AddsCalling.SplasAds, then loads MainMenu after 2.5 seconds.
 */
using UnityEngine;

public class splash : MonoBehaviour {
	// Use this for initialization
	void Start () 
	{
		AddsCalling.SplasAds ();
		Invoke("MyMain",2.5f);
	}

	void MyMain () 
	{
		Application.LoadLevel ("MainMenu");
	}
}
