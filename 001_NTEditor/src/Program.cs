using System;
using System.Windows.Forms;

namespace NTEditor;

/// <summary>
/// Starts the program with NTEditor as its main window.
/// </summary>
internal static class Program
{
  [STAThread]
  private static void Main()
  {
    Application.Run(new NTEditor());
  }
}
