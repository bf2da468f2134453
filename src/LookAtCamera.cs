/*
 * Turns this object toward the MainCamera-tagged object at start and every six seconds after.
 */
using UnityEngine;

public class LookAtCamera : MonoBehaviour 
{
	Transform mainCamera;
	void Start () 
	{
		mainCamera = GameObject.FindWithTag("MainCamera").transform;
		InvokeRepeating("LookCamera", 0f, 6.0f);
	}

	void LookCamera()
	{
		transform.LookAt(mainCamera);
	}
}
