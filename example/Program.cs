// Starts the game as the player would: the save file (first argument, else save.txt), the scenes,
// then one typed tap a line from standard input. It also plays the physics outcome by a rule.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Main reads the commands and hands each one to Execute. Setup installs Physics as Engine's
/// collision rule. Between calls, state lives only in wallDepths.
/// </summary>
public static class Program
{
    /// <summary>A hero further than this from the middle is off the stage.</summary>
    const float StageEdge = 4;
    /// <summary>
    /// Holds each wall's z from the previous Physics call, so a crossing shows up as a change of
    /// side between two calls. A wall seen for the first time cannot pass, and entries are never
    /// removed.
    /// </summary>
    static readonly Dictionary<MoveWall, float> wallDepths = new Dictionary<MoveWall, float>();

    public static void Main(string[] args)
    {
        Engine.UseSaveFile(args.Length > 0 ? args[0] : "save.txt");
        Setup();
        Engine.StartScene(0);
        Console.WriteLine("commands: click NAME, toggle NAME, back, wait SECONDS, look");
        for (string line = Console.ReadLine(); line != null; line = Console.ReadLine())
        {
            // Catching each line on its own means one bad command, such as wait with no number,
            // does not stop the loop.
            try
            {
                Execute(line);
            }
            catch (Exception e)
            {
                // As in Unity, a script's exception is logged and the game goes on.
                Debug.LogError(e);
            }
        }
    }

    public static void Setup()
    {
        Scenes.Register();
        Engine.physics = Physics;
    }

    public static void Execute(string line)
    {
        // The line is split at the first space only, so the name keeps any spaces of its own. A
        // blank line leaves words[0] empty, which falls through to the usage text.
        string[] words = line.Trim().Split(new[] { ' ' }, 2);
        string name = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "click":
                // Unity's FindObjectsOfType skips inactive objects, so only buttons on shown
                // panels count. When two active buttons share a name, the first one found is used.
                Button button = Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.name == name);
                if (button == null)
                {
                    Console.WriteLine("no button " + name + " on screen");
                    return;
                }
                button.onClick.Invoke();
                break;
            case "toggle":
                Toggle toggle = Object.FindObjectsOfType<Toggle>().FirstOrDefault(t => t.name == name);
                if (toggle == null)
                {
                    Console.WriteLine("no toggle " + name + " on screen");
                    return;
                }
                // Setting isOn raises onValueChanged, which runs the handler that Scenes.Toggle
                // hooked up.
                toggle.isOn = !toggle.isOn;
                break;
            case "back":
                // This uses break rather than return, so the frame at the end runs after the key
                // press.
                Engine.Press(KeyCode.Escape);
                break;
            case "wait":
                // InvariantCulture reads 0.5 with a dot on any machine. A missing or bad number
                // throws, and Main logs it. Run advances time itself, so no extra frame follows.
                Engine.Run(float.Parse(name, CultureInfo.InvariantCulture));
                return;
            case "look":
                Look();
                return;
            default:
                Console.WriteLine("commands: click NAME, toggle NAME, back, wait SECONDS, look");
                return;
        }
        // One frame after click, toggle or back lets their effects land before the next command.
        // Wait, look and unknown commands return above and skip it.
        Engine.Frame();
    }

    static void Look()
    {
        GameObject canvas = GameObject.FindGameObjectWithTag("MainCanvas");
        // A Transform enumerates its direct children only, so the panels listed are the canvas's
        // own children whose activeSelf is set.
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name + "; panels: " + string.Join(", ", canvas.transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name)));
        Console.WriteLine("buttons: " + string.Join(", ", Object.FindObjectsOfType<Button>().Select(b => b.name)));
        foreach (Toggle toggle in Object.FindObjectsOfType<Toggle>())
        {
            Console.WriteLine("toggle " + toggle.name + ": " + (toggle.isOn ? "on" : "off"));
        }
        foreach (Text text in Object.FindObjectsOfType<Text>().Where(t => t.text != ""))
        {
            Console.WriteLine(text.name + ": " + text.text);
        }
        HeroController hero = Object.FindObjectOfType<HeroController>();
        if (hero != null)
        {
            // Points left is currentHP + 1, so a currentHP of 0 prints 1.
            Console.Write(string.Format("hero x {0:0.00}, points left {1}, arms {2}, legs {3}, ", hero.transform.position.x, hero.currentHP + 1, hero.animator.GetInteger("Arms"), hero.animator.GetInteger("Legs")));
            // The next wall is the one nearest by z that is still ahead of the hero and whose
            // BoxCollider score trigger is on.
            MoveWall next = Object.FindObjectsOfType<MoveWall>().Where(w => w.transform.position.z > hero.transform.position.z && w.GetComponent<BoxCollider>().enabled).OrderBy(w => w.transform.position.z).FirstOrDefault();
            if (next != null)
            {
                Console.Write(string.Format("next wall legs {0} arms {1} at z {2:0.0}, ", Pose(next, 1), Pose(next, 2), next.transform.position.z));
            }
        }
        Console.WriteLine("score " + GameManager.Instance.totalScore + ", combo " + GameManager.Instance.combo + ", gold " + GameData.PlayerData.gold);
    }

    /// <summary>The wall's leg (group 1) or arm (group 2) ID, from its shape's name.</summary>
    static int Pose(MoveWall wall, int group)
    {
        // A name like wall_leg2_arm3 gives 2 for group 1 and 3 for group 2. A name without the
        // pattern leaves the group empty, and int.Parse then throws.
        return int.Parse(Regex.Match(wall.name, @"leg(\d+)_arm(\d+)").Groups[group].Value);
    }

    /// <summary>
    /// The host's collision rule. A wall that passes the hero's z lets the Player collider into its
    /// score trigger when the hero's pose matches its hole, else hits every joint. A hero past the
    /// stage's side edges touches the Death trigger.
    /// </summary>
    static void Physics()
    {
        HeroController hero = Object.FindObjectOfType<HeroController>();
        if (hero == null || !hero.animator.enabled)
        {
            return;
        }
        // The test is strictly greater: at x 4 the hero stays on, at x -4.2 it falls.
        if (Math.Abs(hero.transform.position.x) > StageEdge)
        {
            Console.WriteLine("[physics] the hero falls off the stage");
            Touch(hero, "OnTriggerEnter", GameObject.FindGameObjectWithTag("Death").GetComponent<Collider>());
            return;
        }
        float heroZ = hero.transform.position.z;
        foreach (MoveWall wall in Object.FindObjectsOfType<MoveWall>())
        {
            float depth = wall.transform.position.z;
            float before;
            // A wall passes when it stood in front of the hero last call and is level with or
            // behind it now: with hero z 0, a wall at 0.3 before and -0.1 now passes.
            bool passes = wallDepths.TryGetValue(wall, out before) && before > heroZ && depth <= heroZ;
            // The depth is recorded before the skip, so every wall's depth is current for the next
            // call.
            wallDepths[wall] = depth;
            if (!passes)
            {
                continue;
            }
            bool fits = Pose(wall, 1) == hero.animator.GetInteger("Legs") && Pose(wall, 2) == hero.animator.GetInteger("Arms");
            // A fitting wall whose trigger is off does nothing, and so does a wrong pose against a
            // disabled wall mesh collider.
            if (fits && wall.GetComponent<BoxCollider>().enabled)
            {
                Console.WriteLine("[physics] the hero fits through " + wall.name);
                // In the Game scene, the Player-tagged collider belongs to the chest joint.
                wall.gameObject.SendMessage("OnTriggerEnter", GameObject.FindGameObjectWithTag("Player").GetComponent<Collider>());
            }
            else if (!fits && wall.wallMesh.GetComponent<Collider>().enabled)
            {
                Console.WriteLine("[physics] the hero hits " + wall.name);
                Touch(hero, "OnCollisionEnter", new Collision(wall.wallMesh.gameObject));
            }
        }
    }

    static void Touch(HeroController hero, string message, object other)
    {
        // ToList copies the joints first, so a handler that changes charactersJoint does not break
        // the loop.
        foreach (Rigidbody joint in hero.charactersJoint.ToList())
        {
            joint.gameObject.SendMessage(message, other);
        }
    }
}
