// The engine's part: lays out the corridor and plays it.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

// Reads commands from standard input and answers each with the corridor's state, until input ends
// or a scene has been loaded. Corridor builds a player, a camera and a stage, attaches
// PlsyerController and Mnager, and fills their private fields by reflection before calling their
// Start. Each simulated frame calls Update on both scripts and then moves the player and camera by
// the same amount. Stage and Anomaly are read back from the sprites and posters the scripts
// change.
var corridor = new Corridor();
for (string line; SceneManager.loadedScene == null && (line = Console.ReadLine()) != null;)
{
    if (line.Trim() != "") Console.WriteLine(corridor.Play(line));
}
if (SceneManager.loadedScene != null) Console.WriteLine("scene " + SceneManager.loadedScene);

public class Corridor
{
    const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
    public GameObject player = new(), cam = new(), stage = new();
    Rigidbody2D body;
    SpriteRenderer look, sign;
    Animator animator;
    public SpriteRenderer[] posters = Array.ConvertAll(new int[3], i => new GameObject().AddComponent<SpriteRenderer>());
    public Sprite[] signs = Array.ConvertAll(new int[10], i => new Sprite());
    MonoBehaviour[] scripts;

    public Corridor()
    {
        // SceneManager.loadedScene is static, so a scene left over from an earlier Corridor (for
        // example, in another test) would otherwise stop Run at once.
        SceneManager.loadedScene = null;
        // Player and camera both start at x -20, so one frame walking right at 5 per second and 60
        // fps ends at -20 + 5/60.
        player.transform.position.x = cam.transform.position.x = -20;
        body = player.AddComponent<Rigidbody2D>();
        look = player.AddComponent<SpriteRenderer>();
        animator = player.AddComponent<Animator>();
        sign = stage.AddComponent<SpriteRenderer>();
        // Call invokes scripts in this array order, so PlsyerController updates before Mnager each
        // frame.
        scripts = new MonoBehaviour[] { player.AddComponent<PlsyerController>(), stage.AddComponent<Mnager>() };
        // The fields must be set before the Start call below reads them.
        Set(scripts[0], "moveSpeed", 5f);
        Set(scripts[1], "playerObje", new[] { player, cam });
        Set(scripts[1], "poster", posters);
        Set(scripts[1], "no_stage", signs);
        Call("Start");
    }

    /// <summary>
    /// Index of the stage sign's current sprite within signs, or -1 if it shows none of them.
    /// </summary>
    public int Stage => Array.IndexOf(signs, sign.sprite);
    /// <summary>
    /// Index of the first poster with flipY set, or -1 when none is flipped.
    /// </summary>
    public int Anomaly => Array.FindIndex(posters, p => p.flipY);

    public string Play(string line)
    {
        // "right..." gives 1, "left..." gives -1, and anything else gives 0. For example, "left
        // shift 1" gives -1 with LeftShift held.
        Input.axes["Horizontal"] = line.StartsWith("right") ? 1 : line.StartsWith("left") ? -1 : 0;
        Input.held.Clear();
        if (line.Contains("shift")) Input.held.Add(KeyCode.LeftShift);
        // The last space-separated word is the frame count; int.Parse throws on a line such as
        // "right" with no number.
        Run(int.Parse(line.Split(' ')[^1]));
        return $"x {player.transform.position.x} cam {cam.transform.position.x} speed {animator.GetFloat("Speed")} flipX {look.flipX} stage {Stage} anomaly {Anomaly}";
    }

    public void Run(int frames)
    {
        for (int i = 0; i < frames && SceneManager.loadedScene == null; i++)
        {
            Call("Update");
            // Turns per-second velocity into one frame's distance: 5 at 60 fps gives 5/60.
            float dx = body.velocity.x / Application.targetFrameRate;
            player.transform.Translate(dx, 0, 0);
            cam.transform.Translate(dx, 0, 0);
        }
    }

    void Call(string method)
    {
        // Only non-public instance methods are found; if a script lacks one, GetMethod gives null
        // and Invoke throws.
        foreach (var s in scripts) s.GetType().GetMethod(method, Private).Invoke(s, null);
    }

    static void Set(object o, string field, object value) => o.GetType().GetField(field, Private).SetValue(o, value);
}
