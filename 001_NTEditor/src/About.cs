/*
 * An about dialog: the constructor builds and places the controls with placeholder text, and the
 * Load handler then overwrites that text and the picture with values from ProgramInformation and a
 * resource image. Clicking the website link hands that address to the shell. The Close button is
 * also the accept and cancel button, so Enter and Escape close the form too.
 */
using System;
using static NTEditor.NTEditor;

namespace NTEditor;

public class About : System.Windows.Forms.Form
{
  private System.ComponentModel.IContainer components;
  private System.Windows.Forms.PictureBox ProgramIcon;
  private System.Windows.Forms.Label ProgramNameLabel;
  private System.Windows.Forms.Label ProgramVersionLabel;
  private System.Windows.Forms.Label ProgramDescriptionLabel;
  private System.Windows.Forms.Label AuthorNameEmailLabel;
  private System.Windows.Forms.LinkLabel AuthorWebsiteLabel;
  private System.Windows.Forms.Label CopyrightLabel;
  private System.Windows.Forms.Button Close_Button;

  // ---------------------------------------------------------
  // Constructors
  // ---------------------------------------------------------

  public About()
  {
    InitializeComponent();
  }

  // ---------------------------------------------------------
  // Event Handlers
  // ---------------------------------------------------------

  private void About_Load(System.Object sender, System.EventArgs e)
  {
    // Filling runs after InitializeComponent has set the placeholders, so these values replace
    // them; the AutoSize labels then resize to fit the new text.
    CompleteForm();
  }

  private void Close_Button_Click(System.Object sender, System.EventArgs e)
  {
    Close();
  }

  // ---------------------------------------------------------
  // Form Completion Functions
  // ---------------------------------------------------------

  private void CompleteForm()
  {
    ProgramIcon.Image               = Properties.Resources.nt_editor_img;
    ProgramNameLabel.Text           = ProgramInformation.Name;
    ProgramDescriptionLabel.Text    = ProgramInformation.Description;
    // A Version value of 2.1 shows as "Version 2.1".
    ProgramVersionLabel.Text        = $"Version {ProgramInformation.Version}";
    CopyrightLabel.Text             = ProgramInformation.Copyright;
    // Gives "Name <address>", with the email shown in angle brackets after the name.
    AuthorNameEmailLabel.Text       = $"{ProgramInformation.AuthorName} <{ProgramInformation.AuthorEmail}>";
    AuthorWebsiteLabel.Text         = ProgramInformation.AuthorWebsite;
  }

  // ---------------------------------------------------------
  // Other Event Handlers
  // ---------------------------------------------------------

  private void AuthorWebsiteLabel_LinkClicked(System.Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
  {
    using System.Diagnostics.Process process  = new();
    // With UseShellExecute set, the shell opens the address with its default handler; without it,
    // Start would try to run the string as an executable file.
    System.Diagnostics.ProcessStartInfo info  = new()
    {
      UseShellExecute = true,
      FileName        = ProgramInformation.AuthorWebsite
    };

    process.StartInfo = info;
    // The using declaration disposes only this Process object when the handler returns, and the
    // opened handler keeps running.
    process.Start();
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
    // Managed components are released only on an explicit Dispose call, not on the finalizer path.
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
    ProgramIcon = new System.Windows.Forms.PictureBox();
    ProgramNameLabel = new System.Windows.Forms.Label();
    ProgramVersionLabel = new System.Windows.Forms.Label();
    ProgramDescriptionLabel = new System.Windows.Forms.Label();
    AuthorNameEmailLabel = new System.Windows.Forms.Label();
    AuthorWebsiteLabel = new System.Windows.Forms.LinkLabel();
    CopyrightLabel = new System.Windows.Forms.Label();
    Close_Button = new System.Windows.Forms.Button();
    ((System.ComponentModel.ISupportInitialize)ProgramIcon).BeginInit();
    SuspendLayout();
    // 
    // ProgramIcon
    // 
    ProgramIcon.Location = new System.Drawing.Point(12, 12);
    ProgramIcon.Name = "ProgramIcon";
    ProgramIcon.Size = new System.Drawing.Size(64, 64);
    ProgramIcon.TabIndex = 0;
    ProgramIcon.TabStop = false;
    // 
    // ProgramNameLabel
    // 
    ProgramNameLabel.AutoSize = true;
    ProgramNameLabel.Location = new System.Drawing.Point(82, 12);
    ProgramNameLabel.Name = "ProgramNameLabel";
    ProgramNameLabel.Size = new System.Drawing.Size(88, 15);
    ProgramNameLabel.TabIndex = 1;
    ProgramNameLabel.Text = "Program Name";
    // 
    // ProgramVersionLabel
    // 
    ProgramVersionLabel.AutoSize = true;
    ProgramVersionLabel.Location = new System.Drawing.Point(82, 42);
    ProgramVersionLabel.Name = "ProgramVersionLabel";
    ProgramVersionLabel.Size = new System.Drawing.Size(92, 15);
    ProgramVersionLabel.TabIndex = 2;
    ProgramVersionLabel.Text = "Version Number";
    // 
    // ProgramDescriptionLabel
    // 
    ProgramDescriptionLabel.AutoSize = true;
    ProgramDescriptionLabel.Location = new System.Drawing.Point(82, 27);
    ProgramDescriptionLabel.Name = "ProgramDescriptionLabel";
    ProgramDescriptionLabel.Size = new System.Drawing.Size(116, 15);
    ProgramDescriptionLabel.TabIndex = 3;
    ProgramDescriptionLabel.Text = "Program Description";
    // 
    // AuthorNameEmailLabel
    // 
    AuthorNameEmailLabel.AutoSize = true;
    AuthorNameEmailLabel.Location = new System.Drawing.Point(82, 57);
    AuthorNameEmailLabel.Name = "AuthorNameEmailLabel";
    AuthorNameEmailLabel.Size = new System.Drawing.Size(179, 15);
    AuthorNameEmailLabel.TabIndex = 4;
    AuthorNameEmailLabel.Text = "Author Name and Email Address";
    // 
    // AuthorWebsiteLabel
    // 
    AuthorWebsiteLabel.AutoSize = true;
    AuthorWebsiteLabel.Location = new System.Drawing.Point(82, 72);
    AuthorWebsiteLabel.Name = "AuthorWebsiteLabel";
    AuthorWebsiteLabel.Size = new System.Drawing.Size(89, 15);
    AuthorWebsiteLabel.TabIndex = 5;
    AuthorWebsiteLabel.TabStop = true;
    AuthorWebsiteLabel.Text = "Author Website";
    AuthorWebsiteLabel.LinkClicked += this.AuthorWebsiteLabel_LinkClicked;
    // 
    // CopyrightLabel
    // 
    CopyrightLabel.AutoSize = true;
    CopyrightLabel.Location = new System.Drawing.Point(82, 87);
    CopyrightLabel.Name = "CopyrightLabel";
    CopyrightLabel.Size = new System.Drawing.Size(91, 15);
    CopyrightLabel.TabIndex = 6;
    CopyrightLabel.Text = "Copyright Label";
    // 
    // Close_Button
    // 
    Close_Button.Location = new System.Drawing.Point(192, 101);
    Close_Button.Name = "Close_Button";
    Close_Button.Size = new System.Drawing.Size(75, 23);
    Close_Button.TabIndex = 7;
    Close_Button.Text = "Close";
    Close_Button.UseVisualStyleBackColor = true;
    Close_Button.Click += this.Close_Button_Click;
    // 
    // About
    // 
    this.AcceptButton = Close_Button;
    AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
    AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.CancelButton = Close_Button;
    ClientSize = new System.Drawing.Size(279, 136);
    Controls.Add(Close_Button);
    Controls.Add(CopyrightLabel);
    Controls.Add(AuthorWebsiteLabel);
    Controls.Add(AuthorNameEmailLabel);
    Controls.Add(ProgramDescriptionLabel);
    Controls.Add(ProgramVersionLabel);
    Controls.Add(ProgramNameLabel);
    Controls.Add(ProgramIcon);
    FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
    Name = "About";
    ShowIcon = false;
    ShowInTaskbar = false;
    StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
    Text = "About NT Editor";
    Load += this.About_Load;
    ((System.ComponentModel.ISupportInitialize)ProgramIcon).EndInit();
    ResumeLayout(false);
    PerformLayout();
  }
}
