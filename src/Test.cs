/*
 * Moves the object from three UI sliders so that the squares of the dragged axis value and one
 * partner offset add up, in whole units, to a constant taken from the start position. Start
 * records the start point and the constant. Each public axis method checks the dragged value,
 * searches for the partner offset and moves the object relative to the start point. It then pushes
 * that offset back into the partner slider and its label.
 */
using UnityEngine;
using UnityEngine.UI;

public class Test : MonoBehaviour
{
    public Slider x_slider;
    public Slider y_slider;
    public Slider z_slider;
    public Text x;
    public Text y;
    public Text z;
    private float prevX;
    private float prevY;
    private float prevZ;
    /// <summary>
    /// Squared length of half the start position; the target sum for every axis search.
    /// </summary>
    private float Cons;
    private float valY;
    private float valX;
    private float valZ;
    // The start position; each slider sets the object at it plus its offset.
    private Vector3 startPosition;
    // Use this for initialization
    void Start()
    {
        startPosition = transform.position;
        // Example: start (2, 4, 4) gives 1 + 4 + 4 = 9.
        Cons = Mathf.Pow(transform.position.x / 2, 2) + Mathf.Pow(transform.position.y / 2, 2) + Mathf.Pow(transform.position.z / 2, 2);
    }

    private void Update()
    {

    }


    public void x_axis()
    {
        // Only a value whose square is below the constant can have a partner offset; otherwise the
        // object stays put.
        if (Mathf.Pow(x_slider.value, 2) < Cons)
        {

            // Scans partner offsets in 0.01 steps for the first one whose squared sum truncates to
            // the constant's integer part. With Cons 9 and slider 2, k near 2.24 is the first hit,
            // since 4 + 5.02 truncates to 9. If nothing matches, valY keeps its earlier value.
            for (float k = 0f; k < 10f; k += 0.01f)
            {
                if ((int)(Mathf.Pow(x_slider.value, 2) + Mathf.Pow(k, 2) + Mathf.Pow(0f, 2)) == (int)Cons)
                {
                    valY = k;
                    Debug.Log("valy" + k);
                    break;

                }

            }
            prevX = x_slider.value;
            transform.position = new Vector3(startPosition.x + x_slider.value, startPosition.y + valY, startPosition.z);
            x.text = "X = " + transform.position.x;
            y_slider.value = valY;
            y.text = "Y = " + transform.position.y;
        }
        else
        {
            Debug.Log("Value is Higher Than Constant");
        }
    }
    public void y_axis()
    {
        if (Mathf.Pow(y_slider.value, 2) < Cons)
        {

            for (float k = 0f; k < 10f; k += 0.01f)
            {
                if ((int)(Mathf.Pow(y_slider.value, 2) + Mathf.Pow(k, 2) + Mathf.Pow(0f, 2)) == (int)Cons)
                {
                    valX = k;
                    Debug.Log("valX" + k);
                    break;

                }

            }
            transform.position = new Vector3(startPosition.x + valX, startPosition.y + y_slider.value, startPosition.z);
            y.text = "Y = " + transform.position.y;
            x_slider.value = valX;
            x.text = "X = " + transform.position.x;
        }
        else
        {
            Debug.Log("Value is Higher Than Constant");
        }
    }
    public void z_axis()
    {
        if (Mathf.Pow(z_slider.value, 2) < Cons)
        {
            for (float k = 0f; k < 10f; k += 0.01f)
            {
                if ((int)(Mathf.Pow(z_slider.value, 2) + Mathf.Pow(k, 2) + Mathf.Pow(0f, 2)) == (int)Cons)
                {
                    valZ = k;
                    Debug.Log("valX" + k);
                    break;

                }

            }
            // Moves along x by the found offset and along z by the slider, then writes that offset
            // into the x slider.
            transform.position = new Vector3(startPosition.x + valZ, startPosition.y, startPosition.z + z_slider.value);
            z.text = "Z = " + transform.position.z;
            x_slider.value = valZ;
            x.text = "X = " + transform.position.x;
        }
        else
        {
            Debug.Log("Value is Higher Than Constant");
        }
    }
}
