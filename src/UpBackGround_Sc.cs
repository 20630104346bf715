/*
 * Moves the background forward by twice width on x once the main camera is width or more ahead of
 * it, so the background repeats as the camera moves.
 */
using UnityEngine;

public class UpBackGround_Sc : MonoBehaviour 
{
	public float width;
	private GameObject cam;
	private float distance;

		void Start ()
		{
        cam = GameObject.Find ("Main Camera");
		}
	
	void LateUpdate () 
	{
	distance = cam.transform.position.x - gameObject.transform.position.x; 
	if(distance>=width)
	{
	transform.position = new Vector3 (transform.position.x+width*2, transform.position.y, transform.position.z );
	}
	
	}
}
