/*
 * Handles the player's horse: a 1.5-second rear-up with the canvas hidden, then scoring from
 * collisions. Hitting a "Blast" or "Destroy" object hands it to physics, plays a sound, adds
 * car_score or wood_score and destroys it after 7 seconds. Reaching mission_points stores cond 2
 * and loads GameOver after 2.5 seconds, while hitting "fankari" stores cond 1 and loads it at
 * once. Update copies the score to the label and to "earn" every frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Horse_Trigger_Collider : MonoBehaviour {

	public GameObject exp;
	public GameObject box;
	public GameObject metal ;
	public GameObject controls;
	public GameObject canvas;
	public Text score_text;
	public int mission_points;
	public int car_score;
	public int wood_score;
	int score;
	public AudioClip blast;
	public AudioClip wood;
	public AudioClip wall;
	public AudioClip ehh;
	AudioSource source;
	public float vol;
	bool popup_shown;
	// Use this for initialization
	void Awake () 
	{
		source = GetComponent<AudioSource> ();
	}

	void Start () 
	{
		// Child 5 is shown only for the first 1.5 seconds, because the animation coroutine hides
		// it again when it reveals the canvas.
		transform.GetChild (5).gameObject.SetActive(true);
		GetComponent<Animation>().CrossFade("horse_rear_up");
		canvas.gameObject.SetActive(false);
		StartCoroutine("animation");
		source.PlayOneShot(ehh, vol);
	}
	
	// Update is called once per frame
	void Update () {
		score_text.text = score.ToString();
		PlayerPrefs.SetInt("earn", score);
	}


	void OnCollisionEnter(Collision col)
	{
		print (col.gameObject.tag);
		if(col.gameObject.tag == "Blast")
		{
			// Retagging to "Free" stops the same object from scoring again while it lingers for
			// the 7-second destroy delay.
			col.gameObject.tag = "Free";
			col.gameObject.GetComponent<Rigidbody>().isKinematic = false;
			source.PlayOneShot(blast, vol);
			GameObject e = (GameObject)Instantiate(exp, col.gameObject.transform.position,col.transform.rotation);
			Destroy(e,3);
			Destroy(col.gameObject,7);
			score = score + car_score;
			if(score >= mission_points)
			{
				PlayerPrefs.SetInt("cond", 2);
				StartCoroutine("game_over");
				// Disabling controls at the win threshold stops input during the 2.5-second wait
				// before the scene changes.
				canvas.transform.GetChild(10).gameObject.SetActive(true);
				controls.SetActive(false);
			}
			// popup_shown blocks another popup until wait clears it after 1 s, so rapid hits show a
			// single popup.
			if(popup_shown == false)
			{
				popup_shown = true;
				metal.gameObject.SetActive(true);
				StartCoroutine("wait");
			}
		}

		if(col.gameObject.tag == "Destroy")
		{
			col.gameObject.tag = "Free";
			col.gameObject.GetComponent<Rigidbody>().isKinematic = false;
			source.PlayOneShot(wood, vol);
			Destroy(col.gameObject,7);
			score = score + wood_score;
			if(score >= mission_points)
			{
				PlayerPrefs.SetInt("cond", 2);
				StartCoroutine("game_over");
				canvas.transform.GetChild(10).gameObject.SetActive(true);
				controls.SetActive(false);
			}

			if(popup_shown == false)
			{
				popup_shown = true;
				box.gameObject.SetActive(true);
				StartCoroutine("wait");
			}

		}

		if (col.gameObject.tag == "Wall") 
		{
			source.PlayOneShot(wall, vol);
		}

		if(col.gameObject.tag == "fankari")
		{
			PlayerPrefs.SetInt("cond", 1);
			Application.LoadLevel("GameOver");
		}
	}

	IEnumerator wait ()
	{
		yield return new WaitForSeconds (1);
		popup_shown = false;
		metal.gameObject.SetActive(false);
		box.gameObject.SetActive(false);
	}

	IEnumerator animation () 
	{
		yield return new WaitForSeconds (1.5f);
		canvas.gameObject.SetActive(true);
		transform.GetChild (5).gameObject.SetActive(false);
	}

	IEnumerator game_over ()
	{
		yield return new WaitForSeconds (2.5f);
		Application.LoadLevel("GameOver");
	}

}
