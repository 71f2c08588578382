/*
 * Public player state flags that the example host and tests flip by name through reflection.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour
{
    public bool loseControl;
    public bool controlable = true;
    public bool isAiming;
    public bool takeOffHelmet;
}
