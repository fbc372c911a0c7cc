/*
 * Keeps the camera centred on the midpoint of the two tracked players each frame, at its own
 * depth.
 */
using UnityEngine;

public class CameraView : MonoBehaviour {


public Transform player1;
public Transform player2;

	void LateUpdate () 
	{
		transform.position = new Vector3((player1.position.x + player2.position.x) / 2, (player1.position.y + player2.position.y) / 2, transform.position.z);
	}
}
