/*
 * Builds one PlayerCellphone on stub engine objects and drives it with text commands, printing a
 * status line after each. Run chooses by the command's first word: a key held for one frame, a
 * talk or idle call, showing a screen, flipping a bool field by reflection, or a count of seconds
 * played at 60 frames each.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static PlayerCellphone Build()
    {
        var anim = new Animator { state = "BackToPocket" };
        // Pullout hands over to Idle after 0.5 s and Putback to BackToPocket after 0.8 s, each
        // checked by Advance once per frame.
        anim.exits["Michael_Phone_Pullout"] = ("Michael_Phone_Idle", 0.5f);
        anim.exits["Michael_Phone_Putback"] = ("BackToPocket", 0.8f);
        var phone = new PlayerCellphone
        {
            _anim = anim,
            phoneObject = new GameObject { activeSelf = false },
            phoneRect = new RectTransform(),
            playerGun = new PlayerGun { weapons = Objects(5) },
            player = new PlayerControl(),
            cellPhoneInt = new CellPhoneIntract { screens = Objects(3) }
        };
        phone.phoneRect.anchoredPosition.y = -191f;
        return phone;
    }

    static GameObject[] Objects(int count) => Enumerable.Range(0, count).Select(i => new GameObject()).ToArray();

    public static string Run(PlayerCellphone phone, string command)
    {
        int frames = 0;
        switch (command.Split(' ')[0])
        {
            case "Backspace":
            case "g":
                Input.pressed = command;
                frames = 1;
                break;
            case "talk":
                phone.TalkAnimation();
                break;
            case "idle":
                phone.IdleAnimation();
                break;
            case "screen":
                // Substring(7) skips "screen ", so "screen 2" shows screen 2 without hiding the
                // others.
                phone.cellPhoneInt.screens[int.Parse(command.Substring(7))].SetActive(true);
                break;
            default:
                // Only showWheel is looked up on PlayerGun; any other word is tried as a
                // PlayerControl field.
                object owner = command == "showWheel" ? phone.playerGun : phone.player;
                var flag = owner.GetType().GetField(command);
                if (flag != null)
                {
                    flag.SetValue(owner, !(bool)flag.GetValue(owner));
                }
                else
                {
                    // A word matching no field is read as seconds: "0.1" runs 6 frames, "1" runs
                    // 60.
                    frames = (int)Math.Round(float.Parse(command, CultureInfo.InvariantCulture) * 60);
                }
                break;
        }
        for (int i = 0; i < frames; i++)
        {
            Time.deltaTime = 1f / 60f;
            phone.RunFrame();
            phone._anim.Advance();
            // Clearing the key here keeps a press from reaching later frames or later commands.
            Input.pressed = null;
        }
        var screens = phone.cellPhoneInt.screens;
        var open = Enumerable.Range(0, screens.Length).Where(i => screens[i].activeSelf);
        return FormattableString.Invariant($"shown {phone.showCellphone}, state {phone._anim.state}, weight {phone._anim.GetLayerWeight(10):0.00}, object {phone.phoneObject.activeSelf}, y {phone.phoneRect.anchoredPosition.y:0.0}, slot {phone.playerGun.currentWeapon}, screens {string.Join(" ", open)}");
    }

    static void Main()
    {
        var phone = Build();
        while (Console.ReadLine() is string line)
        {
            Console.WriteLine(Run(phone, line));
        }
    }
}
