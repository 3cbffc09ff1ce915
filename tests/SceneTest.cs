using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game as the example does: Loading into Main, against a fresh web API stand-in.</summary>
public abstract class SceneTest : IDisposable
{
    protected const string RaffleLink = "https://example.org/raffle";
    protected readonly WebApi api = new WebApi(RaffleLink);
    readonly StringWriter output = new StringWriter();

    protected SceneTest()
    {
        Console.SetOut(output);
        PlayerPrefs.DeleteAll();
        Scenes.Start(api.Url);
    }

    public void Dispose() => api.Dispose();

    /// <summary>What was printed since the last call.</summary>
    protected string Printed()
    {
        var text = output.ToString();
        output.GetStringBuilder().Clear();
        return text;
    }

    protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    /// <summary>Signs up through the sign-up panel, then uploads the given points.</summary>
    protected static void SignUp(string name, string password, int points)
    {
        Get<LiderBoard>("LiderBoard").NoRegPlayer();
        var registration = Get<Registration>("Registration");
        registration.username.text = name;
        registration.password.text = password;
        registration.BtnRegistration();
        PlayerPrefs.SetInt("HIGHSCORE", points);
        Get<SetScore>("SetScore").Set();
    }
}
