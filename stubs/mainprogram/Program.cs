// Stand-in for the main program the launcher downloads (a row of insight_files) and starts:
// it shows it was started by writing started.txt into its working folder (the launcher's folder) and a line on the console.
using System;
using System.IO;

static class Program
{
    static void Main(string[] args)
    {
        File.WriteAllText("started.txt", DateTime.Now.ToString("s"));
        Console.WriteLine("main program started");
    }
}
