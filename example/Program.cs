/*
 * Turns console lines into engine input: a button click, a change to the static Input state, a run
 * of frames, a trigger message or the next ad result. A status line is printed after each line.
 * Scene.Load must run first, since Command and Status reach everything through Scene.Current. Held
 * touches and the ad result sit in static fields, so they last across commands and scene reloads.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;

// Plays the scene from typed commands, one a line, doing the engine's part: frames, touches and triggers.
public static class Program
{
    const string Commands = "commands: play, continue, again, home, sound N, rate, more, video, hold left|right, release, run S, hit, ad finished|skipped|failed, quit";

    public static void Main()
    {
        Scene.Load();
        Console.WriteLine(Status());
        string line;
        // Stops at end of input, where ReadLine gives null, or at quit; quit itself never reaches
        // Command.
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Command(line);
            Console.WriteLine(Status());
        }
    }

    public static void Command(string line)
    {
        // Kept so that a listener which reloaded the level, replacing Scene.Current, can be
        // noticed below.
        Scene scene = Scene.Current;
        string[] words = line.Trim().Split(' ');
        // A missing argument becomes empty, which fails each guarded case below and prints the
        // help; words past the second are ignored.
        string argument = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "play":
                scene.avatar.PlayButton.onClick.Invoke();
                break;
            case "continue":
                scene.ContinueButton.onClick.Invoke();
                break;
            case "again":
                scene.AgainButton.onClick.Invoke();
                break;
            case "home":
                scene.HomeButton.onClick.Invoke();
                break;
            // The guard keeps the index within the three sound buttons, so sound 3 prints the help
            // instead of throwing.
            case "sound" when argument == "0" || argument == "1" || argument == "2":
                scene.SoundButtons[int.Parse(argument)].onClick.Invoke();
                break;
            case "rate":
                scene.RateButton.onClick.Invoke();
                break;
            case "more":
                scene.MoreButton.onClick.Invoke();
                break;
            case "video":
                scene.VideoButton.onClick.Invoke();
                break;
            case "hold" when argument == "left" || argument == "right":
                Input.buttons.Add("Fire1");
                // The pointer goes to the left or right edge (0 or Screen.width), and Fire1 stays
                // held until release.
                Input.mousePosition = new Vector3(argument == "left" ? 0 : Screen.width, 0, 0);
                break;
            case "release":
                Input.buttons.Remove("Fire1");
                break;
            case "run" when float.TryParse(argument, out float seconds):
                Engine.Run(seconds);
                break;
            case "hit":
                // Delivers OnTriggerEnter with the prism's collider to each script on the hit box,
                // as a physics contact would.
                scene.HitBox.SendMessage("OnTriggerEnter", scene.avatar.Prism.GetComponent<Collider>());
                break;
            // Case is ignored, so finished matches Finished; this only sets the result the next
            // shown ad reports.
            case "ad" when Enum.TryParse(argument, true, out ShowResult result):
                Advertisement.result = result;
                break;
            default:
                Console.WriteLine(Commands);
                break;
        }
        // A reloaded scene has only had Awake from Engine.Load, so one frame runs its Start and
        // first updates before Status reads it.
        if (Scene.Current != scene)
        {
            Engine.Frame();
        }
    }

    public static string Status()
    {
        Avatar avatar = Scene.Current.avatar;
        string page = "menu | " + avatar.BestScoreFirstPage.text;
        if (avatar.GameOver.activeSelf)
        {
            page = "game over | " + avatar.GameOverM.text;
        }
        else if (avatar.IsPlayingPage.activeSelf)
        {
            page = "playing | " + avatar.SpeedText.text + " " + avatar.DistanceText.text;
        }
        string weapon = "-";
        foreach (GameObject candidate in avatar.Weapons)
        {
            if (candidate.activeSelf)
            {
                weapon = candidate.name;
            }
        }
        // Channels are scaled to 0–255 and rounded, so a green of 89/255 prints 89.
        Color colour = avatar.FinishObj.GetComponent<Renderer>().material.color;
        return page + " | arches " + avatar.ArchSupports.transform.childCount + " | weapon " + weapon
            + " | z " + avatar.transform.position.z.ToString("0.0") + " | turn " + avatar.transform.eulerAngles.z.ToString("0")
            + " | colour " + Math.Round(colour.r * 255) + "," + Math.Round(colour.g * 255) + "," + Math.Round(colour.b * 255);
    }
}
