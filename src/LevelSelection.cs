/*
 * Runs the level-selection screen with raycasts instead of UI events. Each frame a ray is cast
 * from the mouse position, and on press or release the hit collider is compared with the level
 * tiles and buttons. Start makes sure at least level 1 is unlocked and hides the lock overlay,
 * child 0, on each unlocked tile. Pressing an unlocked tile stores its number under "Level" and
 * loads that level after one second. The back button returns to MainMenu, and Escape goes to
 * SelectVehicle.
 */
using UnityEngine;
using System.Collections;

public class LevelSelection : MonoBehaviour {

	public int levelNum = 1;
	public GameObject leftButton;
	public GameObject rightButton;
	public GameObject page1;
	public GameObject page2;					
	public GameObject[] Levels;
	public TextMesh RaceLeftText;
	public GameObject backButton;
	public GameObject nextButton;
	public GameObject loading;
	public TextMesh earning;
	public int pageNo;

	RaycastHit hit;
	Ray myRay ;
	int unlockLevelNum;
	int level_1_races_count = 5;
	int level_2_races_count = 8;
	int level_3_races_count = 12;
	int level_4_races_count = 15;
	int level_5_races_count = 20;
	public GameObject lockDialog;
	public GameObject lockDialogOkButton;

	public Transform navi_Bars;
	public Transform levels;

	void Start () 
	{
		PlayerPrefs.SetFloat("xaxis",0);
		// A missing "UnlockedLevel" key reads as 0, so the first run writes 1 to make level one
		// playable.
		if(PlayerPrefs.GetInt("UnlockedLevel") == 0)
		{
			PlayerPrefs.SetInt("UnlockedLevel", 1);
			unlockLevelNum = PlayerPrefs.GetInt("UnlockedLevel");
		}

		else
		{
			unlockLevelNum = PlayerPrefs.GetInt("UnlockedLevel");
		}

		for(int i= 0; i < PlayerPrefs.GetInt("UnlockedLevel");i++)
		{
			for(int j=0;j<2;j++)
			{
				Levels[i].transform.GetChild(0).gameObject.SetActive(false);
			}
		}
		PlayerPrefs.SetInt("racer", 0);
		pageNo = 1;
		levelNum = 1;
		unlockLevels(unlockLevelNum);
	}

	void Update () 
	{
		// Inside the range the strip moves 40 times the "xaxis" value per second, and the two
		// checks below snap any overshoot back to the nearest bound, so -60 becomes -58.51.
		if(levels.transform.localPosition.x >= -58.51f)
		{
			if(levels.transform.localPosition.x <= 0)
			{
				levels.transform.Translate(PlayerPrefs.GetFloat("xaxis") * Time.deltaTime * 40, 0 , 0);
			}
		}

		if(levels.transform.localPosition.x <= -58.51f)
		{
			levels.transform.localPosition = new Vector3(-58.51f , levels.transform.localPosition.y , levels.transform.localPosition.z);
		}

		if(levels.transform.localPosition.x >= 0)
		{
			levels.transform.localPosition = new Vector3(0 , levels.transform.localPosition.y , levels.transform.localPosition.z);
		}
		myRay = Camera.main.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(myRay,out hit))
		{
			if(Input.GetMouseButtonDown(0))
			{
				buttonDownFunction(hit);
			}

			if(Input.GetMouseButtonUp(0))
			{
				buttonUpFunction(hit);
			}
			setButtons();
		}

		if(Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel("SelectVehicle");
		}
	}

	IEnumerator waitandload()
	{
		yield return new WaitForSeconds(1);
		Application.LoadLevel("Level" + levelNum);
	}

	void buttonUpFunction(RaycastHit mhit)
	{
		if(mhit.collider.gameObject == backButton.gameObject)
		{
			StartCoroutine("waitandplay1");
		}

		if(mhit.collider.gameObject == lockDialogOkButton.gameObject)
		{
			lockDialog.SetActive(false);
		}

	}

	void buttonDownFunction(RaycastHit mhit)
	{
		for(int i= 0; i< Levels.Length;i++)
		{
			if(mhit.collider.gameObject == Levels[i].gameObject)
			{

				setLevelDefault();
				// Tiles are indexed from zero, so Levels[2] selects level 3; a tile above
				// unlockLevelNum only records its number and loads nothing.
				levelNum = i + 1;
				Debug.Log("Level Number "+ levelNum +" is Clicked ");
				PlayerPrefs.SetInt("Level", levelNum);

				if(unlockLevelNum >= levelNum)
				{
					loading.SetActive(true);
					StartCoroutine("waitandload");
				}

				else
				{
				}
			}
		}

		if(mhit.collider.gameObject == backButton.gameObject)
		{
			StartCoroutine("waitandplay1");
		}

		if(mhit.collider.gameObject == nextButton.gameObject)
		{
			// levelNum stays 1 until a tile is pressed, and the lock dialog appears when the
			// chosen level is still locked.
			if(unlockLevelNum >= levelNum)
			{
				StartCoroutine("waitandplay");
			}

			else
			{
				lockDialog.SetActive(true);
			}
		}
	}

	void unlockLevels(int num)
	{
		for(int i =0; i < num; i++)
		{
			Levels[i].transform.GetChild(0).gameObject.SetActive(false);
		}
	}

	void setLevelDefault()
	{
		PlayerPrefs.SetInt("Level",1);
		for(int i=0 ; i < Levels.Length ; i++)
		{
			int num = i+1;
		}
	}

	IEnumerator waitandplay()
	{
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("Level"+levelNum);
	}

	IEnumerator waitandplay1()
	{
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("MainMenu");
	}

	public void setButtons()
	{
		if(pageNo == 1)
		{
		}

		if(pageNo == 2)
		{
		}

	}
}
