/*
 * Drives the horse from four on-screen direction buttons. Each pointer-down handler sets a held
 * flag, starts an animation and enables the audio source. Update polls the flags every frame and
 * calls the movement methods, so the horse moves for as long as a button is held. Up and Down
 * clear each other, as do Left and Right, but a forward or back flag can be held together with a
 * turn flag. Releasing Up, Left or Right returns to the idle animation and disables audio only
 * when no flag on the other axis is still held; releasing Down always does both.
 */
using UnityEngine;

public class Controls : MonoBehaviour {

	public GameObject horse;
	public float speed;
	public float back_speed;
	public float rotate_angle;
	public float rotation_speed;
	public AudioClip run;


	bool pointerUp;
	bool pointerDown;
	bool pointerLeft;
	bool pointerRight;
	AudioSource source;


	// Use this for initialization
	void Start () 
	{
		source = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.GetComponent<AudioSource>().gameObject.SetActive(true);
		if(pointerUp == true)
		{
			Up();
		}

		if(pointerDown == true)
		{
			Down();
		}

		if(pointerLeft == true)
		{
			Left();
		}
	  
		if(pointerRight == true)
		{
			Right();
		}
	}

	public void Up()
	{
		// Time.deltaTime makes speed a distance per second along the horse's local forward axis,
		// so speed 10 at 50 frames per second moves 0.2 units a frame.
		horse.transform.Translate(Vector3.forward * Time.deltaTime * speed);	
	}

	public void Down()
	{
		horse.transform.Translate(Vector3.back * Time.deltaTime * back_speed);	
	}

	public void Left()
	{
		// Left turns about the up axis by -rotate_angle degrees per second and also moves forward
		// at rotation_speed, so a turn traces an arc instead of spinning in place.
		horse.transform.Rotate(Vector3.up, -rotate_angle * Time.deltaTime);
		horse.transform.Translate(Vector3.forward * Time.deltaTime * rotation_speed);
	}

	public void Right()
	{
		horse.transform.Rotate(Vector3.up, rotate_angle * Time.deltaTime);
		horse.transform.Translate(Vector3.forward * Time.deltaTime * rotation_speed);
	}

	public void OnPointerDown_Up()
	{
		horse.GetComponent<Animation>().CrossFade("horse_galloping");
		pointerUp = true;
		pointerDown = false;
		GetComponent<AudioSource>().enabled = true;
	}

	public void OnPointerUp_Up()
	{
		if(pointerLeft == false && pointerRight == false)
		{
			horse.GetComponent<Animation>().CrossFade("horse_looking_around");
		}
		pointerUp = false;
		GetComponent<AudioSource>().enabled = pointerLeft || pointerRight;
	}

	public void OnPointerDown_Down()
	{
		horse.GetComponent<Animation>().CrossFade("horse_walk");
		pointerDown = true;
		pointerUp = false;	
		GetComponent<AudioSource>().enabled = true;
	}

	public void OnPointerUp_Down()
	{
		horse.GetComponent<Animation>().CrossFade("horse_looking_around");
		pointerDown = false;	
		GetComponent<AudioSource>().enabled = false;
	}

	public void OnPointerDown_Left()
	{
		horse.GetComponent<Animation>().CrossFade("horse_galloping");
		pointerLeft = true;
		pointerRight = false;
		GetComponent<AudioSource>().enabled = true;
	}

	public void OnPointerUp_Left()
	{
		if(pointerUp == false && pointerDown == false)
		{
			horse.GetComponent<Animation>().CrossFade("horse_looking_around");
		}
		pointerLeft = false;
		GetComponent<AudioSource>().enabled = pointerUp || pointerDown;
	}

	public void OnPointerDown_Right()
	{
		horse.GetComponent<Animation>().CrossFade("horse_galloping");
		pointerRight = true;
		pointerLeft = false;
		GetComponent<AudioSource>().enabled = true;
	}

	public void OnPointerUp_Right()
	{
		if(pointerUp == false && pointerDown == false)
		{
			horse.GetComponent<Animation>().CrossFade("horse_looking_around");
		}
		pointerRight = false;
		GetComponent<AudioSource>().enabled = pointerUp || pointerDown;	
	}
}
