using System;

/// <summary>
/// The example host: starts build 0 and reads a player's actions from standard input, one a line, printing
/// the screen after each.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Host.Start();
        Console.Write(Host.Screen());
        string line;
        while ((line = Console.ReadLine()) != null)
            Console.Write(Host.Do(line));
    }
}
