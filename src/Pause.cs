/*
 * Holds the global pause flag and a scene instance whose PauseObjects receive pause and resume
 * calls.
 */
using UnityEngine;

public class Pause : MonoBehaviour
{

    public GameObject pauseObject;
    public PauseObjects[] objects;
    public GameObject[] objectsDoNotPause;
	private static bool _pause;
    private static Pause inst = null;

    /// <summary>
    /// Setting this calls DoPause or DoContinue on every entry in inst.objects, so a Pause must
    /// have run Awake first.
    /// </summary>
    public static bool pause
    {
        get
        {
            return _pause;
        }
        set
        {
            _pause = value;
            if(value)
            {
                foreach (PauseObjects p in inst.objects)
                {
                    p.DoPause();
                }
            }
            else
            {
                foreach (PauseObjects p in inst.objects)
                {
                    p.DoContinue();
                }
            }
        }
    }

    private void Awake()
    {
        inst = this;
        _pause = false;
    }

	private void Update()
	{
		// pause is set before the check below, so Escape pauses the game even when an active
		// objectsDoNotPause entry keeps the pause panel hidden.
		if(Input.GetKeyDown(KeyCode.Escape) && !pauseObject.activeSelf) 
	    {
	        pause = true;
            
            foreach (GameObject g in objectsDoNotPause)
            {
                if(g.activeSelf)
                {
                    return;
                }
            }
	        pauseObject.SetActive(true);
		}
	}
}
