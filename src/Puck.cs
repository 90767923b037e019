/*
 * Holds one static flag, start, kept on the class.
 */
using UnityEngine;

public class Puck : MonoBehaviour
{
	public static bool start;
}
