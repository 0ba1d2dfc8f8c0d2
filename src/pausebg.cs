/*
 * Sets the global Time.timeScale to 0 to freeze time, or to 1 to resume it.
 */
using UnityEngine;

public class pausebg : MonoBehaviour {
    public void setOnPause()
    {
            Time.timeScale = 0;
    }

    public void setOffPause()
    {
            Time.timeScale = 1;
    }
}
