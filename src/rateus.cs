/*
 * Opens a fixed URL through Application.OpenURL when rate is called.
 */
using UnityEngine;

public class rateus : MonoBehaviour
{

    public void rate()
    {
        Application.OpenURL("market://details?id=com.example.driftgame");
    }

}
