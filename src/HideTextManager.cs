/*
 * Appends number to a TextMesh label and fades it according to its vertical position. SetNewPos is
 * called from Start with the parent's y and can be called again as that position changes.
 */
using UnityEngine;

public class HideTextManager : MonoBehaviour 
{
    private const float topHide = 1.8f;
    private const float bottomHide = -2.7f;

    public float number;
    private TextMesh mesh;

	private void Start()
    {
        mesh = GetComponent<TextMesh>();
        mesh.text += " " + number + " ";
        SetNewPos(transform.parent.position.y);
	}

    public void SetNewPos(float y)
    {
        // Each number sits 0.25 lower, so y is shifted before the checks.
        y -= number * 0.25f;
        if(y < bottomHide)
        {
            // Fades over 0.3 units below -2.7: y = -2.85 gives (-2.85 + 2.7 + 0.3) / 0.3 = 0.5.
            mesh.color = new Color(mesh.color.r, mesh.color.g, mesh.color.b, Mathf.Max((y - bottomHide + 0.3f) / 0.3f, 0f));
        }
        else if(y > topHide)
        {
            // Fades from 1 at y 1.8 to 0 at y 2.1.
            mesh.color = new Color(mesh.color.r, mesh.color.g, mesh.color.b, Mathf.Max((2.1f - y) / 0.3f, 0f));
        }
        else
        {
            mesh.color = new Color(mesh.color.r, mesh.color.g, mesh.color.b, 1f);
        }
    }

}
