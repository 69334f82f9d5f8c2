/*
 * Moves a car forward at speed every frame, steering it toward the waypoint child indexed by i and
 * spinning its four wheels in step with speed. Each "waypoints" trigger it enters advances i, and
 * when i reaches the child count speed drops to zero.
 */
using UnityEngine;


public class Enemy_Car : MonoBehaviour {

	public float speed;
	public Transform waypoints;
	float rotation_speed = 1500.0f;
	/// <summary>
	/// Static, so all Enemy_Car instances share one index.
	/// </summary>
	public static int i;
	public GameObject flames;
	public float wheel_rotation_speed;
	public Transform[] wheels;

	bool flag;
	float saved_speed;

	// Use this for initialization
	void Start () 
	{
		print("waypoints childs count " + waypoints.childCount);
		i = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		transform.Translate(Vector3.forward * Time.deltaTime * speed);
		float step = 2.0f * Time.deltaTime;
		// Mathf.Min keeps the car aimed at the last waypoint once i runs past the end.
		Vector3 targetDir = waypoints.GetChild (Mathf.Min (i, waypoints.childCount - 1)).position - transform.position;
		Vector3 newDir = Vector3.RotateTowards (transform.forward, targetDir, step, 100.0f);
		transform.rotation = Quaternion.LookRotation (newDir);
		wheels[0].transform.Rotate(speed * wheel_rotation_speed * Time.deltaTime, 0 , 0);
		wheels[1].transform.Rotate(speed * wheel_rotation_speed * Time.deltaTime, 0, 0);
		wheels[2].transform.Rotate(speed * wheel_rotation_speed * Time.deltaTime, 0, 0);
		wheels[3].transform.Rotate(speed * wheel_rotation_speed * Time.deltaTime, 0, 0);
	}


	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "waypoints")
		{
			i++;
			print(i);
			if(waypoints.childCount == i)
			{
				speed = 0.0f;
			}

		}
	}
	public void stop_s()
	{
		if(speed>0)
		{
			saved_speed = speed;
		}
	}

	public void move_m()
	{
		speed = saved_speed;
	}
}
