/*
 * Shows frame time and frames per second in the top-left corner, smoothing the frame time so the
 * readout does not flicker.
 */
using UnityEngine;

public class fpsdisplay : MonoBehaviour
{
    float deltaTime = 0.0f;

    void Update()
    {
        // This is an exponential moving average: each frame moves the stored value 10% of the way
        // toward the latest frame time.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
    }

    void OnGUI()
    {
        int w = Screen.width, h = Screen.height;
        GUIStyle style = new GUIStyle();

        Rect rect = new Rect(0,0, w, h * 2 / 100);
        style.alignment = TextAnchor.UpperLeft;
        style.fontSize = h * 4 / 100;
        style.normal.textColor = new Color (1, 1, 1, 1.0f);
        float msec = deltaTime * 1000.0f;
        float fps = 1.0f / deltaTime;
        string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
        GUI.Label(rect, text, style);
    }
}
