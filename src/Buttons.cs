/*
 * Holds one static flag, stop, kept on the class itself.
 */
using UnityEngine;

public class Buttons : MonoBehaviour
{
	public static bool stop;
}
