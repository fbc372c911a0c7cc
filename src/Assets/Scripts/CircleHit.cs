/*
 * Hit-marker ring. Each frame it fades alpha by one per second and grows its scale by ten per
 * second; the object is removed 0.3 seconds later.
 */
using UnityEngine;

public class CircleHit : MonoBehaviour {

	// Use this for initialization
	private SpriteRenderer image;
	private Color _color;
	private bool tip = false;
	void Start () 
	{
		image = GetComponent<SpriteRenderer>();
		_color = image.color;
	}
	
	// Update is called once per frame
	void Update () 
	{
		_color.a-= Time.deltaTime * 1f;
		transform.localScale = new Vector3(transform.localScale.x + Time.deltaTime * 10f, transform.localScale.y + Time.deltaTime * 10f, transform.localScale.z);
		image.color = _color;
		Destroy(gameObject, 0.3f);
	}
}
