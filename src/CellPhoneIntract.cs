/*
 * Holds the phone's screens; ResetScreen shows the first screen and hides every other one.
 */
using UnityEngine;

public class CellPhoneIntract : MonoBehaviour
{
    public GameObject[] screens;

    public void ResetScreen()
    {
        for (int i = 0; i < screens.Length; i++)
        {
            screens[i].SetActive(i == 0);
        }
    }
}
