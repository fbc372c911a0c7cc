using UnityEngine;

public class CameraView : MonoBehaviour {


public Transform player1;
public Transform player2;

	void LateUpdate () 
	{
	}
}
