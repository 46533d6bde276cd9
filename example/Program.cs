// The host: what Unity does for the game here. It registers the scenes, runs the frames and passes on the typed commands.
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Each simulated frame moves game time forward by this step, so 60 frames make one second.
    /// </summary>
    const float FrameTime = 1f / 60;

    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    /// <summary>
    /// Registers the scene builders first, because LoadScene only records Login as pending. The
    /// frame that follows then builds it and runs its Awake, Start and Update.
    /// </summary>
    public static void Start()
    {
        Scenes.Register();
        SceneManager.LoadScene("Login");
        Engine.Frame(FrameTime);
    }

    // um comando por linha, cada um seguido de um frame
    public static void Command(string line)
    {
        // Words are split on single spaces. Number parses with the invariant culture, so 0.5 reads
        // the same on any locale. A missing or malformed argument throws rather than printing the
        // usage line.
        var words = line.Trim().Split(' ');
        float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
        switch (words[0])
        {
            case "click":
                var button = GameObject.Find(words[1])?.GetComponent<Button>();
                if (button) button.onClick.Invoke();
                else Console.WriteLine("no button " + words[1]);
                break;
            case "type":
                var field = GameObject.Find(words[1])?.GetComponent<TMP_InputField>();
                if (field) field.text = string.Join(" ", words.Skip(2));
                else Console.WriteLine("no input field " + words[1]);
                break;
            case "drag":
                // Press, move and release each hold for one frame. The press frame lets DragDrop
                // record its start point, the move frame drags the box along, and the release is
                // seen in the closing frame run after the switch.
                Engine.Pointer(Number(1), Number(2), down: true);
                Engine.Frame(FrameTime);
                Engine.Pointer(Number(3), Number(4));
                Engine.Frame(FrameTime);
                Engine.Pointer(Number(3), Number(4), up: true);
                break;
            case "tap":
                Engine.Pointer(Number(1), Number(2), down: true);
                Engine.Frame(FrameTime);
                Engine.Pointer(Number(1), Number(2), up: true);
                break;
            case "wait":
                // With the closing frame this runs Math.Round(seconds * 60) frames: wait 1 runs 59
                // here plus 1, and wait 0 still runs one.
                for (int i = 1; i < Math.Round(Number(1) / FrameTime); i++) Engine.Frame(FrameTime);
                break;
            case "show":
                Show();
                break;
            // Blank lines and unknown commands return before the closing frame, so they leave game
            // time unchanged.
            case "":
                return;
            default:
                Console.WriteLine("commands: click NAME, type NAME TEXT, drag X1 Y1 X2 Y2, tap X Y, wait SECONDS, show");
                return;
        }
        Engine.Frame(FrameTime);
    }

    /// <summary>
    /// Prints the active scene, then for each object active in the hierarchy its text (label first,
    /// else input field), its sprite name with any non-white tint, and the position of boxes.
    /// </summary>
    static void Show()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
        foreach (var g in Engine.Objects)
        {
            var text = g.GetComponent<TMP_Text>()?.text ?? g.GetComponent<TMP_InputField>()?.text;
            var image = g.GetComponent<Image>();
            if (text != null) Console.WriteLine($"  {g.name}: {text}");
            if (image) Console.WriteLine($"  {g.name}: [{image.sprite?.name}]" + (image.color != Color.white ? " " + image.color : ""));
            if (g.GetComponent<Box>()) Console.WriteLine($"  {g.name} at {g.transform.position}");
        }
    }
}
