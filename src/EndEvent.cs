/*
 * Exposes its latest awoken instance through inst so callers can show the win or lose popup.
 */
using UnityEngine;

public class EndEvent : MonoBehaviour
{
	public GameObject popapWin;
	public GameObject popapLose;
	public static EndEvent inst = null;

	private void Awake()
	{
		inst = this;
	}

	
	public void WinEvent()
	{
		popapWin.SetActive(true);
	}
	
	public void LoseEvent()
	{
		popapLose.SetActive(true);
	}
}
