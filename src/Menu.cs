/*
 * On Escape opens the exit object, but only if it is hidden and no object in other is active; it
 * then sets Buttons.stop.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{
    public GameObject exit;
    public GameObject[] other;

    private void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape)) 
	    {
            bool othersClosed = true;
            if (other.Length > 0)
            {
                foreach (GameObject o in other)
                {
                    if(o.activeSelf)
                    {
                        othersClosed = false;
                        break;
                    }
                }
            }
            if (!exit.activeSelf && othersClosed)
	        {
                // Only logs; exit opens either way.
                if (GameData.readyVideo)
                {
                    Debug.Log("video " + GameData.readyVideo);
                }
                exit.SetActive(true);
                Buttons.stop = true;
	        }
		  
		}
	}
}
