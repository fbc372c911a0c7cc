/*
 * Reacts to strikes on one body part of a stick figure. Hit, called from Glove or on a head
 * collision between opposing rigs, spawns a ring and blood at the point, halves time scale,
 * flashes the sprite red and deals 10 damage to the Stickman under the same root. Outside scene 2
 * it also moves the camera to the point. Update runs the flash while isPalpitin is set, and eases
 * the camera size toward 100 while CoolDown is cleared and toward 200 otherwise.
 */
using UnityEngine;
using System.Collections;

public class Bone : MonoBehaviour {

	public GameObject circleImg, BloodPrefab, SteamPrefab;
	private SpriteRenderer BoneImage;
	private Color _color;
	/// <summary>
	/// toRed drives green and blue down; redCount becomes 1 once full red is reached, so the next
	/// return to white ends the flash.
	/// </summary>
	private bool toRed = false;
	public bool isPalpitin;
	private int redCount = 0;
	private float BlinkSpeed = 5f;
	private Stickman stickman;
	public float CameraSize;
	private float t;
	private bool CoolDown = true;
	// Use this for initialization
	void Start () {
		stickman = transform.root.GetComponentInChildren<Stickman>();
		BoneImage = GetComponent<SpriteRenderer>();
		_color = BoneImage.color;
		CameraSize = Camera.main.orthographicSize;
	}

	public void Hit(Vector2 point)
	{
		if(!stickman.isDead)
		{
			StartCoroutine(SlowMotion());
			ShowCircleAtPoint(point);
			if(Application.loadedLevel != 2)
			{
				StartCoroutine(WatchMoment(point));
			}
			isPalpitin = true;
			redCount = 0;
			stickman.AudioHit();
			stickman.GetHit(10f);
		}
	}

	public void GloveHit(Vector2 point)
	{
		if(!stickman.isDead)
		{
			Instantiate(SteamPrefab, new Vector3(point.x,point.y), Quaternion.identity);
		}
	}

	void OnCollisionEnter2D (Collision2D coll) 
	{
		if (gameObject.name == "Head")
		{
			if(gameObject.transform.root.tag == "Player" && coll.transform.root.tag == "Bot" || gameObject.transform.root.tag == "Bot" && coll.transform.root.tag == "Player")
			{
				Hit(coll.contacts[0].point);
				Debug.Log("DamageOnHead");
			} 
		}
	}
	
	private IEnumerator WatchMoment (Vector2 pos) 
	{
		Camera.main.transform.position = new Vector3(pos.x, pos.y, -5);
		CoolDown = false;
		yield return new WaitForSeconds (.5f);
		t = 0;
		CoolDown = true;
	}
	
	private IEnumerator NumberIncrementer (bool isUp) 
	{
		if(CoolDown)
		{
			CoolDown = false;
			if(isUp)
			{
				CameraSize += 25;
			}
			else
			{
				CameraSize -= 25;
			}
			yield return new WaitForSeconds (.01f);
			CoolDown = true;
		}
	}


	// Update is called once per frame
	void Update () 
	{
		t += Time.deltaTime;
		CameraSize = Mathf.Clamp(CameraSize, 100f, 200f);
		if(isPalpitin)
		{
			HitAnimate();
		}

		if(Application.loadedLevel != 2)
		{
			if(CoolDown)
			{
				Camera.main.orthographicSize = Mathf.SmoothStep(Camera.main.orthographicSize, 200, t);
			}
			else
			{
				Camera.main.orthographicSize = Mathf.SmoothStep(Camera.main.orthographicSize, 100, t);
			}
		}
	}

	IEnumerator SlowMotion()
	{
		// Only starts at normal speed, so overlapping hits don't stack. WaitForSeconds counts
		// scaled time, so at 0.5 the slow-down lasts about two real seconds.
		if(Time.timeScale == 1.0f)
		{
			Time.timeScale = 0.5f;
			yield return new WaitForSeconds(1.0f);
			Time.timeScale = 1.0f;
		}
	}

	void HitAnimate()
	{
		// Example with BlinkSpeed 5, starting white: green and blue fall about 5 per second to 0
		// in roughly 0.2 s, which sets redCount. They then climb back to 1 and the flash stops, so
		// it lasts about 0.4 s.
		if(_color.g <= 0)
		{
			redCount = 1;
			toRed = false;
		}
		else if(_color.g >= 1)
		{
			if(redCount == 1)
			{
				isPalpitin = false;
				return;
			}
			else
			{
				toRed = true;
			}
		}
		
		if(!toRed)
		{
			_color.g += Time.deltaTime * BlinkSpeed;
			_color.b += Time.deltaTime * BlinkSpeed;
		}
		else
		{
			_color.g -= Time.deltaTime * BlinkSpeed;
			_color.b -= Time.deltaTime * BlinkSpeed;
		}
		BoneImage.color = _color;
	}

	void ShowCircleAtPoint(Vector2 point)
	{
		Instantiate(circleImg, point, Quaternion.identity);
		Instantiate(BloodPrefab, new Vector3(point.x,point.y), Quaternion.identity);
	}
}
