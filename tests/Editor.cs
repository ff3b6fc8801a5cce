using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Xunit;

namespace Tests;

/// <summary>
/// Runs an editor test in a process of its own: the editor's Load opens the first argument of
/// the process's command line, and the test host's own arguments name no file.
/// </summary>
public static class Editor
{
    private const string TestVariable = "NTEDITOR_TEST";
    private const string RunVariable = "NTEDITOR_RUN";
    private const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic;
    private static readonly Dictionary<MethodBase, int> Runs = [];

    /// <summary>True in the child process, where the editor runs.</summary>
    public static bool InChild => Environment.GetEnvironmentVariable(TestVariable) is not null;

    /// <summary>The captions of the modal windows (message boxes, About) shown so far.</summary>
    public static readonly List<string> Dialogs = [];

    /// <summary>Sees each modal window before it is closed, and may set its DialogResult.</summary>
    public static Action<Form> Answer;

    /// <summary>
    /// In the test host, runs the calling test again in a child process with args as its command
    /// line; in that child, shows the editor as the program does and hands it to body. A test may
    /// call this more than once: each call is a child of its own.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Run(Action<NTEditor.NTEditor> body, params string[] args)
    {
        MethodBase test = new StackFrame(1).GetMethod();
        Runs.TryGetValue(test, out int run);
        Runs[test] = run + 1;
        if (!InChild)
        {
            string exe = typeof(Editor).Assembly.Location;
            bool mono = System.Type.GetType("Mono.Runtime") is not null;
            ProcessStartInfo info = new(mono ? "mono" : exe,
                string.Join(" ", (mono ? args.Prepend(exe) : args).Select(a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            info.EnvironmentVariables[TestVariable] = test.DeclaringType.FullName + "." + test.Name;
            info.EnvironmentVariables[RunVariable] = run.ToString();
            using Process child = Process.Start(info);
            var output = child.StandardOutput.ReadToEndAsync();
            if (!child.WaitForExit(60000))
            {
                child.Kill();
                Assert.Fail("The editor did not end (a dialog?)\n" + output.Result);
            }
            Assert.True(child.ExitCode == 0, output.Result);
            return;
        }
        if (run.ToString() != Environment.GetEnvironmentVariable(RunVariable))
        {
            return;
        }
        // A modal window waits for a person: this timer answers each at once, by default as its
        // close button does (Cancel, or OK).
        using Timer closer = new() { Interval = 50 };
        closer.Tick += (s, e) =>
        {
            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
            {
                Dialogs.Add(dialog.Text);
                Answer?.Invoke(dialog);
                if (dialog.DialogResult == DialogResult.None)
                {
                    dialog.Close();
                }
            }
        };
        closer.Start();
        using NTEditor.NTEditor editor = new();
        editor.Show();
        Application.DoEvents();
        body(editor);
    }

    /// <summary>The child process: runs the test that NTEDITOR_TEST names.</summary>
    [STAThread]
    private static int Main()
    {
        string name = Environment.GetEnvironmentVariable(TestVariable);
        Type type = typeof(Editor).Assembly.GetType(name.Substring(0, name.LastIndexOf('.')));
        try
        {
            type.GetMethod(name.Substring(name.LastIndexOf('.') + 1)).Invoke(Activator.CreateInstance(type), null);
            return 0;
        }
        catch (TargetInvocationException e)
        {
            Console.WriteLine(e.InnerException);
            return 1;
        }
    }

    /// <summary>A private field of the editor, such as a control.</summary>
    public static T Get<T>(this Form form, string name) => (T)form.GetType().GetField(name, Members).GetValue(form);

    /// <summary>Calls a private or protected method of a control.</summary>
    public static object Call(this Control control, string name, params object[] args) =>
        control.GetType().GetMethod(name, Members, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(control, args);

    /// <summary>Clicks a menu item or toolbar button of the editor.</summary>
    public static void Press(this Form form, string item)
    {
        form.Get<ToolStripItem>(item).PerformClick();
        Application.DoEvents();
    }

    /// <summary>A key as the form's OnKeyDown receives it; true when the form took it.</summary>
    public static bool Key(this Form form, Keys keys)
    {
        KeyEventArgs e = new(keys);
        form.Call("OnKeyDown", e);
        Application.DoEvents();
        return e.Handled;
    }

    /// <summary>A key pressed in the text box, as the menus' shortcuts get it; true when one took it.</summary>
    public static bool Shortcut(this Form form, Keys keys)
    {
        Control input = form.Get<Control>("Input");
        object[] args = [new Message { HWnd = input.Handle }, keys];
        bool taken = (bool)typeof(Control).GetMethod("ProcessCmdKey", Members).Invoke(input, args);
        Application.DoEvents();
        return taken;
    }

    /// <summary>Types text at the caret of the text box, one change a character.</summary>
    public static void Type(this Form form, string text)
    {
        RichTextBox input = form.Get<RichTextBox>("Input");
        foreach (char c in text)
        {
            input.SelectedText = c.ToString();
            Application.DoEvents();
        }
    }
}

/// <summary>Files for the tests, at paths that the test host and its child both compute.</summary>
public static class TestFiles
{
    public static string Path(string name) => System.IO.Path.Combine(System.IO.Path.GetTempPath(), "nteditor-tests-" + name);

    public static string Write(string name, string text)
    {
        File.WriteAllText(Path(name), text);
        return Path(name);
    }

    /// <summary>Makes a file read-only, or writable again; Mono lets root write all but an immutable one.</summary>
    public static void ReadOnly(string file, bool readOnly)
    {
        bool root = Environment.UserName == "root";
        if (root && !readOnly)
        {
            Process.Start("chattr", "-i " + file).WaitForExit();
        }
        File.SetAttributes(file, readOnly ? FileAttributes.ReadOnly : FileAttributes.Normal);
        if (root && readOnly)
        {
            Process.Start("chattr", "+i " + file).WaitForExit();
        }
    }

    /// <summary>Runs action while file is moved out of its folder.</summary>
    public static void Without(string file, Action action)
    {
        File.Move(file, file + ".away");
        try
        {
            action();
        }
        finally
        {
            File.Move(file + ".away", file);
        }
    }
}
