/*
 * The tests check night2 in two ways: they run the executable with a terminal as its output and
 * compare what it printed and its exit code, and they call Night2's Interpret, strip functions and
 * help text directly. Run writes the given input to night2 and reads its output one character at a
 * time on a second thread. It stops waiting when night2 exits, when the output contains until, or
 * after 30 seconds, and it kills the process if the process is still running.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Night2Win;
using Xunit;

namespace Tests;

public class Night2Tests
{
    private const string Esc = "\u001b";

    /// <summary>
    /// Runs night2.exe with a terminal as its standard output (script, TERM=dumb: see the README),
    /// feeding it input. When until is given, night2 waits for Esc after its files, which Mono's
    /// plain console never reads: it is ended once its output holds until.
    /// </summary>
    private static (string Output, int ExitCode) Run(string args, string input = "", string until = null)
    {
        string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "night2.exe");
        // script's -q keeps its own messages out of the output, -e passes on the child's exit
        // code, -c gives the command, and /dev/null means no typescript file is kept.
        ProcessStartInfo info = new("script", $"-qec \"mono '{exe}' {args}\" /dev/null")
        {
            UseShellExecute = false,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        info.EnvironmentVariables["TERM"] = "dumb";
        using Process night2 = Process.Start(info);
        StringWriter output = new();
        // The output is read on its own thread so that the loop below can look at it while night2
        // is still writing; both sides take the lock because the loop reads the whole text while
        // characters arrive.
        Thread reader = new(() =>
        {
            int c;
            while ((c = night2.StandardOutput.Read()) >= 0)
            {
                lock (output) output.Write((char)c);
            }
        });
        reader.Start();
        night2.StandardInput.Write(input);
        // Closing standard input lets night2 reach the end of its input and exit; with until set,
        // night2 waits for Esc instead, so its input stays open until it is killed.
        if (until is null)
        {
            night2.StandardInput.Close();
        }
        for (int waited = 0; !night2.HasExited && waited < 30000; waited += 50)
        {
            lock (output)
            {
                if (until is not null && output.ToString().Replace("\r\n", "\n").Contains(until)) break;
            }
            Thread.Sleep(50);
        }
        if (!night2.HasExited)
        {
            // kill is given the process id, and WaitForExit then lets the reader thread see the
            // end of the output.
            Process.Start("kill", night2.Id.ToString()).WaitForExit();
            night2.WaitForExit();
        }
        reader.Join();
        string text = output.ToString().Replace("\r\n", "\n");
        Assert.True(until is null || text.Contains(until), text);
        // A killed process's exit code says nothing, so 0 is returned when until was given.
        return (text, until is null ? night2.ExitCode : 0);
    }

    [Fact]
    public void FileIsInterpretedSkippingBlankAndCommentLines()
    {
        string file = TestFiles.Write("file.nt", "# a comment\n\n:red:Hello:reset:\n:bold:Bye\n");

        var (output, _) = Run($"'{file}'", until: $"{Esc}[1mBye");

        // The comment and blank lines print nothing, and each interpreted line ends with "\n".
        Assert.Equal($"{Esc}[31mHello{Esc}[0m\n{Esc}[1mBye\n", output);
    }

    [Fact]
    public void MissingFileIsReportedWithExitCodeOne()
    {
        var (output, exitCode) = Run("/no/such/file.nt");

        Assert.Equal("/no/such/file.nt: no such file or directory\n", output);
        Assert.Equal(1, exitCode);
    }

    [Fact]
    public void StringIsJoinedAndInterpreted()
    {
        var (output, exitCode) = Run("-s :green:two words:reset:");

        Assert.Equal($"{Esc}[32mtwo words{Esc}[0m\n", output);
        Assert.Equal(0, exitCode);
    }

    [Fact]
    public void LoneStringFlagIsTakenAsFileName()
    {
        var (output, exitCode) = Run("-s");

        // "-s" with no text after it is taken as the name of a file, which does not exist.
        Assert.Equal("-s: no such file or directory\n", output);
        Assert.Equal(1, exitCode);
    }

    [Fact]
    public void TestPrintsPatternAndCentredLine()
    {
        var (output, exitCode) = Run("--test");

        Assert.StartsWith("Night Test Pattern\n\n" + $"{Esc}[30mNormal Black    {Esc}[1mBold Black{Esc}[0m", output);
        Assert.EndsWith($"{Esc}[7mReverse Text{Esc}[0m\nCentered Text\n", output);
        Assert.Equal(0, exitCode);
    }

    [Fact]
    public void HelpPrintsUsageAndCodeTable()
    {
        var (output, exitCode) = Run("-h");

        Assert.StartsWith("Centaur Night version 2.3 (Windows edition)\n\nUsage: night2.exe <file> ...\n", output);
        Assert.Contains("       night2.exe -n | --remove-night <file> ...\n", output);
        Assert.EndsWith("None                :none:        Space + \\b", output);
        Assert.Equal(0, exitCode);
    }

    [Fact]
    public void RemoveAnsiAndRemoveNightStripTheirCodesFromFiles()
    {
        string file = TestFiles.Write("strip.txt", $"{Esc}[31mred{Esc}[0m :bold:bold:box:");

        // -a removes only the escape sequences and leaves the night codes; --remove-night and -n
        // do the opposite, and two -n files are printed in order.
        Assert.Equal("red :bold:bold:box:\n", Run($"-a '{file}'", until: ":box:\n").Output);
        Assert.Equal($"{Esc}[31mred{Esc}[0m bold\n", Run($"--remove-night '{file}'", until: "bold\n").Output);
        string second = TestFiles.Write("second.txt", "second :bold:file");
        Assert.Equal($"{Esc}[31mred{Esc}[0m bold\nsecond file\n", Run($"-n '{file}' -n '{second}'", until: "second file\n").Output);
    }

    [Fact]
    public void StandardInputLinesAreInterpreted()
    {
        // The terminal echoes the typed lines before night2 prints them.
        var (output, _) = Run("", input: ":red:typed\n:underline:more\n");

        // EndsWith skips the echoed lines that come before night2's output.
        Assert.EndsWith($"{Esc}[31mtyped\n{Esc}[4mmore\n", output);
    }

    [Fact]
    public void EveryCodeInTheHelpTableBecomesItsSequence()
    {
        // The help table rows whose last word starts with "\e" are kept: their second-to-last word
        // is the code and the last is its sequence, with "\e" standing for Esc.
        var rows = Night2.Program_Help.Split('\n')
            .Select(row => row.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            .Where(row => row.Length > 2 && row[row.Length - 1].StartsWith("\\e"));

        Assert.Equal(31, rows.Count());
        foreach (var row in rows)
        {
            Assert.Equal(row[row.Length - 1].Trim().Replace("\\e", Esc), Night2.Interpret(row[row.Length - 2]));
        }
        // ":none:" becomes a space and a backspace, and ":newline:" becomes "\n".
        Assert.Equal("a \bb\nc", Night2.Interpret("a:none:b:newline:c"));
    }

    [Fact]
    public void BoxFitsItsWidestLine()
    {
        // Escape sequences take no width: ":red:hi" is two columns wide, so with one space on each
        // side the border is four dashes.
        Assert.Equal($"┌────┐\n│ {Esc}[31mhi │\n└────┘", Night2.Interpret(":box::red:hi:.box:"));
        Assert.Equal(
            $"┌──────┐\n│ ab   │\n│ {Esc}[1mabcd │\n│ c    │\n└──────┘\n",
            Night2.Interpret(":box:ab:newline::bold:abcd:newline:c:.box:"));
        // The empty line after the last ":newline:" still gets a row, padded to the box's width.
        Assert.Equal("┌────┐\n│ ab │\n│    │\n└────┘\n", Night2.Interpret(":box:ab:newline::.box:"));
    }

    [Fact]
    public void CenterDropsItsCodesAndPadsToTheWindow()
    {
        int width = Console.WindowWidth;
        // For an 80-column window, (80 - 3) / 2 gives 38 spaces before "mid"; a window 3 columns
        // wide or less gets no padding.
        string expected = (width > 3 ? new string(' ', (width - 3) / 2) : "") + "mid";

        Assert.Equal(expected, Night2.Interpret(":center:mid:.center:"));
    }

    [Fact]
    public void StripFunctionsRemoveOnlyTheirOwnCodes()
    {
        // StripNightTags drops both the opening and the dotted closing codes and keeps the text;
        // StripANSICodes drops only escape sequences and keeps ":red:" and the " \b".
        Assert.Equal("a b c d", Night2.StripNightTags(":center:a :bold:b:.center: :box:c:.box: :reset:d"));
        Assert.Equal("x :red: \by", Night2.StripANSICodes($"{Esc}[31mx :red: \by{Esc}[0m"));
    }
}
