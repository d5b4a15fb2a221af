// Start program: builds the scenes, loads scene 0 and runs the commands read from standard input.
using System;

public static class Program
{
    public static void Main()
    {
        scenes.Register();
        scenes.Boot();
        string line;
        while ((line = Console.ReadLine()) != null && commands.Run(line, Console.Out)) { }
    }
}
