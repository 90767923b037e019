/*
 * Drives an AI paddle toward a target point each physics step, with gain set by difficulty.
 * FixedUpdate does nothing while paused or while Puck.start is set; otherwise it times how long
 * the puck stays on the y > 0 and y <= 0 sides and advances a sine phase. It then calls NewBot to
 * choose the target and sets velocity proportional to the remaining offset. SetPosition lets other
 * code, such as PauseObjects after a reset, overwrite the target directly.
 */
using UnityEngine;

public class CoverMouseBot : MonoBehaviour
{
	private const float SLOW = 4;
	private const float MEDIUM = 8f;
	private const float FAST = 12f;
	
	public Transform puck;
	public GameObject content;
	public bool top;
	
	private Vector2 position;
	
	private Vector2 center;
	private Vector2 size;
	private float radius;
	
	/// <summary>
	/// Velocity gain per difficulty level; (int)Settings.difficult must be 0, 1 or 2 to index it.
	/// </summary>
	private float[] diffSpeed;
	
	/// <summary>
	/// counter is the phase fed to Mathf.Sin for the idle wobble; timeIn and timeOut hold the
	/// length of the current or latest stay on each side, and lastZone records the side seen last.
	/// </summary>
	private float counter, timeIn, timeOut;
	private bool lastZone;

	public void SetPosition(Vector2 vector)
	{
		position = vector;
	}
	
	private void Start()
	{
		diffSpeed = new float[]{SLOW, MEDIUM, FAST};
		position = GetComponent<Rigidbody2D>().position;
		center = new Vector2(content.transform.position.x, content.transform.position.y);
		size = content.GetComponent<BoxCollider2D>().size;
		radius = GetComponent<CircleCollider2D>().radius;
		// Outside bot mode the component disables itself, so FixedUpdate never runs.
		if(!Settings.vsBot)
		{
			enabled = false;
		}
		timeIn = 0;
		timeOut = 0;
	}
	
	private void FixedUpdate()
	{
		if(Pause.pause)
			return;
		
		if (Puck.start)
			return;
		
		// Crossing sides resets only the timer of the side just entered, so the other timer keeps
		// the length of the previous stay.
		if(puck.GetComponent<Rigidbody2D>().position.y > 0) //in zone
		{
			if(lastZone)
			{
				timeIn += Time.deltaTime;
			}
			else
			{
				timeIn = 0;
				lastZone = true;
			}
		}
		else 							  //out zone
		{
			if(!lastZone)
			{
				timeOut += Time.deltaTime;
			}
			else
			{
				timeOut = 0;
				lastZone = false;
			}
		}
		
		// Advances by 0.005 per physics step and wraps to 0 once it reaches 360.
		if (counter < 360)  
		{
			counter += 0.005f;
		}
		else 
		{
			counter = 0;
		}
		NewBot();
		
		// Velocity is gain times offset, so the paddle slows as it closes in: gain 8 with offset
		// (0.5, -1) gives velocity (4, -8).
		GetComponent<Rigidbody2D>().velocity = diffSpeed[(int)Settings.difficult] * (position - GetComponent<Rigidbody2D>().position);
	}

	private void OldBot()
	{
		// Chases the puck only while it is inside content's vertical span and further than the
		// paddle radius from either side edge; otherwise it parks at (0, ±6).
		if(puck.GetComponent<Rigidbody2D>().position.y > center.y - size.y/2
			&& puck.GetComponent<Rigidbody2D>().position.y < center.y + size.y/2)
		{
			if(puck.GetComponent<Rigidbody2D>().position.x < center.x - size.x/2 + radius
				|| puck.GetComponent<Rigidbody2D>().position.x > center.x + size.x/2 - radius)
			{
				position = new Vector2(0, top ? 6 : -6);
			}
			else
			{
				position = puck.GetComponent<Rigidbody2D>().position;
			}
		}
		else
		{
			position = new Vector2(0, top ? 6 : -6);
		}
	}
	
	private void NewBot()
	{
		// Branches are tried in order and the first match sets the target; a puck exactly at x =
		// 0, at or above y = 0, is targeted 0.3 to its right.
		if(puck.GetComponent<Rigidbody2D>().position.x == 0 && puck.position.y >= 0)
			position = new Vector2(puck.GetComponent<Rigidbody2D>().position.x + .3f, puck.GetComponent<Rigidbody2D>().position.y);
		else
			if((top ? puck.GetComponent<Rigidbody2D>().position.y > 7 : puck.GetComponent<Rigidbody2D>().position.y < -7)
			&& (puck.GetComponent<Rigidbody2D>().position.x > size.x/2 - 1f || puck.GetComponent<Rigidbody2D>().position.x < -size.x/2 + 1f))
			{
				position = new Vector2(0, top ? 6 : -6);
			}
			else
				if(puck.GetComponent<Rigidbody2D>().position.y > center.y - size.y/2
				&& puck.GetComponent<Rigidbody2D>().position.y < center.y + size.y/2)
				{
					position = puck.GetComponent<Rigidbody2D>().position;
				}
				else
				if(timeIn > 0.2f && timeOut > 0.2f)
				{
					if(top)
					{
						if(timeIn > timeOut)
						{
							position.y = center.y + 2 + Mathf.Sin(counter);
						}
						else
						{
							position.y = center.y - 2 + Mathf.Sin(counter);
						}
						// x follows the puck pulled toward 0 by radius/4: radius 0.5 and puck x 2
						// give 2 - 2*0.5/4 = 1.75.
						position.x = puck.GetComponent<Rigidbody2D>().position.x - puck.GetComponent<Rigidbody2D>().position.x * radius / 4;
					}
					else
					{
						if(timeIn > timeOut)
						{
							position.y = center.y - 2 + Mathf.Sin(counter);
						}
						else
						{
							position.y = center.y + 2 + Mathf.Sin(counter);
						}
						position.x = puck.GetComponent<Rigidbody2D>().position.x - puck.GetComponent<Rigidbody2D>().position.x * radius / 4;
					}
				}
				else
				{
					// Fallback before both timers pass 0.2 s: wobble around center.y.
					position.y = center.y + Mathf.Sin(counter);
					position.x = puck.GetComponent<Rigidbody2D>().position.x - puck.GetComponent<Rigidbody2D>().position.x * radius / 4;
				}
	}
}
