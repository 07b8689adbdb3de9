using System;

/// <summary>
/// The start: reads one command a line from standard input until it ends.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Host host = new Host();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length > 0)
            {
                host.Run(line);
            }
        }
    }
}
