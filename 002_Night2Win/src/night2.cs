/*
 * Turns text marked with colon-delimited Night codes into ANSI escape sequences for the console,
 * and can also strip the codes or the sequences back out. Interpret first expands :none: and
 * :newline:. It hands text holding :box: to Box; otherwise it replaces each code through the
 * parallel Tags and ANSI tables and hands text still holding :center: to Center. Box sends each of
 * its rows back through Interpret after measuring widths on tag-stripped text. Display and
 * DisplayFile interpret every argument or line on its own, so box and center codes never span
 * separate inputs.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Night2Win
{
    static class Night2
    {
        internal static string Night_Version = "2.3";

        /// <summary>
        /// Row separator that Box writes and that :newline: expands to; it is always a bare '\n',
        /// whatever Environment.NewLine is.
        /// </summary>
        private static char NewLine = '\n';

        /// <summary>
        /// The ESC character that opens every sequence in ANSI; Center also counts it to estimate
        /// how much of a string's length is invisible.
        /// </summary>
        private static char EscapeChar = (char)27;

        /// <summary>
        /// The doubled backslash keeps "\e" as two visible characters, so the table shows the
        /// sequences instead of emitting them.
        /// </summary>
        internal static string Program_Help =
            "Night codes contained in text will be converted to ANSI sequences." + Environment.NewLine +
                "Full documentation for this program is maintained in the manual file;" + Environment.NewLine +
                "see 'night2.nt'" + Environment.NewLine + Environment.NewLine +
                "The table below shows all valid Night2 codes:" + Environment.NewLine + Environment.NewLine +
                "Color/Style         Night Code    Equivalent Character Sequence" + Environment.NewLine + Environment.NewLine +
                "Foreground Black    :black:       \\e[30m" + Environment.NewLine +
                "Foreground Red      :red:         \\e[31m" + Environment.NewLine +
                "Foreground Green    :green:       \\e[32m" + Environment.NewLine +
                "Foreground Yellow   :yellow:      \\e[33m" + Environment.NewLine +
                "Foreground Blue     :blue:        \\e[34m" + Environment.NewLine +
                "Foreground Purple   :purple:      \\e[35m" + Environment.NewLine +
                "Foreground Cyan     :cyan:        \\e[36m" + Environment.NewLine +
                "Foreground White    :white:       \\e[37m" + Environment.NewLine +
                "Background Black    :bgblack:     \\e[40m" + Environment.NewLine +
                "Background Red      :bgred:       \\e[41m" + Environment.NewLine +
                "Background Green    :bggreen:     \\e[42m" + Environment.NewLine +
                "Background Yellow   :bgyellow:    \\e[43m" + Environment.NewLine +
                "Background Blue     :bgblue:      \\e[44m" + Environment.NewLine +
                "Background Purple   :bgpurple:    \\e[45m" + Environment.NewLine +
                "Background Cyan     :bgcyan:      \\e[46m" + Environment.NewLine +
                "Background White    :bgwhite:     \\e[47m" + Environment.NewLine +
                "Bold Text           :bold:        \\e[1m" + Environment.NewLine +
                "Faint Text          :faint:       \\e[2m" + Environment.NewLine +
                "Italic Text         :italic:      \\e[3m" + Environment.NewLine +
                "Underline Text      :underline:   \\e[4m" + Environment.NewLine +
                "Strikeout Text      :strike:      \\e[9m" + Environment.NewLine +
                "Clear Screen        :clear:       \\e[2J" + Environment.NewLine +
                "Reset Cursor        :cursor:      \\e[;H" + Environment.NewLine +
                "Reverse Video       :reverse:     \\e[7m" + Environment.NewLine +
                "Reset All           :reset:       \\e[0m" + Environment.NewLine +
                "Begin Center Text   :center:      N/A" + Environment.NewLine +
                "End Center Text     :.center:     N/A" + Environment.NewLine +
                "Begin Box           :box:         N/A" + Environment.NewLine +
                "End Box             :.box:        N/A" + Environment.NewLine +
                "Save Cursor         :start:       \\e7" + Environment.NewLine +
                "Restore Cursor      :restore:     \\e8" + Environment.NewLine +
                "Cursor Up           :up:          \\e[1A" + Environment.NewLine +
                "Cursor Down         :down:        \\e[1B" + Environment.NewLine +
                "Cursor Left         :left:        \\e[1D" + Environment.NewLine +
                "Cursor Right        :right:       \\e[1C" + Environment.NewLine +
                "New Line            :newline:     \\n" + Environment.NewLine +
                "None                :none:        Space + \\b";

        /// <summary>
        /// Box-drawing characters read by Box; being abstract with a protected constructor, it only
        /// holds these static fields.
        /// </summary>
        private abstract class BoxChar
        {
            protected BoxChar() { }

            internal static char Top_Left = '┌';
            internal static char Top_Right = '┐';
            internal static char Bottom_Left = '└';
            internal static char Bottom_Right = '┘';
            internal static char Horizontal = '─';
            internal static char Vertical = '│';
        }

        /// <summary>
        /// Shown by the test option through Display as one string; it holds no :box: or :center:,
        /// so every code in it is replaced in place. The white-background row adds :black: so its
        /// label stays readable.
        /// </summary>
        internal static string Test_Pattern =
            "Night Test Pattern" + Environment.NewLine + Environment.NewLine +
                ":black:Normal Black    :bold:Bold Black:reset:    :bgblack:Background Black:reset:" + Environment.NewLine +
                ":red:Normal Red      :bold:Bold Red:reset:      :bgred:Background Red:reset:" + Environment.NewLine +
                ":green:Normal Green    :bold:Bold Green:reset:    :bggreen:Background Green:reset:" + Environment.NewLine +
                ":yellow:Normal Yellow   :bold:Bold Yellow:reset:   :bgyellow:Background Yellow:reset:" + Environment.NewLine +
                ":blue:Normal Blue     :bold:Bold Blue:reset:     :bgblue:Background Blue:reset:" + Environment.NewLine +
                ":purple:Normal Purple   :bold:Bold Purple:reset:   :bgpurple:Background Purple:reset:" + Environment.NewLine +
                ":cyan:Normal Cyan     :bold:Bold Cyan:reset:     :bgcyan:Background Cyan:reset:" + Environment.NewLine +
                ":white:Normal White    :bold:Bold White:reset:    :bgwhite::black:Background White:reset:" + Environment.NewLine +
                "Normal Gray     :bold:Bold Gray:reset:" + Environment.NewLine +
                ":faint:Faint Text:reset:" + Environment.NewLine +
                ":italic:Italic Text:reset:" + Environment.NewLine +
                ":underline:Underlined Text:reset:" + Environment.NewLine +
                ":strike:Struck Text:reset:" + Environment.NewLine +
                ":reverse:Reverse Text:reset:";

        /// <summary>
        /// Matched by index with ANSI, so Tags[i] is replaced by ANSI[i]; both hold 31 entries and
        /// must keep the same order and length. :center:, :box:, :none: and :newline: are absent
        /// because Interpret, Box and Center handle them separately.
        /// </summary>
        private static string[] Tags =
        {
            ":black:", ":red:", ":green:", ":yellow:", ":blue:", ":purple:", ":cyan:", ":white:",
            ":bgblack:", ":bgred:", ":bggreen:", ":bgyellow:", ":bgblue:", ":bgpurple:", ":bgcyan:", ":bgwhite:",
            ":bold:", ":faint:", ":italic:", ":underline:", ":strike:", ":clear:", ":cursor:", ":reverse:",
            ":reset:", ":start:", ":restore:", ":up:", ":down:", ":left:", ":right:"
        };

        /// <summary>
        /// Same order as Tags; StripANSICodes removes only these exact sequences, so any other
        /// escape sequence in the input survives.
        /// </summary>
        private static string[] ANSI =
        {
            EscapeChar + "[30m",
            EscapeChar + "[31m",
            EscapeChar + "[32m",
            EscapeChar + "[33m",
            EscapeChar + "[34m",
            EscapeChar + "[35m",
            EscapeChar + "[36m",
            EscapeChar + "[37m",
            EscapeChar + "[40m",
            EscapeChar + "[41m",
            EscapeChar + "[42m",
            EscapeChar + "[43m",
            EscapeChar + "[44m",
            EscapeChar + "[45m",
            EscapeChar + "[46m",
            EscapeChar + "[47m",
            EscapeChar + "[1m",
            EscapeChar + "[2m",
            EscapeChar + "[3m",
            EscapeChar + "[4m",
            EscapeChar + "[9m",
            EscapeChar + "[2J",
            EscapeChar + "[;H",
            EscapeChar + "[7m",
            EscapeChar + "[0m",
            EscapeChar + "7",
            EscapeChar + "8",
            EscapeChar + "[1A",
            EscapeChar + "[1B",
            EscapeChar + "[1D",
            EscapeChar + "[1C"
        };

        /// <summary>
        /// Counts rows as newlines plus one, so "" gives 1, "a\nb" gives 2 and "a\n" gives 2, the
        /// trailing empty row counting too.
        /// </summary>
        private static int Lines(string str)
        {
            int numLines = 1;
            for (int i = 0; i < str.Length; i++)
            {
                if (str[i] == '\n')
                {
                    numLines++;
                }
            }
            return numLines;
        }

        /// <summary>
        /// Removes the Tags codes and the center and box markers but not :none: or :newline:; Box
        /// uses the resulting length as a row's visible width.
        /// </summary>
        internal static string StripNightTags(string str)
        {
            foreach (string tag in Tags)
            {
                str = str.Replace(tag, "");
            }
            str = str.Replace(":center:", "");
            str = str.Replace(":.center:", "");
            str = str.Replace(":box:", "");
            str = str.Replace(":.box:", "");
            return str;
        }

        internal static string StripANSICodes(string str)
        {
            foreach (string ansi in ANSI)
            {
                str = str.Replace(ansi, "");
            }
            return str;
        }

        // Centers the text contained in str.
        private static string Center(string str)
        {
            try
            {
                // Each ESC marks one escape sequence whose characters count in str.Length but take
                // no columns on screen.
                int numCodes = 0;
                for (int i = 0; i < str.Length; i++)
                {
                    if (str[i] == EscapeChar)
                    {
                        numCodes++;
                    }
                }
                string centeredStr = "";
                str = str.Replace(":center:", "");
                str = str.Replace(":.center:", "");
                // The width includes escape characters. Example: an 80-column window and "Centered
                // Text" (13 characters, no codes) give 67, so 33 spaces are prepended.
                int numSpaces = Console.WindowWidth - str.Length;
                // Two spaces per escape sequence push the text back right, offsetting part of the
                // shift its invisible characters cause in numSpaces / 2.
                centeredStr += new string(' ', numCodes * 2);
                centeredStr += new string(' ', numSpaces / 2);
                centeredStr += str;
                return centeredStr;
            }
            catch
            {
                // Reached when the console width cannot be read, or when numSpaces is -2 or lower
                // and new string rejects the negative count; the text comes back with center
                // markers removed and no padding.
                return str;
            }
        }

        // Creates a Unicode 'box' of text lines.
        private static string Box(string str)
        {
            // Counted before the markers are removed; a one-row text takes the shorter path below,
            // whose output has no trailing newline, unlike the multi-row result.
            int numLines = Lines(str);
            str = str.Replace(":box:", "");
            str = str.Replace(":.box:", "");
            if (numLines == 1)
            {
                string boxText = "";
                boxText += BoxChar.Top_Left;
                // The border is two wider than the visible text to cover the single space on each
                // side of it.
                for (int i = 0; i < StripNightTags(str).Length + 2; i++)
                {
                    boxText += BoxChar.Horizontal;
                }
                boxText += BoxChar.Top_Right;
                boxText += NewLine;
                boxText += BoxChar.Vertical;
                // The row is interpreted on its own; with its box markers removed above, it goes
                // through normal code replacement.
                boxText += ' ' + Interpret(str) + ' ' + BoxChar.Vertical;
                boxText += NewLine;
                boxText += BoxChar.Bottom_Left;
                boxText += new string(BoxChar.Horizontal, StripNightTags(str).Length + 2);
                boxText += BoxChar.Bottom_Right;
                return boxText;
            }
            List<string> lines = new List<string>();
            using (StringReader reader = new StringReader(str))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    lines.Add(line);
                }
            }
            // ReadLine gives no row for the empty text after a final '\n', which Lines counts.
            if (str.EndsWith("\n"))
            {
                lines.Add("");
            }
            string[] physlines = lines.ToArray();
            int maxSize = 0; // Stores the width of the longest line of text, which determines the width of the box.
            for (int i = 0; i < numLines; i++)
            {
                if (StripNightTags(physlines[i]).Length > maxSize)
                {
                    maxSize = StripNightTags(physlines[i]).Length;
                }
            }
            string boxText_mulitlines = "";
            boxText_mulitlines += BoxChar.Top_Left;
            for (int i = 0; i < maxSize + 2; i++)
            {
                boxText_mulitlines += BoxChar.Horizontal;
            }
            boxText_mulitlines += BoxChar.Top_Right;
            boxText_mulitlines += NewLine;
            // Looping to numLines relies on physlines having that many entries, which the empty
            // row added for a trailing '\n' keeps true.
            for (int i = 0; i < numLines; i++)
            {
                string tempLine = "";
                tempLine += BoxChar.Vertical;
                // Each row is padded after its visible length. Example: rows "ab" and "abcd" give
                // maxSize 4, so the first row becomes "│ ab   │" and the border holds six
                // horizontal characters.
                tempLine += ' ' + Interpret(physlines[i]) +
                    (StripNightTags(physlines[i]).Length == maxSize ? "" : new string(' ', maxSize - StripNightTags(physlines[i]).Length)) + ' ' + BoxChar.Vertical;
                boxText_mulitlines += tempLine;
                boxText_mulitlines += NewLine;
            }
            boxText_mulitlines += BoxChar.Bottom_Left;
            boxText_mulitlines += new string(BoxChar.Horizontal, maxSize + 2);
            boxText_mulitlines += BoxChar.Bottom_Right;
            boxText_mulitlines += NewLine;
            return boxText_mulitlines;
        }

        /// <summary>
        /// Box detection runs before codes are replaced so Box can measure Night text, while
        /// centering runs after so Center can count the resulting ESC characters. :none: becomes a
        /// space then a backspace, and :newline: becomes '\n', which can turn one input into a
        /// multi-row box.
        /// </summary>
        internal static string Interpret(string str)
        {
            str = str.Replace(":none:", " \b");
            str = str.Replace(":newline:", NewLine.ToString());
            if (str.Contains(":box:"))
            {
                return Box(str);
            }
            for (int i = 0; i < Tags.Length; i++)
            {
                str = str.Replace(Tags[i], ANSI[i]);
            }
            if (str.Contains(":center:"))
            {
                return Center(str);
            }
            return str;
        }

        /// <summary>
        /// Each argument is interpreted separately and written as its own line.
        /// </summary>
        internal static void Display(params string[] str)
        {
            foreach (string line in str)
            {
                Console.WriteLine(Interpret(line));
            }
        }

        // Display a given file's contents interpreted as Night.
        internal static void DisplayFile(string file)
        {
            // A missing file ends the whole process with exit code 1.
            if (!File.Exists(file))
            {
                Console.WriteLine("{0}: no such file or directory", file);
                Environment.Exit(1);
            }
            // The using blocks close both also when reading or interpreting throws.
            using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
            using (StreamReader reader = new StreamReader(fs))
            {
                while (!reader.EndOfStream)
                {
                    string line = reader.ReadLine();
                    // Empty lines and lines starting with '#' are skipped; every other line goes
                    // to Display alone, so a box or centered text covers only that line unless
                    // :newline: is used inside it.
                    if (line.Length != 0 && line[0] != '#')
                    {
                        Display(line);
                    }
                }
                reader.Close();
                fs.Close();
            }
        }
    }
}
