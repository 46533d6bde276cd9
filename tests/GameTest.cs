/*
 * Base class for xUnit tests that drive the game as the host would, by sending text commands for
 * clicks, typing, drags, taps and waits. Each test gets a fresh instance, and the constructor
 * resets the engine, clears the PlayFab accounts and current player, and then starts the program,
 * so every test opens on the first scene. Assembly-level parallelization is off because the
 * engine, server and console are static and shared. Helpers capture console output, read scene
 * names and label text, script registration and login, and slide the front box the right or wrong
 * way.
 */
using System;
using System.IO;
using System.Linq;
using PlayFab;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Cada teste começa de um motor novo e roda o jogo como o host: cenas, frames e comandos.
public abstract class GameTest
{
    protected GameTest()
    {
        // Resetting happens before Program.Start so that objects and accounts from an earlier test
        // don't leak into the new one.
        Engine.Reset();
        PlayFabServer.Accounts.Clear();
        PlayFabServer.Player = null;
        Program.Start();
    }

    protected static string Run(params string[] commands)
    {
        // Console output is redirected while the commands run, so audio and browser log lines come
        // back as the returned string. The original writer is restored afterwards.
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        foreach (var command in commands) Program.Command(command);
        Console.SetOut(console);
        return output.ToString();
    }

    protected static string Scene => SceneManager.GetActiveScene().name;
    protected static string Text(string name) => GameObject.Find(name).GetComponent<TMP_Text>().text;

    /// <summary>
    /// Registration always uses the same email, username and password, so LogIn only succeeds with
    /// "segredo1" after Register has run.
    /// </summary>
    protected static void Register() => Run("click OpenRegisterButton", "type EmailRegister ana@mail.com", "type UsernameRegister Ana", "type PasswordRegister segredo1", "click RegisterButton");
    protected static void LogIn(string password) => Run("type EmailLogin ana@mail.com", "type PasswordLogin " + password, "click LoginButton");

    // as caixas vêm ao acaso: lê o tipo da caixa da frente antes de deslizar
    protected static Box Front => Engine.Objects.Select(g => g.GetComponent<Box>()).First(b => b && b.transform.position == GameSystem.gameSys.GetLayer1());
    /// <summary>
    /// Each drag starts at the origin and moves 100 units. Right, and any type that isn't Up, Down
    /// or Left, such as a joker, falls to the last arm.
    /// </summary>
    static string Slide(Status.Type way) => way switch
    {
        Status.Type.Up => "drag 0 0 0 100",
        Status.Type.Down => "drag 0 0 0 -100",
        Status.Type.Left => "drag 0 0 -100 0",
        _ => "drag 0 0 100 0"
    };
    /// <summary>
    /// "wait 0" lets a frame process the drag. Miss slides Down on an Up box and Up on any other,
    /// so it never matches the front box.
    /// </summary>
    protected static string Hit() => Run(Slide(Front.GetStatus()), "wait 0");
    protected static string Miss() => Run(Slide(Front.GetStatus() == Status.Type.Up ? Status.Type.Down : Status.Type.Up), "wait 0");
}
