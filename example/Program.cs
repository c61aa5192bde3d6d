// Starts the game: loads the scene, then reads a player's commands from standard input, one a
// line, until `quit` or the end of input. Everything the game prints goes to standard output.
using System;

public static class Program
{
    public static void Main()
    {
        Host.Start();
        string line;
        while ((line = Console.ReadLine()) != null && Host.Run(line))
        {
        }
    }
}
