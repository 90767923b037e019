/*
 * Scales its own y position once by the background's vertical scale, leaving x and z as they are.
 */
using UnityEngine;

public class ResizeManager : MonoBehaviour
{
    public GameObject background; 

	private void Start()
    {
        Vector3 position = transform.position;
        transform.position = new Vector3(position.x, position.y * background.transform.localScale.y, position.z);
	}

}
