/*
 * Holds the button handlers shared by menus, levels and the game-over screen, and each handler
 * that changes scene shows the loading object first. Start sets timeScale back to 1, which undoes
 * Pause, and on Level20 sets "next" to 1 for the game-over screen.
 */
using UnityEngine;

public class Level_Manager : MonoBehaviour {

	public GameObject exit_dialoude;
	public GameObject ads;
	public GameObject loading;
	public GameObject pause_panel; 
	// Use this for initialization
	void Start () 
	{
		Time.timeScale = 1;
		if(Application.loadedLevelName == "Level20" && PlayerPrefs.GetInt("next") == 0)
		{
			PlayerPrefs.SetInt("next", 1);
		}

	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Application.loadedLevelName == "MainMenu")
		{
			if(Input.GetKey(KeyCode.Escape))
			{
			exit_dialoude.gameObject.SetActive(true);
			}
		}
	}

	public void More_Games()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample+Games");
	}


	public void Play()
	{
		// The first Play call, while "ACU" is 0, shows the ads object and sets the key, so every
		// later call shows an interstitial instead.
		if(PlayerPrefs.GetInt("ACU") == 0)
		{
			ads.SetActive(true);
			PlayerPrefs.SetInt("ACU",1);
		}

		else
		{
			AdMediator.showInterstitial();
		}

		loading.gameObject.SetActive(true);
		Application.LoadLevel("Level Selection");
	}
	

	public void Main_Yes()
	{
		print("Quit");
		Application.Quit();
	}

	public void Main_no()
	{
		exit_dialoude.gameObject.SetActive(false);
	}

	public void Menu()
	{
		loading.gameObject.SetActive(true);
		Application.LoadLevel("MainMenu");
	}

	public void Restart()
	{
		loading.gameObject.SetActive(true);
		Application.LoadLevel(Application.loadedLevel);
	}

	public void Next()
	{
		loading.gameObject.SetActive(true);
		// Increments the stored level before loading, so from level 4 this saves 5 and loads
		// "Level5".
		PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
		Application.LoadLevel("Level" + PlayerPrefs.GetInt("Level").ToString());
	}

	public void Restart_GameOver()
	{
		loading.gameObject.SetActive(true);
		Application.LoadLevel("Level" + PlayerPrefs.GetInt("Level").ToString());
	}

	public void Pause()
	{
		pause_panel.gameObject.SetActive(true);
		AdMediator.showInterstitial();
		// A timeScale of 0 freezes all movement based on Time.deltaTime until Resume restores 1.
		Time.timeScale = 0;
	}

	public void Resume()
	{	
		pause_panel.gameObject.SetActive(false);
		Time.timeScale = 1;
	}

}
