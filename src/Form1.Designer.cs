using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace FoldrMonitr
{
    public partial class Form1 : Form
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.BrowseButton = new System.Windows.Forms.Button();
            this.GoButton = new System.Windows.Forms.Button();
            this.Info = new System.Windows.Forms.Label();
            this.fsw = new System.IO.FileSystemWatcher();
            this.StopButton = new System.Windows.Forms.Button();
            this.lblCurrentUser = new System.Windows.Forms.Label();
            this.TrayIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.TrayMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.LogWindow = new System.Windows.Forms.TextBox();
            this.Authenticate = new System.Windows.Forms.Button();
            this.lblLogout = new System.Windows.Forms.LinkLabel();
            this.imgUploading = new System.Windows.Forms.PictureBox();
            this.cbIncSubFolds = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.lnkOptions = new System.Windows.Forms.LinkLabel();
            this.budIcon = new System.Windows.Forms.PictureBox();
            this.pnlUserStatus = new System.Windows.Forms.Panel();
            this.tbUploadStatus = new System.Windows.Forms.TextBox();
            this.BrideLioLink = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.fsw)).BeginInit();
            this.TrayMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgUploading)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.budIcon)).BeginInit();
            this.pnlUserStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Folder to monitor";
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.SystemColors.Window;
            this.textBox1.Location = new System.Drawing.Point(94, 11);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(316, 20);
            this.textBox1.TabIndex = 1;
            // 
            // BrowseButton
            // 
            this.BrowseButton.BackColor = System.Drawing.SystemColors.Control;
            this.BrowseButton.Location = new System.Drawing.Point(416, 9);
            this.BrowseButton.Name = "BrowseButton";
            this.BrowseButton.Size = new System.Drawing.Size(75, 23);
            this.BrowseButton.TabIndex = 2;
            this.BrowseButton.Text = "Browse...";
            this.BrowseButton.UseVisualStyleBackColor = false;
            this.BrowseButton.Click += new System.EventHandler(this.BrowseButton_Click);
            // 
            // GoButton
            // 
            this.GoButton.BackColor = System.Drawing.SystemColors.Control;
            this.GoButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GoButton.Location = new System.Drawing.Point(348, 112);
            this.GoButton.Name = "GoButton";
            this.GoButton.Size = new System.Drawing.Size(75, 23);
            this.GoButton.TabIndex = 3;
            this.GoButton.Text = "Go";
            this.GoButton.UseVisualStyleBackColor = false;
            this.GoButton.Click += new System.EventHandler(this.GoButton_Click);
            // 
            // Info
            // 
            this.Info.AutoSize = true;
            this.Info.Location = new System.Drawing.Point(12, 281);
            this.Info.Name = "Info";
            this.Info.Size = new System.Drawing.Size(0, 13);
            this.Info.TabIndex = 4;
            // 
            // fsw
            // 
            this.fsw.Filter = "*.jpg";
            this.fsw.IncludeSubdirectories = true;
            this.fsw.SynchronizingObject = this;
            // 
            // StopButton
            // 
            this.StopButton.BackColor = System.Drawing.SystemColors.Control;
            this.StopButton.Enabled = false;
            this.StopButton.Location = new System.Drawing.Point(429, 112);
            this.StopButton.Name = "StopButton";
            this.StopButton.Size = new System.Drawing.Size(75, 23);
            this.StopButton.TabIndex = 6;
            this.StopButton.Text = "Stop";
            this.StopButton.UseVisualStyleBackColor = false;
            this.StopButton.Click += new System.EventHandler(this.StopButton_Click);
            // 
            // lblCurrentUser
            // 
            this.lblCurrentUser.AutoSize = true;
            this.lblCurrentUser.Location = new System.Drawing.Point(12, 91);
            this.lblCurrentUser.Name = "lblCurrentUser";
            this.lblCurrentUser.Size = new System.Drawing.Size(177, 13);
            this.lblCurrentUser.TabIndex = 9;
            this.lblCurrentUser.Text = "Allow access to your Flickr account:";
            // 
            // TrayIcon
            // 
            this.TrayIcon.ContextMenuStrip = this.TrayMenu;
            this.TrayIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("TrayIcon.Icon")));
            this.TrayIcon.Text = "FoldrMonitr - Stopped";
            this.TrayIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.TrayIcon_MouseDoubleClick);
            // 
            // TrayMenu
            // 
            this.TrayMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripMenuItem3});
            this.TrayMenu.Name = "TrayMenu";
            this.TrayMenu.Size = new System.Drawing.Size(172, 70);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(171, 22);
            this.toolStripMenuItem1.Text = "Start watching";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.GoButton_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(171, 22);
            this.toolStripMenuItem2.Text = "Stop watching";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.StopButton_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(171, 22);
            this.toolStripMenuItem3.Text = "Close Foldr Monitr";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // LogWindow
            // 
            this.LogWindow.AcceptsReturn = true;
            this.LogWindow.BackColor = System.Drawing.SystemColors.Window;
            this.LogWindow.Location = new System.Drawing.Point(12, 162);
            this.LogWindow.Multiline = true;
            this.LogWindow.Name = "LogWindow";
            this.LogWindow.ReadOnly = true;
            this.LogWindow.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.LogWindow.ShortcutsEnabled = false;
            this.LogWindow.Size = new System.Drawing.Size(496, 115);
            this.LogWindow.TabIndex = 12;
            // 
            // Authenticate
            // 
            this.Authenticate.Location = new System.Drawing.Point(12, 107);
            this.Authenticate.Name = "Authenticate";
            this.Authenticate.Size = new System.Drawing.Size(160, 23);
            this.Authenticate.TabIndex = 13;
            this.Authenticate.Text = "Authenticate";
            this.Authenticate.UseVisualStyleBackColor = true;
            this.Authenticate.Click += new System.EventHandler(this.Authenticate_Click);
            // 
            // lblLogout
            // 
            this.lblLogout.AutoSize = true;
            this.lblLogout.Location = new System.Drawing.Point(12, 133);
            this.lblLogout.Name = "lblLogout";
            this.lblLogout.Size = new System.Drawing.Size(40, 13);
            this.lblLogout.TabIndex = 14;
            this.lblLogout.TabStop = true;
            this.lblLogout.Text = "Logout";
            this.lblLogout.Visible = false;
            this.lblLogout.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblLogout_LinkClicked);
            // 
            // imgUploading
            // 
            this.imgUploading.BackColor = System.Drawing.Color.White;
            this.imgUploading.Image = global::FoldrMonitr.Properties.Resources.ajax_loader;
            this.imgUploading.Location = new System.Drawing.Point(3, 26);
            this.imgUploading.Name = "imgUploading";
            this.imgUploading.Size = new System.Drawing.Size(221, 20);
            this.imgUploading.TabIndex = 16;
            this.imgUploading.TabStop = false;
            // 
            // cbIncSubFolds
            // 
            this.cbIncSubFolds.AutoSize = true;
            this.cbIncSubFolds.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.cbIncSubFolds.Checked = true;
            this.cbIncSubFolds.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbIncSubFolds.Location = new System.Drawing.Point(94, 37);
            this.cbIncSubFolds.Name = "cbIncSubFolds";
            this.cbIncSubFolds.Size = new System.Drawing.Size(114, 17);
            this.cbIncSubFolds.TabIndex = 17;
            this.cbIncSubFolds.Text = "Include Subfolders";
            this.cbIncSubFolds.UseVisualStyleBackColor = true;
            this.cbIncSubFolds.CheckedChanged += new System.EventHandler(this.cbIncSubFolds_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.PowderBlue;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.cbIncSubFolds);
            this.panel1.Controls.Add(this.BrowseButton);
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(496, 64);
            this.panel1.TabIndex = 18;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.imgUploading);
            this.panel2.Location = new System.Drawing.Point(140, 193);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(229, 56);
            this.panel2.TabIndex = 19;
            this.panel2.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(51, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(127, 13);
            this.label2.TabIndex = 17;
            this.label2.Text = "Uploading Images (0)";
            // 
            // lnkOptions
            // 
            this.lnkOptions.AutoSize = true;
            this.lnkOptions.Location = new System.Drawing.Point(452, 138);
            this.lnkOptions.Name = "lnkOptions";
            this.lnkOptions.Size = new System.Drawing.Size(52, 13);
            this.lnkOptions.TabIndex = 20;
            this.lnkOptions.TabStop = true;
            this.lnkOptions.Text = "Options...";
            this.lnkOptions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkOptions_LinkClicked);
            // 
            // budIcon
            // 
            this.budIcon.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.budIcon.ImageLocation = "http://www.flickr.com/images/buddyicon.jpg";
            this.budIcon.Location = new System.Drawing.Point(36, 3);
            this.budIcon.Name = "budIcon";
            this.budIcon.Size = new System.Drawing.Size(50, 50);
            this.budIcon.TabIndex = 21;
            this.budIcon.TabStop = false;
            // 
            // pnlUserStatus
            // 
            this.pnlUserStatus.BackColor = System.Drawing.Color.White;
            this.pnlUserStatus.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlUserStatus.Controls.Add(this.tbUploadStatus);
            this.pnlUserStatus.Controls.Add(this.budIcon);
            this.pnlUserStatus.Location = new System.Drawing.Point(206, 82);
            this.pnlUserStatus.Name = "pnlUserStatus";
            this.pnlUserStatus.Size = new System.Drawing.Size(125, 74);
            this.pnlUserStatus.TabIndex = 23;
            this.pnlUserStatus.Visible = false;
            // 
            // tbUploadStatus
            // 
            this.tbUploadStatus.BackColor = System.Drawing.Color.White;
            this.tbUploadStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbUploadStatus.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.tbUploadStatus.Location = new System.Drawing.Point(0, 57);
            this.tbUploadStatus.Margin = new System.Windows.Forms.Padding(0);
            this.tbUploadStatus.Name = "tbUploadStatus";
            this.tbUploadStatus.ReadOnly = true;
            this.tbUploadStatus.Size = new System.Drawing.Size(123, 13);
            this.tbUploadStatus.TabIndex = 23;
            this.tbUploadStatus.Text = "PRO";
            this.tbUploadStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbUploadStatus.WordWrap = false;
            // 
            // BrideLioLink
            // 
            this.BrideLioLink.AutoSize = true;
            this.BrideLioLink.Location = new System.Drawing.Point(402, 283);
            this.BrideLioLink.Name = "BrideLioLink";
            this.BrideLioLink.Size = new System.Drawing.Size(107, 13);
            this.BrideLioLink.TabIndex = 24;
            this.BrideLioLink.TabStop = true;
            this.BrideLioLink.Text = "www.BrideLio.example";
            this.BrideLioLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.BrideLioLink_LinkClicked);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(521, 300);
            this.Controls.Add(this.lnkOptions);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.BrideLioLink);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblLogout);
            this.Controls.Add(this.Authenticate);
            this.Controls.Add(this.LogWindow);
            this.Controls.Add(this.lblCurrentUser);
            this.Controls.Add(this.StopButton);
            this.Controls.Add(this.Info);
            this.Controls.Add(this.GoButton);
            this.Controls.Add(this.pnlUserStatus);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.Text = "Foldr Monitr";
            this.Resize += new System.EventHandler(this.Form1_Resize);
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.fsw)).EndInit();
            this.TrayMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgUploading)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.budIcon)).EndInit();
            this.pnlUserStatus.ResumeLayout(false);
            this.pnlUserStatus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Button BrowseButton;
        private System.Windows.Forms.Button GoButton;
        private System.Windows.Forms.Label Info;
        protected System.IO.FileSystemWatcher fsw;
        private System.Windows.Forms.Button StopButton;

        //Important stuff
        string apikey = "YOUR_FLICKR_API_KEY";
        string secret = "YOUR_FLICKR_SHARED_SECRET";
        string authtoken = "";
        string phototags = "FoldrMonitr";

        FlickrNet.Person currentperson = new FlickrNet.Person();
        string tempFrob;

        private Label lblCurrentUser;
        private NotifyIcon TrayIcon;
        private TextBox LogWindow;
        private Button Authenticate;
        private LinkLabel lblLogout;
        private PictureBox imgUploading;
        private CheckBox cbIncSubFolds;
        private Panel panel1;
        private Panel panel2;
        private Label label2;
        private int filesUploading;
        private int filesUploaded;
        private options o = new options(); //create the options form
        private LinkLabel lnkOptions;
        private PictureBox budIcon;
        private Panel pnlUserStatus;
        private double percUsed;
        private TextBox tbUploadStatus;
        private ContextMenuStrip TrayMenu;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem toolStripMenuItem3;
        private LinkLabel BrideLioLink;

    }   
}
