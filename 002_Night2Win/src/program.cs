/*
 * Entry point for the Windows console tool: it sets an 80-column console, turns on ANSI
 * processing, then picks a mode from the first argument. With no arguments it interprets standard
 * input line by line. The help, test and string modes print and exit; any other arguments are
 * treated as files that are displayed, or stripped of ANSI or Night codes, before waiting for
 * Escape. Any exception ends the program silently through the outer catch.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Night2Win
{
    internal class Program
    {
        /// <summary>
        /// Identifier that GetStdHandle takes for the standard output handle.
        /// </summary>
        private const int STD_OUTPUT_HANDLE = -11;
        /// <summary>
        /// Console mode flag that makes the console act on ANSI escape sequences rather than print
        /// them.
        /// </summary>
        private const uint ENABLE_VIRTUAL_TERMINAL_PROCESSING = 0x0004;

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr GetStdHandle(int nStdHandle);

        [DllImport("kernel32.dll")]
        private static extern bool GetConsoleMode(IntPtr hConsoleHandle, out uint lpMode);

        [DllImport("kernel32.dll")]
        private static extern bool SetConsoleMode(IntPtr hConsoleHandle, uint dwMode);

        private static void Main(string[] args)
        {
            try
            {
                // Throws when the size cannot be set, which the outer catch turns into a silent
                // exit.
                Console.WindowWidth = 80;
                Console.BufferWidth = 80;
                
                var handle = GetStdHandle(STD_OUTPUT_HANDLE);
                uint mode;
                if (!GetConsoleMode(handle, out mode))
                {
                    Console.Error.WriteLine("Failed to get console mode");
                    return;
                }
                // The existing mode bits are kept and only this flag is added.
                mode |= ENABLE_VIRTUAL_TERMINAL_PROCESSING;
                if (!SetConsoleMode(handle, mode))
                {
                    Console.Error.WriteLine("Failed to set console mode");
                    return;
                }
                
                string str;
                if (args.Length == 0)
                {
                    // Never exits normally; at end of input ReadLine returns null, Interpret
                    // throws on it and the outer catch ends the program.
                    while (true)
                    {
                        str = Console.ReadLine();
                        Night2.Display(str);
                    }
                }
                if (args.Length > 0)
                {
                    if (args[0] == "--help" || args[0] == "-h")
                    {
                        // Uses the running executable's file name in the usage lines.
                        string file = Path.GetFileName(System.Environment.GetCommandLineArgs()[0]);
                        Console.WriteLine("Centaur Night version " + Night2.Night_Version + " (Windows edition)" + Environment.NewLine);
                        Console.WriteLine("Usage: " + file + " <file> ...");
                        Console.WriteLine("       " + file + " -s | --string <string> ...");
                        Console.WriteLine("       " + file + " -a | --remove-ansi <file> ...");
                        Console.WriteLine("       " + file + " -n | --remove-night <file> ...");
                        Console.WriteLine("       " + file + " -t | --test");
                        Console.WriteLine("       " + file + " -h | --help" + Environment.NewLine);
                        Console.Write(Night2.Program_Help);
                        Environment.Exit(0);
                    }
                }
                if (args.Length > 0)
                {
                    if (args[0] == "--test" || args[0] == "-t")
                    {
                        Night2.Display(Night2.Test_Pattern);
                        Night2.Display(":center:Centered Text:.center:");
                        Environment.Exit(0);
                    }
                }
                // Needs at least one word after the flag; a lone -s falls through to the file loop
                // and is treated as a file name.
                if (args.Length >= 2)
                {
                    if (args[0] == "--string" || args[0] == "-s")
                    {
                        string line = "";
                        // Rejoins the remaining arguments with single spaces, so -s :red:hi there
                        // displays ":red:hi there" as one line.
                        for (int i = 1; i < args.Length; i++)
                        {
                            line += args[i];
                            if (i + 1 != args.Length)
                            {
                                line += " ";
                            }
                        }
                        Night2.Display(line);
                        Environment.Exit(0);
                    }
                }
                if (args.Length > 0)
                {
                    // Mode comes from the first argument only; later -a or -n arguments are
                    // skipped below and do not switch mode.
                    bool removeANSI = false;
                    bool removeNight = false;
                    if (args[0] == "--remove-ansi" || args[0] == "-a")
                    {
                        removeANSI = true;
                    }
                    if (args[0] == "--remove-night" || args[0] == "-n")
                    {
                        removeNight = true;
                    }
                    // Starts after the mode flag when one is given.
                    int i = (removeANSI == true || removeNight == true) ? 1 : 0;
                    while (i < args.Length)
                    {
                        if (args[i] == "-a" || args[i] == "-n" || args[i] == "--remove-ansi" || args[i] == "--remove-night")
                        {
                            i++;
                            continue;
                        }
                        if (removeANSI == false && removeNight == false)
                        {
                            Night2.DisplayFile(args[i]);
                        }
                        else if (removeANSI == true)
                        {
                            // Strip modes read each whole file and print it with codes removed; a
                            // missing file throws here and ends the program through the outer
                            // catch.
                            Console.WriteLine(Night2.StripANSICodes(File.ReadAllText(args[i])));
                        }
                        else if (removeNight == true)
                        {
                            Console.WriteLine(Night2.StripNightTags(File.ReadAllText(args[i])));
                        }
                        i++;
                    }
                }
                // Scrolls back to the top of the output; only the file modes reach this point,
                // since the other modes exit or loop.
                Console.SetWindowPosition(0, 0);
                
                // Wait until the user presses the escape key to quit.
                ConsoleKeyInfo key;
                do
                {
                    key = Console.ReadKey();
                } while (key.Key != ConsoleKey.Escape);
                Environment.Exit(0);
            }
            catch { }
        }
    }
}
