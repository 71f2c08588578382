/*
 * Tracks the selected weapon slot: SwitchWeapon records the index and leaves only that weapon
 * active, so an out-of-range index hides them all.
 */
using UnityEngine;

public class PlayerGun : MonoBehaviour
{
    public bool showWheel;
    public int currentWeapon;
    public GameObject[] weapons;

    public void SwitchWeapon(int weapon)
    {
        currentWeapon = weapon;
        for (int i = 0; i < weapons.Length; i++)
        {
            weapons[i].SetActive(i == weapon);
        }
    }
}
