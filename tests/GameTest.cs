using System;
using System.IO;
using System.Reflection;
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

    /// <summary>A new start of the program on the same saved data: the game's statics start afresh.</summary>
    protected string Launch()
    {
        foreach (Type type in typeof(GameManager).Assembly.GetTypes())
        {
            foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
            }
            type.TypeInitializer?.Invoke(null, null);
        }
        Engine.Reset();
        Host.Start();
        return Take();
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
