using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine stand-in is global, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as the program does: a launch of the player on a data folder of the test's own,
/// then the host's commands; hands back what was printed, which must hold no exception.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string dataPath = Directory.CreateTempSubdirectory("game-test").FullName;
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", dataPath);
        Console.SetOut(output);
    }

    /// <summary>The game's statics as a new process has them, taken before any game code runs.</summary>
    static Dictionary<FieldInfo, object> pristine;

    /// <summary>A new start of the program on the same saved data: the game's statics start afresh.</summary>
    protected string Launch()
    {
        if (pristine == null)
        {
            pristine = new Dictionary<FieldInfo, object>();
            foreach (Type type in typeof(GameManager).Assembly.GetTypes())
            {
                RuntimeHelpers.RunClassConstructor(type.TypeHandle);
                foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!f.IsLiteral && !f.IsInitOnly) pristine[f] = f.GetValue(null);
                }
            }
        }
        foreach (KeyValuePair<FieldInfo, object> field in pristine) field.Key.SetValue(null, field.Value);
        Engine.Reset();
        Host.Start();
        return Take();
    }

    protected static GameManager Game { get { return GameManager.Instance; } }

    /// <summary>A launch past the daily gift, then a tap that starts a run.</summary>
    protected string StartRun()
    {
        return Launch() + Play("click EveryDayPanel.ButtonClose", "tap");
    }

    /// <summary>Three shark hits, 3.1 s apart, as EnemyManager deals them; the end panel is up after.</summary>
    protected string Die()
    {
        string printed = string.Empty;
        for (int i = 0; i < 3; i++)
        {
            Game.mPlayer.HitToDeath();
            printed += Play("wait 3.1");
        }
        Assert.True(Game.endPanel.gameObject.activeSelf);
        return printed;
    }

    /// <summary>Waits a tenth of a second at a time until the condition holds, at most the given seconds.</summary>
    protected string WaitUntil(Func<bool> condition, float seconds)
    {
        string printed = string.Empty;
        for (float waited = 0; !condition(); waited += 0.1f)
        {
            Assert.True(waited < seconds, "waited " + seconds + " s in vain");
            printed += Play("wait 0.1");
        }
        return printed;
    }

    protected string Play(params string[] commands)
    {
        foreach (string command in commands) Host.Run(command);
        return Take();
    }

    string Take()
    {
        string printed = output.ToString();
        output.GetStringBuilder().Clear();
        Assert.DoesNotContain("exception:", printed);
        return printed;
    }

    /// <summary>The last value `show` printed for the label or sprite of that name.</summary>
    protected static string Shown(string printed, string name)
    {
        MatchCollection found = Regex.Matches(printed, "(?:label|sprite) " + Regex.Escape(name) + ": (.*)");
        Assert.NotEmpty(found);
        return found[found.Count - 1].Groups[1].Value.TrimEnd('\r');
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Directory.Delete(dataPath, true);
    }
}
