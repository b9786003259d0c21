using System;
using UnityEngine;

/// <summary>
/// The start: plays the host's part on the stand-ins. It loads the scene, runs its first frame,
/// then reads the player's commands from standard input, one a line, until the input ends.
/// </summary>
public static class Program
{
    public static void Main()
    {
        SceneBuilder.Load();
        Host.RunFrame(Commands.k_FrameTime);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Commands.Run(line);
        }
    }
}
