/*
 * Health, movement and death for one stick-figure rig. Player and Player2 add their
 * CrossPlatformInput axes to the rigidbody velocity each physics step, while a Bot pushes sideways
 * toward the player's first child with an impulse. Bone calls GetHit. When damage would take HP to
 * zero or below, Death marks the rig dead and removes every hinge joint under its root so it
 * collapses. Two seconds later it reports the result to the GameController.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

[SelectionBase]
public class Stickman : MonoBehaviour {

	public float HP = 500f;
	private GameController gameC;
	private Rigidbody2D mRigidBody;
	public Rigidbody2D BodyRigidBody;
	private float z = 1f;
	public StickManType StickMan;
	private GameObject Player;
	private AudioSource audioSystem;
	public AudioClip Punch;
	public bool isDead;

	private float y;
	private float x;
	// Use this for initialization
	void Start () 
	{
		gameC = GameObject.Find("GameController").GetComponent<GameController>();
		mRigidBody = GetComponent<Rigidbody2D>();
		BodyRigidBody = transform.root.GetComponent<Rigidbody2D>();
		audioSystem = GetComponentInParent<AudioSource>();

		if(StickMan ==  StickManType.Bot)
		{
			// A Bot needs an object named Player with at least one child to exist when it starts.
			Player = GameObject.Find("Player").transform.GetChild(0).gameObject;
		}
	}

	void OnCollisionEnter2D (Collision2D coll) 
	{
		if(coll.transform.root.tag == "Border")
		{
			// Touching a Border object puts the body to sleep and wakes it again at once.
			mRigidBody.Sleep();
			mRigidBody.WakeUp();
		}
	}

	public void AudioHit()
	{
		audioSystem.PlayOneShot(Punch);
	}

	public void GetHit(float damage)
	{
		// Example: at HP 10, a hit of 10 subtracts nothing and kills, because HP must exceed the
		// damage to survive.
		if(HP > damage)
		{
			HP -= damage;
		}
		else
		{
			Death();
		}
	}

	void Death()
	{
		isDead = true;
		HingeJoint2D[] joints = transform.root.GetComponentsInChildren<HingeJoint2D>();
		foreach(HingeJoint2D j in joints)
		{
			Destroy(j);
		}
		if(StickMan == StickManType.Player || StickMan == StickManType.Player2)
		{
			Invoke("Finish", 2f);
		}
		else
		{
			Invoke("Win", 2f);
		}
		
	}

	void Win()
	{
		if(Application.loadedLevel == 2)
		{
			gameC.Finish("You are Winner!");
		}
		else
		{
			gameC.Finish("You are Winner!");
		}
	}
	
	void Finish()
	{
		if(Application.loadedLevel == 2)
		{
			string player = string.Empty;
			// In scene 2 the dead rig names the other side as winner, so a dead Player means
			// PLAYER2 wins.
			if(StickMan == StickManType.Player)
			{
				player = "PLAYER2";
			}
			else
			{
				player = "PLAYER1";
			}
			gameC.Finish("Winner - " + player);
		}
		else
		{
			gameC.Lose();
		}
	}

	void FixedUpdate () 
	{
		if(StickMan == StickManType.Player)
		{
		float x = CrossPlatformInputManager.GetAxis("Horizontal");
		float y = CrossPlatformInputManager.GetAxis("Vertical");
		Vector2 forceVector = new Vector2(x,y);
		mRigidBody.velocity += forceVector*7f;
		}
		else if (StickMan == StickManType.Player2)
		{
			float x = CrossPlatformInputManager.GetAxis("Horizontal2");
			float y = CrossPlatformInputManager.GetAxis("Vertical2");
			Vector2 forceVector = new Vector2(x,y);
			mRigidBody.velocity += forceVector*7f;
		}
		else if(StickMan == StickManType.Bot)
		{
			float speed = 500f;
			Vector2 normalized = new Vector2();
			if(transform.position.x > Player.transform.position.x)
			{
				normalized = transform.up;
			}
			else
			{
				normalized = -transform.up;
			}
			if(transform.position.x > Player.transform.position.x)
			{
				normalized = -transform.right;
			}
			else
			{
				normalized = transform.right;
			}
			
			mRigidBody.AddForce(normalized * speed, ForceMode2D.Impulse);
		}
		
	}
}

public enum StickManType
{
	Bot, Player, Player2
}
