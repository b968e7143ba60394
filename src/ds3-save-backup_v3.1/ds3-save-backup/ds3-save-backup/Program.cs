/*
 * Copies a game save folder from the user's roaming application-data folder into a time-stamped
 * folder under DS3Backup at the root of the system drive, using xcopy as a child process. Main
 * sets up a small console and waits for Enter. It then runs the copy and waits for it to finish,
 * reports success or failure, and waits for Enter again before exiting.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Threading;

namespace Darksouls3Backup
{
    class Program
    {
        static void Main(string[] args)
        {
            Console.ForegroundColor = ConsoleColor.DarkGreen;
            Console.BackgroundColor = ConsoleColor.White;
            Console.Title = "Nova DS3 Save tool";
            int terminalHeight = 20;
            int terminalWidth = 60;

            Console.WindowHeight = terminalHeight;
            Console.BufferHeight = terminalHeight;
            Console.WindowWidth = terminalWidth;
            Console.BufferWidth = terminalWidth;
            Console.Clear();

            // The time is taken once, at launch, and names the backup folder; the format uses dots
            // and dashes because colons and slashes are not allowed in folder names, and tt tells
            // AM from PM.
            string dateString = DateTime.Now.ToString("MM-dd-yyyy--hh.mm.ss.tt");

            Console.WriteLine("This application will Backup your Darksouls 3 Save files");

            Console.WriteLine("\n\nPress enter to begin Backup.....");
            Console.ReadLine();
            Console.Clear();
            Console.WriteLine("...........Backing up Save Data.............");
            Thread.Sleep(3000);
            Console.Clear();

            try
            {
                string roamingFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

                string backupFolderName = "DarkSoulsIII";

                string darkSoulsFolder = Path.Combine(roamingFolder, backupFolderName);

                string osRootDirectory = Path.GetPathRoot(Environment.SystemDirectory);
                // The quotes keep paths with spaces intact; /E copies subfolders including empty
                // ones, /I makes xcopy treat the new target as a folder, and /Y overwrites without
                // prompting.
                string destination = "\"" + osRootDirectory + @"DS3Backup\" + dateString + "\" /E /I /Y";

                Process copyProcess = new Process();
                copyProcess.StartInfo.UseShellExecute = true;
                copyProcess.StartInfo.FileName = @"C:\WINDOWS\system32\xcopy.exe";

                copyProcess.StartInfo.Arguments = "\"" + darkSoulsFolder + "\" " + destination;

                copyProcess.Start();
                copyProcess.WaitForExit();
                // A nonzero xcopy exit code becomes an exception, so it reaches the same catch as
                // a failure to start.
                if (copyProcess.ExitCode != 0)
                    throw new Exception();

                Process.Start(osRootDirectory + @"\DS3Backup");
                
            }
            catch 
            {
                Console.WriteLine("Something went wrong, Press enter to exit.....");
                Console.ReadLine();
                // Exits with code 1, so the success message below is not shown after a failure.
                Environment.Exit(1);
            }


            Console.WriteLine("You can find the backup on the root \nof your drive under DS3 Backup folder");
            Console.WriteLine("\n\nBrought to you by Nova");
            Console.WriteLine("\n\nPress enter to exit......");
            Console.ReadLine();
        }
    }
}
