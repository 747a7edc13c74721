// The start: loads the scene, runs its first frame, then takes one command a line from standard input.
using System;

public static class Program
{
    public static void Main()
    {
        Scene.Load();
        Host host = new Host(realTime: true);
        host.Frame();
        string line;
        while ((line = Console.ReadLine()) != null && host.Execute(line))
        {
        }
    }
}
