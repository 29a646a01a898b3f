// The start: plays the engine's part. It registers the scenes, loads build index 0, then reads
// commands from stdin, one a line, until the input ends.
using System;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        UnityEngine.Engine.LoadScene("splash");
        string line;
        while ((line = Console.ReadLine()) != null) Commands.Run(line);
        UnityEngine.Engine.Quit();
    }
}
