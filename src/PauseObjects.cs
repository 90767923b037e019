/*
 * Freezes and restores a Rigidbody2D for Pause and moves the object to a new spot, either at once
 * or with a fade.
 */
using UnityEngine;

public class PauseObjects : MonoBehaviour
{
    private Vector2 velocity;
    private Vector2 newPos;
    private Rigidbody2D body;
    private SpriteRenderer sRend;
    private bool paused;
    private float t;

    void Start()
    {
        body = GetComponent<Rigidbody2D>();
        paused = false;
        sRend = GetComponent<SpriteRenderer>();
    }

	public void DoPause()
	{
		// Guards against a second pause overwriting the saved velocity with zero.
		if(paused) return;
		
		paused = true;
		velocity = body.velocity;
		body.velocity = Vector2.zero;
		body.isKinematic = true;
	}
	
	public void DoContinue()
	{
		paused = false;
        // Unity's overloaded == is true for a destroyed component, so a destroyed object is
        // skipped after the flag is cleared.
        if(this == null) return;
        
		body.isKinematic = false;
		body.velocity = velocity;
	}

    /// <summary>
    /// The instant path sets position, clears velocity and sets the CoverMouse or CoverMouseBot
    /// target to newPos so it does not steer back; the other path starts the fade.
    /// </summary>
    public void ResetPos(Vector2 newPos, bool sPeremes4eniem)
    {
        this.newPos = newPos;
        t = 0;
        if (sPeremes4eniem)
        {
            Peremeschai();
        }
        else
        {
            if(this == null) return;
            transform.position = newPos;
            GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            CoverMouse m = GetComponent<CoverMouse>();
            if(m)
            {
                m.SetPosition(newPos);
            }
            CoverMouseBot n = GetComponent<CoverMouseBot>();
            if (n)
            {
                n.SetPosition(newPos);
            }
            sRend.color = Color.white;
        }
    }

    /// <summary>
    /// Reschedules itself every frame with Invoke: for t up to 0.5 alpha falls as 1 - 2t (0.5 at t
    /// = 0.25); then the object jumps to newPos and alpha rises as 2t - 1; after t reaches 1 the
    /// controllers get the new target.
    /// </summary>
    private void Peremeschai()
    {
        t += Time.deltaTime;
        if (t > 0.5f)
        {
            // Clears the saved velocity so a later DoContinue does not restore pre-reset motion.
            velocity = Vector2.zero;
            if (t < 1.0f)
            {
                transform.position = newPos;
                sRend.color = new Color(1f, 1f, 1f, t * 2f - 1f);
                Invoke("Peremeschai", Time.deltaTime);
            }
            else
            {
                CoverMouse m = GetComponent<CoverMouse>();
                if (m)
                {
                    m.SetPosition(newPos);
                }
                CoverMouseBot n = GetComponent<CoverMouseBot>();
                if (n)
                {
                    n.SetPosition(newPos);
                }
                sRend.color = Color.white;
            }
        }
        else
        {
            sRend.color = new Color(1f, 1f, 1f, 1f - t * 2f);
            Invoke("Peremeschai", Time.deltaTime);
        }
    }
}
