/*
 * Pulses sprite alpha between 0.3 and 1 at 1 unit per second; on a frame where a step would leave
 * that range, only the direction flips and alpha stays put.
 */
using UnityEngine;

public class ShadowBeautiful : MonoBehaviour 
{
    private const float SPEED = 1f;

    private SpriteRenderer sRenderer;
    private float speed = SPEED;


    private void Start()
    {
        sRenderer = GetComponent<SpriteRenderer>();
    }

    private void Update()
    {
        Color newColor= sRenderer.color;
        if(newColor.a + speed * Time.deltaTime > 1f)
        {
            speed = -SPEED;
        }
        else if(newColor.a + speed * Time.deltaTime < 0.3f)
        {
            speed = SPEED;
        }
        else
        {
            newColor.a += speed * Time.deltaTime;
        }
        sRenderer.color = newColor;
    }
}
