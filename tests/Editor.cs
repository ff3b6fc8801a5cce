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
    private const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic;

    /// <summary>The captions of the message boxes shown so far, in the child process.</summary>
    public static readonly List<string> Messages = [];

    /// <summary>
    /// In the test host, runs the calling test again in a child process with args as its command
    /// line; in that child, shows the editor as the program does and hands it to body.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Run(Action<NTEditor.NTEditor> body, params string[] args)
    {
        if (Environment.GetEnvironmentVariable(TestVariable) is null)
        {
            MethodBase test = new StackFrame(1).GetMethod();
            string exe = typeof(Editor).Assembly.Location;
            ProcessStartInfo info = new(System.Type.GetType("Mono.Runtime") is null ? exe : "mono",
                string.Join(" ", (System.Type.GetType("Mono.Runtime") is null ? args : args.Prepend(exe)).Select(a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardInput = true,
            };
            info.EnvironmentVariables[TestVariable] = test.DeclaringType.FullName + "." + test.Name;
            using Process child = Process.Start(info);
            var output = child.StandardOutput.ReadToEndAsync();
            if (!child.WaitForExit(60000))
            {
                child.Kill();
                Assert.Fail("The editor did not end (a message box or dialog?)\n" + output.Result);
            }
            Assert.True(child.ExitCode == 0, output.Result);
            return;
        }
        // A message box waits for a person: this one answers each at once, as its close button
        // does (Cancel, or OK), and keeps its caption.
        using Timer answer = new() { Interval = 50 };
        answer.Tick += (s, e) =>
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                Messages.Add(box.Text);
                box.Close();
            }
        };
        answer.Start();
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

    /// <summary>Calls a private method of the editor.</summary>
    public static object Call(this Form form, string name, params object[] args) =>
        form.GetType().GetMethod(name, Members, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(form, args);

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
