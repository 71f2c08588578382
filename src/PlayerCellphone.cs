/*
 * Shows and hides a phone for the player by toggling a flag, crossfading animator clips, switching
 * phoneObject on or off after a delay and blending animator layer 10 and a UI rect toward targets
 * each frame. Update reads input and PlayerControl and PlayerGun state. ShowCellPhone flips the
 * flag and restarts PhoneRoutine. hidePhoneFast links the forced hide in Update to PhoneRoutine
 * and to the weight fade.
 */
using CnControls;
using System.Collections;
using UnityEngine;

public class PlayerCellphone : MonoBehaviour
{
    public bool showCellphone;
    /// <summary>
    /// Set when the phone is forced away; it makes PhoneRoutine skip its 0.8 s wait and lets the
    /// layer weight fall at 5 per second.
    /// </summary>
    private bool hidePhoneFast;

    public bool isThirdPerson = true;

    public GameObject phoneObject;
    /// <summary>
    /// Weight of animator layer 10, kept in 0..1 by MoveTowards and written to the animator at the
    /// end of every Update.
    /// </summary>
    float phoneWeight;

    public Animator _anim;

    [Header("2D phone")]
    public RectTransform phoneRect;

    public PlayerGun playerGun;
    public PlayerControl player;
    public CellPhoneIntract cellPhoneInt;

    void Start()
    {
    }

    void Update()
    {
        // Any of these states forces the phone away without the putback crossfade; showCellphone
        // is cleared before the restart so PhoneRoutine takes its hide branch.
        if (player.loseControl || !player.controlable || player.isAiming || player.takeOffHelmet || playerGun.showWheel)
        {
            if (showCellphone)
            {
                hidePhoneFast = true;
                cellPhoneInt.ResetScreen();

                showCellphone = false;
                // A coroutine started by name can only be stopped by name, so restarting cancels a
                // pending 0.2 s activation or 0.8 s hide.
                StopCoroutine("PhoneRoutine");
                StartCoroutine("PhoneRoutine");
            }
        }

        if (CnInputManager.GetButtonDown("Backspace") && !player.loseControl && player.controlable && !player.isAiming)
        {
            // Backspace toggles only while layer 10 is in one of these three states, but
            // ResetScreen below runs on every qualifying press, toggled or not.
            if (_anim.GetCurrentAnimatorStateInfo(10).IsName("Michael_Phone_Idle"))
            {
                ShowCellPhone();
            }

            if (_anim.GetCurrentAnimatorStateInfo(10).IsName("Michael_Phone_Talk"))
            {
                ShowCellPhone();
            }

            if (_anim.GetCurrentAnimatorStateInfo(10).IsName("BackToPocket"))
            {
                ShowCellPhone();
            }

            cellPhoneInt.ResetScreen();
        }

        if (Input.GetKeyDown("g"))
        {
            if (_anim.GetCurrentAnimatorStateInfo(10).IsName("Michael_Phone_Idle"))
            {
                _anim.CrossFade("Michael_Phone_Talk", 0.1f);
            }
            else
            {
                _anim.CrossFade("Michael_Phone_Idle", 0.4f);
            }
        }

        if (showCellphone)
        {
            // At 5 per second the weight climbs from 0 to 1 in 0.2 s, the same as the activation
            // delay in PhoneRoutine.
            phoneWeight = Mathf.MoveTowards(phoneWeight, 1f, 5 * Time.deltaTime);
            if (isThirdPerson)
            {
                Vector2 p = phoneRect.anchoredPosition;
                p.y = Mathf.Lerp(p.y, 17f, 5 * Time.deltaTime);
                phoneRect.anchoredPosition = p;
            }
            else
            {
                Vector2 p = phoneRect.anchoredPosition;
                p.y = -191f;
                phoneRect.anchoredPosition = p;
            }
        }
        else
        {
            // Without BackToPocket or a forced hide the weight holds its value; during a forced
            // hide in BackToPocket both lines apply, lowering it by 7 per second.
            if (_anim.GetCurrentAnimatorStateInfo(10).IsName("BackToPocket"))
            {
                phoneWeight = Mathf.MoveTowards(phoneWeight, 0f, 2f * Time.deltaTime);
            }
            if (hidePhoneFast)
            {
                phoneWeight = Mathf.MoveTowards(phoneWeight, 0f, 5 * Time.deltaTime);
            }

            Vector2 p = phoneRect.anchoredPosition;
            p.y = Mathf.Lerp(p.y, -191f, 5 * Time.deltaTime);
            phoneRect.anchoredPosition = p;
        }

        _anim.SetLayerWeight(10, phoneWeight);
    }

    public void ShowCellPhone()
    {        
        showCellphone = !showCellphone;
        // Runs on both show and hide.
        playerGun.SwitchWeapon(4);

        if (showCellphone)
        {
            _anim.CrossFade("Michael_Phone_Pullout", 0.1f);
        }
        else
        {
            _anim.CrossFade("Michael_Phone_Putback", 0.1f);
        }

        StopCoroutine("PhoneRoutine");
        StartCoroutine("PhoneRoutine");
    }

    IEnumerator PhoneRoutine()
    {
        if (showCellphone)
        {
            yield return new WaitForSeconds(0.2f);
            phoneObject.SetActive(true);
            hidePhoneFast = false;
        }
        else
        {
            if (hidePhoneFast)
            {
                // hidePhoneFast stays true here and is cleared only by the next show, so the fast
                // weight fade keeps running while hidden.
                phoneObject.SetActive(false);
            }
            else
            {
                // After 0.8 s the putback should be finished.
                yield return new WaitForSeconds(0.8f);
                phoneObject.SetActive(false);
                hidePhoneFast = false;
            }
        }
    }

    public void TalkAnimation()
    {
        _anim.CrossFade("Michael_Phone_Talk", 0.2f);
    }

    public void IdleAnimation()
    {
        _anim.CrossFade("Michael_Phone_Idle", 0.3f);
    }
}
