using UnityEngine;

public class Menu : MonoBehaviour
{
    public GameObject exit;
    public GameObject[] other;

    private void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape)) 
	    {
            bool flag = true;
            if (other.Length > 0)
            {
                foreach (GameObject o in other)
                {
                    if(o.activeSelf)
                    {
                        flag = false;
                        break;
                    }
                }
            }
            if (!exit.activeSelf && flag)
	        {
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
