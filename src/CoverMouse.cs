/*
 * Each unpaused physics step sets the body's velocity to 8 times its offset from the target, which
 * Start or SetPosition sets.
 */
using UnityEngine;

public class CoverMouse : MonoBehaviour
{
	private const float SPEED = 8f;
	
	private Vector2 position;

	public void SetPosition(Vector2 vector)
	{
		position = vector;
	}
	
	private void Start()
	{
		position = GetComponent<Rigidbody2D>().position;
	}
	
	private void FixedUpdate()
	{
		if(Pause.pause)
			return;
		
		GetComponent<Rigidbody2D>().velocity = SPEED * (position - GetComponent<Rigidbody2D>().position);
	}
}
