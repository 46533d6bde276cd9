using System;
using System.IO;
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
        Engine.Reset();
        PlayFabServer.Accounts.Clear();
        PlayFabServer.Player = null;
        Program.Start();
    }

    protected static string Run(params string[] commands)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try
        {
            foreach (var command in commands) Program.Command(command);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    protected static string Scene => SceneManager.GetActiveScene().name;
    protected static string Text(string name) => GameObject.Find(name).GetComponent<TMP_Text>()?.text ?? GameObject.Find(name).GetComponent<TMP_InputField>().text;

    protected static void Register(string email, string name, string password) =>
        Run("click OpenRegisterButton", "type EmailRegister " + email, "type UsernameRegister " + name, "type PasswordRegister " + password, "click RegisterButton");

    protected static void LogIn(string email, string password) => Run("type EmailLogin " + email, "type PasswordLogin " + password, "click LoginButton");
}
