// The start: a console host that does Unity's part. It builds each level's objects as its scene
// would, runs the frames and the commands read from standard input, and prints what the game shows.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

var host = new Host();
host.Load(0);
Console.WriteLine(host.Show());
string line;
// Input ends when ReadLine returns null; each command, answered or not, is followed by one printed
// state line.
while ((line = Console.ReadLine()) != null)
{
    host.Run(line);
    Console.WriteLine(host.Show());
}

/// <summary>
/// Holds the current level's objects and the commands they answer; Load wipes all of it, so nothing
/// from an earlier level survives a level change.
/// </summary>
public class Host
{
    /// <summary>
    /// Only components added through Script are listed here, and Send reaches only these, so Start
    /// and Update never go to plain components such as Text or Collider.
    /// </summary>
    public List<MonoBehaviour> scripts = new List<MonoBehaviour>();
    /// <summary>
    /// Keyed by the whole command line, such as "click play", except "type", whose key is just the
    /// first word so the rest arrives as the typed text.
    /// </summary>
    public Dictionary<string, Action<string>> actions = new Dictionary<string, Action<string>>();
    public Dictionary<string, Collider> contacts = new Dictionary<string, Collider>();
    public Control control;
    public Trigger trigger;
    public Player skins;
    public saw saw;
    public InputField field;

    GameObject Make(string name, GameObject parent = null, string tag = null)
    {
        var made = new GameObject(name) { tag = tag };
        made.transform.parent = parent?.transform;
        return made;
    }

    T Script<T>(GameObject holder) where T : MonoBehaviour, new()
    {
        var script = holder.AddComponent<T>();
        scripts.Add(script);
        return script;
    }

    // Builds the level's objects anew, as its scene would hold them, then starts its scripts.
    public void Load(int level)
    {
        // Cleared first because Load is itself run from LoadAsked; a request left set would load
        // the same level again and again.
        Application.levelToLoad = null;
        Application.loadedLevel = level;
        // Coroutines are static, so waits started on the old level would otherwise keep counting
        // down and could fire on this one.
        MonoBehaviour.coroutines.Clear();
        scripts.Clear();
        contacts.Clear();
        actions.Clear();
        actions["key escape"] = _ => Frame(false, KeyCode.Escape);
        actions["key space"] = _ => Frame(false, KeyCode.Space);
        control = null;
        trigger = null;
        skins = null;
        saw = null;
        field = null;
        if (level == 0)
            Script<DelayedLoader>(Make("Loader"));
        if (level == 4)
        {
            var input = Make("InputField");
            field = input.AddComponent<InputField>();
            Script<User>(input).field = field;
            var text = Make("Text", input);
            var name = text.AddComponent<Text>();
            var save = Script<Link>(text);
            save.Level = 1;
            actions["type"] = typed => field.text = name.text = typed;
            actions["click save"] = _ => save.SaveUserName();
        }
        if (level == 1)
            BuildGame();
        // Start goes out only after every object is built and wired, so one script's Start may use
        // the others; a LoadLevel asked for in a Start is carried out right after.
        Send("Start");
        LoadAsked();
    }

    void BuildGame()
    {
        var ball = Make("Ball", Make("centerPoint"));
        ball.transform.localPosition = new Vector3(0, 4.8f, 0);
        ball.AddComponent<Renderer>();
        ball.AddComponent<Collider>();
        control = Script<Control>(Make("Control"));
        trigger = Script<Trigger>(ball);
        control.Earth = Make("Earth");
        control.Player = ball;
        control.centerPoint = ball.transform.parent.gameObject;
        // Speed 30 times the 0.025-second frame at timeScale 1.5 is the 0.75 degrees a frame that
        // the orbit test expects.
        control.Speed = 30;
        control.cam = Make("Camera").AddComponent<Camera>();
        control.cam.orthographicSize = 10;
        control.Coin = Make("Coin");
        control.Menu = Make("Menu");
        control.Point = Make("Point");
        control.Score = Make("Score");
        control.trigger = trigger;
        trigger.control = control;
        trigger.ScoreGUI = Make("ScoreGUI").AddComponent<Text>();
        trigger.highScore = Make("highScore").AddComponent<Text>();
        trigger.gameover = Make("gameover");
        trigger.gameover.SetActive(false);
        trigger.Sound = new[] { new AudioClip { name = "pickup" }, new AudioClip { name = "gameover" } };
        trigger.audioSource = Make("Audio").AddComponent<AudioSource>();
        skins = Script<Player>(Make("Skins"));
        skins.TargetObject = ball;
        skins.texture = new[] { new Texture { name = "blue" }, new Texture { name = "green" }, new Texture { name = "red" } };
        saw = Script<saw>(Make("Saw", Make("SawPivot")));
        saw.Speed = 200;
        // Each tagged collider sits under its own pivot, which the pickup test expects to be
        // turned once a point is taken.
        foreach (var tag in new[] { "point", "3x", "ground", "lose" })
            contacts[tag] = Make(tag, Make(tag + "Pivot"), tag).AddComponent<Collider>();
        var twitter = Script<Link>(Make("Twitter"));
        twitter.Name = "example";
        var options = Script<Link>(Make("Options"));
        options.Level = 4;
        actions["click play"] = _ => control.Play();
        actions["click reload"] = _ => control.reload();
        actions["click next"] = _ => skins.SelectNextTexture();
        actions["click down"] = _ => skins.Down();
        actions["click twitter"] = _ => twitter.OpenTwitter();
        actions["click scene"] = _ => options.Scene();
    }

    /// <summary>
    /// Calls the public parameterless method of that name on each registered script, in the order
    /// they were added; a script without one is skipped.
    /// </summary>
    void Send(string message)
    {
        foreach (var script in scripts)
            script.GetType().GetMethod(message)?.Invoke(script, null);
    }

    // Carries out a LoadLevel asked for during a command or a Start, as Unity does after the frame.
    void LoadAsked()
    {
        if (Application.levelToLoad is int level)
            Load(level);
    }

    /// <summary>
    /// Each frame is a sixtieth of a second times timeScale, so 0.025 at 1.5; Update reaches every
    /// script before coroutine waits are cut by the same time.
    /// </summary>
    public void Frame(bool mouseButton, KeyCode? key)
    {
        Time.deltaTime = Time.timeScale / 60;
        Input.mouseButton = mouseButton;
        Input.key = key;
        Send("Update");
        MonoBehaviour.StepCoroutines();
    }

    public void Run(string line)
    {
        // Splits at the first space only: "type Ann Lee" gives "type" and "Ann Lee", and a line
        // with no space gets an empty rest.
        var words = line.Split(' ', 2);
        var rest = words.Length > 1 ? words[1] : "";
        if ((words[0] == "frames" || words[0] == "hold") && int.TryParse(rest, out var count))
            for (var i = 0; i < count; i++)
                Frame(words[0] == "hold", null);
        else if (words[0] == "touch" && contacts.TryGetValue(rest, out var contact))
            trigger.OnTriggerStay(contact);
        else if (actions.TryGetValue(words[0] == "type" ? "type" : line, out var action))
            action(rest);
        else
            Console.WriteLine("nothing in level " + Application.loadedLevel + " answers: " + line);
        // A LoadLevel asked for during the command is carried out here, so a click that asks for a
        // level leaves the host already on it.
        LoadAsked();
    }

    public string Show()
    {
        // The name field exists only on level 4 and the controls only on level 1; every other
        // level prints just its number.
        if (field != null)
            return "level 4 | name: " + field.text;
        if (control == null)
            return "level " + Application.loadedLevel;
        var ball = control.Player.transform;
        var shown = new[] { control.Menu, control.Score, control.Coin, trigger.gameover }.Where(o => o.active);
        return $"level 1 | score: {trigger.ScoreGUI.text} | {trigger.highScore.text} | ball y {ball.localPosition.y:0.##}"
            + $" tilt {control.Angle:0.#} | camera {control.cam.orthographicSize:0.##} | orbit {control.centerPoint.transform.localEulerAngles.z:0.#}"
            + $" | earth {control.Earth.transform.localEulerAngles.y:0.#} | saw {saw.transform.localEulerAngles.z:0.#}"
            + $" pivot {saw.transform.parent.localEulerAngles.y:0.#} | shown: {string.Join(" ", shown.Select(o => o.name))}"
            + $" | skin: {ball.GetComponent<Renderer>().material.mainTexture?.name}";
    }
}
