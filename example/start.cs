using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// The start's commands, for Program.cs and the tests: load a scene, run frames, press keys and
/// on-screen buttons, send physics contacts, and tell what the screen shows.
/// </summary>
public static class start
{
    public static void load(string scene)
    {
        Engine.buildScene = scenes.build;
        SceneManager.LoadScene(scene);
        Engine.Frame();     //the scene's first frame
    }

    //wait SECONDS, a key (A, D, S, Space), touch NAME OTHER, or the name of an on-screen button
    public static void command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        if (words[0] == "wait")
        {
            Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
            return;
        }
        if (words[0] == "touch")
        {
            touch(find(words[1]), find(words[2]));
        }
        else if (Enum.GetNames<KeyCode>().Contains(words[0]))
        {
            Engine.Press(Enum.Parse<KeyCode>(words[0]));
        }
        else
        {
            CrossPlatformInputManager.SetButtonDown(words[0]);
        }
        Engine.Frame();     //the press or contact is taken up in one frame
    }

    //the contact the physics engine would report between the two, sent to both
    static void touch(GameObject a, GameObject b)
    {
        Collider2D colliderA = a?.GetComponent<Collider2D>(), colliderB = b?.GetComponent<Collider2D>();
        if (colliderA == null || colliderB == null || !colliderA.enabled || !colliderB.enabled)
        {
            Console.WriteLine("no contact");
            return;
        }
        if (colliderA.isTrigger || colliderB.isTrigger)
        {
            a.SendMessage("OnTriggerEnter2D", colliderB);
            b.SendMessage("OnTriggerEnter2D", colliderA);
        }
        else
        {
            a.SendMessage("OnCollisionEnter2D", new Collision2D { collider = colliderB });
            b.SendMessage("OnCollisionEnter2D", new Collision2D { collider = colliderA });
        }
    }

    //the first active object with that name or tag
    static GameObject find(string name) => Engine.Shown().FirstOrDefault(g => g.name == name || g.tag == name);

    //the loaded scene, the text of each shown text, the name of each shown, enabled image, and each shown sprite where it stands
    public static string screen()
    {
        var shown = Engine.Shown().ToList();
        var texts = shown.Select(g => g.GetComponent<TextMeshProUGUI>()?.text).Where(t => t != null).Select(t => "\"" + t + "\"");
        var images = shown.Where(g => g.GetComponent<Image>()?.enabled == true).Select(g => g.name);
        var sprites = shown.Where(g => g.GetComponent<SpriteRenderer>() != null).Select(g => string.Create(CultureInfo.InvariantCulture, $"{g.name} ({g.transform.position.x:0.##}, {g.transform.position.y:0.##})"));
        return string.Join(" | ", SceneManager.GetActiveScene().name, string.Join(" ", texts), string.Join(" ", images), string.Join(" ", sprites));
    }
}
