using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

//the engine's state is global, so the tests run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the start, as a player types it.
/// </summary>
static class play
{
    //loads the scene at normal speed, as a fresh start does
    public static void load(string scene)
    {
        Time.timeScale = 1f;
        start.load(scene);
    }

    //runs the start's commands and returns what the scripts printed meanwhile
    public static string run(params string[] commands)
    {
        TextWriter console = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            foreach (string command in commands)
            {
                start.command(command);
            }
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }

    public static T find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    public static GameObject[] tagged(string tag) => GameObject.FindGameObjectsWithTag(tag);
}
