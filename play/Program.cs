using System;
using UnityEngine;

/// <summary>
/// The start: loads "StartMenu", prints the screen, then reads one command a line until the input
/// ends or the game quits.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Host.Start();
        Console.WriteLine(Host.Screen());
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0)
            {
                continue;
            }
            Console.WriteLine("> " + line.Trim());
            string error = Host.Execute(line.Trim());
            Console.WriteLine(error ?? Host.Screen());
        }
    }
}
