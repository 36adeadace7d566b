using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Experimental.Rendering.Universal;
using UnityEngine.InputSystem;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// The host's start: loads the level, routes one typed command a line to the handlers that the engine's input and UI
/// would call, steps frames and prints a status line after each command.
/// </summary>
public static class Program
{
    const string Help = "commands: click | move X Y | mouse X Y | dash | shutoff | kill | finish | pause | volume V | exit | wait N";

    static readonly Dictionary<string, int> arguments = new Dictionary<string, int>
    {
        ["click"] = 0, ["move"] = 2, ["mouse"] = 2, ["dash"] = 0, ["shutoff"] = 0, ["kill"] = 0,
        ["finish"] = 0, ["pause"] = 0, ["volume"] = 1, ["exit"] = 0, ["wait"] = 1,
    };

    public static void Main()
    {
        Level.Load();
        string line;
        while (!Engine.quitRequested && (line = Console.ReadLine()) != null)
            Console.WriteLine(Run(line));
    }

    public static string Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float[] numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : float.NaN).ToArray();
        if (words.Length == 0 || !arguments.TryGetValue(words[0], out int count) || numbers.Length != count || numbers.Any(float.IsNaN)
            || (words[0] == "wait" && (numbers[0] < 0 || numbers[0] != (int)numbers[0])))
            return Help;

        var press = new InputAction.CallbackContext(InputActionPhase.Started, null);
        switch (words[0])
        {
            case "click": Object.FindObjectOfType<StartScript>().MouseClicked(press); break;
            case "move": Level.Player.GetComponent<Movment>().OnMove(new InputAction.CallbackContext(InputActionPhase.Started, new Vector2(numbers[0], numbers[1]))); break;
            case "mouse": Mouse.current.position.value = new Vector2(numbers[0], numbers[1]); break;
            case "dash": Level.Player.GetComponent<Dash>().ActivateAbility(press); break;
            case "shutoff": Level.Player.GetComponent<ShutOFF>().ActivateAbility(press); break;
            case "kill": Level.Player.GetComponent<Kill>().KillPeople(); break;
            case "finish": Object.FindObjectOfType<Finish>().TryFinish(press); break;
            case "pause": Object.FindObjectOfType<PauseControler>().SwitchPause(press); break;
            case "volume":
                var volume = Object.FindObjectOfType<SoundControl>();
                volume.GetComponent<Slider>().value = numbers[0];
                volume.ChangeVolume(numbers[0]);
                break;
            case "exit": Object.FindObjectOfType<ExitButton>().Pressed(); break;
        }
        Engine.Step(words[0] == "wait" ? (int)numbers[0] : 1);
        return Status();
    }

    public static string Status()
    {
        Vector2 position = Level.Player.transform.position;
        string lights = string.Join(",", Level.Lights.Select(l => l.GetComponentInChildren<Light2D>().enabled ? "on" : "off"));
        return string.Format(CultureInfo.InvariantCulture, "time {0:0.00} player ({1:0.00}, {2:0.00}) health {3:0.##} mana {4:0.##} timer {5} blood {6:0.00} people {7} lights {8} paused {9}",
            Time.time, position.x, position.y, Level.Player.GetComponent<PlayerHealth>().HealthStat, Level.Player.GetComponent<Manna>().MannaStat,
            Object.FindObjectOfType<TimerUI>().GetComponent<TMP_Text>().text, Object.FindObjectOfType<BloodCounter>().GetComponent<Image>().fillAmount,
            Resources.FindObjectsOfTypeAll(typeof(People)).Length - 1, lights, Events.isPause ? "yes" : "no");
    }
}
