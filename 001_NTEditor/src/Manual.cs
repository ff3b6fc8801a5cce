using System;

namespace NTEditor;

/// <summary>
/// Shows Manual.html from the program directory in an embedded browser.
/// </summary>
public class Manual : System.Windows.Forms.Form
{
  private System.ComponentModel.IContainer components;
  private System.Windows.Forms.WebBrowser ManualBox;
  private readonly string ManualFile = "Manual.html";

  // ---------------------------------------------------------
  // Constructors
  // ---------------------------------------------------------

  public Manual()
  {
    InitializeComponent();
  }

  // ---------------------------------------------------------
  // Event Handlers
  // ---------------------------------------------------------

  private void Manual_Load(System.Object sender, System.EventArgs e)
  {
    // Any failure, such as a path the Uri constructor rejects, is shown in a message box instead
    // of escaping the Load handler.
    try
    {
      // The check, the message and the Uri below all use this one full local path.
      string FilePath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, ManualFile);
      if (!System.IO.File.Exists(FilePath))
      {
        System.Windows.Forms.MessageBox.Show(
          $@"{FilePath} was not found in the program directory.",
          "Manual File Missing",
          System.Windows.Forms.MessageBoxButtons.OK,
          System.Windows.Forms.MessageBoxIcon.Warning,
          System.Windows.Forms.MessageBoxDefaultButton.Button1
        );
        Close();
        return;
      }

      Icon = Properties.Resources.nt_editor_ico;
      // The full local path makes a file URI the WebBrowser control can navigate to.
      ManualBox.Url = new System.Uri(FilePath);
    }
    catch (System.Exception exception)
    {
      System.Windows.Forms.MessageBox.Show(
        exception.Message,
        "Documentation Load Error",
        System.Windows.Forms.MessageBoxButtons.OK,
        System.Windows.Forms.MessageBoxIcon.Error,
        System.Windows.Forms.MessageBoxDefaultButton.Button1
      );
    }
  }

  // ---------------------------------------------------------
  // Designer Generated Functions
  // ---------------------------------------------------------

  /// <summary>
  /// Clean up any resources being used.
  /// </summary>
  /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
  protected override void Dispose(bool disposing)
  {
    // components is never assigned in this class, so the null check keeps Dispose from throwing.
    if (disposing && (components != null))
    {
      components.Dispose();
    }

    base.Dispose(disposing);
  }

  /// <summary>
  /// Required method for Designer support - do not modify
  /// the contents of this method with the code editor.
  /// </summary>
  private void InitializeComponent()
  {
    ManualBox = new System.Windows.Forms.WebBrowser();
    SuspendLayout();
    // 
    // ManualBox
    // 
    ManualBox.AllowWebBrowserDrop = false;
    ManualBox.Dock = System.Windows.Forms.DockStyle.Fill;
    ManualBox.Location = new System.Drawing.Point(0, 0);
    ManualBox.Name = "ManualBox";
    ManualBox.Size = new System.Drawing.Size(561, 293);
    ManualBox.TabIndex = 0;
    ManualBox.WebBrowserShortcutsEnabled = false;
    // 
    // Manual
    // 
    AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
    AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    ClientSize = new System.Drawing.Size(561, 293);
    Controls.Add(ManualBox);
    MinimumSize = new System.Drawing.Size(400, 250);
    Name = "Manual";
    StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
    Text = "NT Editor User Manual";
    Load += this.Manual_Load;
    ResumeLayout(false);
  }
}
