using UnityEngine;

// A tutorial shown over a screen; the screen takes no input while one shows.
public class ScreenTutorial : MonoBehaviour
{
    private static int showing;

    public static bool IsActive
    {
        get { return showing > 0; }
    }

    private void OnEnable()
    {
        showing++;
    }

    private void OnDisable()
    {
        showing--;
    }
}
