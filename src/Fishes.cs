/*
 * Moves the fish forward along its facing each frame and aims it at the children of wayPoints in
 * order, hiding each waypoint it touches, then loops to the first and reshows all after two
 * seconds.
 */
using UnityEngine;

public class Fishes : MonoBehaviour
{
	public Transform wayPoints;
	int i;
	float speed = 0.5f;
	// Use this for initialization
	void Start ()
	{
		transform.LookAt (wayPoints.GetChild (i));
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.Translate (Vector3.forward * speed * Time.deltaTime, Space.Self); 
	}

	void OnTriggerEnter (Collider col)
	{
		if (col.gameObject.tag == "Fishes WayPoints") {
			col.gameObject.SetActive (false);
			
			if (i < wayPoints.childCount - 1) {
				i++;
			} else {
				// The fish turns toward child 0 at once, so it is reshown now rather than waiting
				// for the delayed call.
				wayPoints.GetChild(0).gameObject.SetActive(true);
				Invoke("ActiveAllWayPoints", 2);
				i = 0;
			}
			
			transform.LookAt (wayPoints.GetChild (i));
		}
	}

	void ActiveAllWayPoints ()
	{
		foreach (Transform other in wayPoints.GetComponentInChildren<Transform>()) {
			other.gameObject.SetActive (true);
		}
	}
}
