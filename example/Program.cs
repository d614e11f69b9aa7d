using System;

/// <summary>
/// dotnet run --project example: boots the game and runs the commands read from standard input.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        Host host = new Host();
        host.Boot(args.Length > 0 ? args[0] : "PlayerPrefs.txt");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                Console.Write(host.Run(line));
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + (e.InnerException ?? e).Message);
            }
        }
        return 0;
    }
}
