using System;
using System.Windows.Forms;

namespace FoldrMonitr
{
    public partial class options : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.cbAutoStart = new System.Windows.Forms.CheckBox();
            this.cbMinimiseOnStart = new System.Windows.Forms.CheckBox();
            this.cbRemoveExtensions = new System.Windows.Forms.CheckBox();
            this.cbPublicUploads = new System.Windows.Forms.CheckBox();
            this.cbFriendUploads = new System.Windows.Forms.CheckBox();
            this.cbFamilyUploads = new System.Windows.Forms.CheckBox();
            this.cbUploadToSets = new System.Windows.Forms.CheckBox();
            this.cbUploadToNamedSet = new System.Windows.Forms.CheckBox();
            this.tbNamedSet = new System.Windows.Forms.TextBox();
            this.lblSetsWarning = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cbAutoStart
            // 
            this.cbAutoStart.AutoSize = true;
            this.cbAutoStart.Location = new System.Drawing.Point(12, 12);
            this.cbAutoStart.Name = "cbAutoStart";
            this.cbAutoStart.Size = new System.Drawing.Size(208, 17);
            this.cbAutoStart.TabIndex = 0;
            this.cbAutoStart.Text = "Start watching when Foldr Monitr starts";
            this.cbAutoStart.UseVisualStyleBackColor = true;
            // 
            // cbMinimiseOnStart
            // 
            this.cbMinimiseOnStart.AutoSize = true;
            this.cbMinimiseOnStart.Location = new System.Drawing.Point(12, 35);
            this.cbMinimiseOnStart.Name = "cbMinimiseOnStart";
            this.cbMinimiseOnStart.Size = new System.Drawing.Size(190, 17);
            this.cbMinimiseOnStart.TabIndex = 1;
            this.cbMinimiseOnStart.Text = "Minimise when Foldr Monitr starts";
            this.cbMinimiseOnStart.UseVisualStyleBackColor = true;
            // 
            // cbRemoveExtensions
            // 
            this.cbRemoveExtensions.AutoSize = true;
            this.cbRemoveExtensions.Location = new System.Drawing.Point(12, 58);
            this.cbRemoveExtensions.Name = "cbRemoveExtensions";
            this.cbRemoveExtensions.Size = new System.Drawing.Size(220, 17);
            this.cbRemoveExtensions.TabIndex = 2;
            this.cbRemoveExtensions.Text = "Remove file extensions from photo titles";
            this.cbRemoveExtensions.UseVisualStyleBackColor = true;
            // 
            // cbPublicUploads
            // 
            this.cbPublicUploads.AutoSize = true;
            this.cbPublicUploads.Location = new System.Drawing.Point(12, 81);
            this.cbPublicUploads.Name = "cbPublicUploads";
            this.cbPublicUploads.Size = new System.Drawing.Size(96, 17);
            this.cbPublicUploads.TabIndex = 3;
            this.cbPublicUploads.Text = "Public uploads";
            this.cbPublicUploads.UseVisualStyleBackColor = true;
            // 
            // cbFriendUploads
            // 
            this.cbFriendUploads.AutoSize = true;
            this.cbFriendUploads.Location = new System.Drawing.Point(12, 104);
            this.cbFriendUploads.Name = "cbFriendUploads";
            this.cbFriendUploads.Size = new System.Drawing.Size(108, 17);
            this.cbFriendUploads.TabIndex = 4;
            this.cbFriendUploads.Text = "Visible to friends";
            this.cbFriendUploads.UseVisualStyleBackColor = true;
            // 
            // cbFamilyUploads
            // 
            this.cbFamilyUploads.AutoSize = true;
            this.cbFamilyUploads.Location = new System.Drawing.Point(12, 127);
            this.cbFamilyUploads.Name = "cbFamilyUploads";
            this.cbFamilyUploads.Size = new System.Drawing.Size(106, 17);
            this.cbFamilyUploads.TabIndex = 5;
            this.cbFamilyUploads.Text = "Visible to family";
            this.cbFamilyUploads.UseVisualStyleBackColor = true;
            // 
            // cbUploadToSets
            // 
            this.cbUploadToSets.AutoSize = true;
            this.cbUploadToSets.Location = new System.Drawing.Point(12, 150);
            this.cbUploadToSets.Name = "cbUploadToSets";
            this.cbUploadToSets.Size = new System.Drawing.Size(264, 17);
            this.cbUploadToSets.TabIndex = 6;
            this.cbUploadToSets.Text = "Add uploads to an album named after their folder";
            this.cbUploadToSets.UseVisualStyleBackColor = true;
            // 
            // cbUploadToNamedSet
            // 
            this.cbUploadToNamedSet.AutoSize = true;
            this.cbUploadToNamedSet.Location = new System.Drawing.Point(12, 173);
            this.cbUploadToNamedSet.Name = "cbUploadToNamedSet";
            this.cbUploadToNamedSet.Size = new System.Drawing.Size(152, 17);
            this.cbUploadToNamedSet.TabIndex = 7;
            this.cbUploadToNamedSet.Text = "Add uploads to this album:";
            this.cbUploadToNamedSet.UseVisualStyleBackColor = true;
            // 
            // tbNamedSet
            // 
            this.tbNamedSet.Location = new System.Drawing.Point(30, 196);
            this.tbNamedSet.Name = "tbNamedSet";
            this.tbNamedSet.Size = new System.Drawing.Size(200, 20);
            this.tbNamedSet.TabIndex = 8;
            // 
            // lblSetsWarning
            // 
            this.lblSetsWarning.AutoSize = true;
            this.lblSetsWarning.ForeColor = System.Drawing.Color.DarkRed;
            this.lblSetsWarning.Location = new System.Drawing.Point(12, 222);
            this.lblSetsWarning.Name = "lblSetsWarning";
            this.lblSetsWarning.Size = new System.Drawing.Size(250, 13);
            this.lblSetsWarning.TabIndex = 9;
            this.lblSetsWarning.Text = "Accounts that are not pro can have only 3 albums.";
            this.lblSetsWarning.Visible = false;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(233, 244);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // options
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 279);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblSetsWarning);
            this.Controls.Add(this.tbNamedSet);
            this.Controls.Add(this.cbUploadToNamedSet);
            this.Controls.Add(this.cbUploadToSets);
            this.Controls.Add(this.cbFamilyUploads);
            this.Controls.Add(this.cbFriendUploads);
            this.Controls.Add(this.cbPublicUploads);
            this.Controls.Add(this.cbRemoveExtensions);
            this.Controls.Add(this.cbMinimiseOnStart);
            this.Controls.Add(this.cbAutoStart);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "options";
            this.ShowInTaskbar = false;
            this.Text = "Foldr Monitr Options";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.options_FormClosing);
            this.VisibleChanged += new System.EventHandler(this.options_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox cbAutoStart;
        private System.Windows.Forms.CheckBox cbMinimiseOnStart;
        private System.Windows.Forms.CheckBox cbRemoveExtensions;
        private System.Windows.Forms.CheckBox cbPublicUploads;
        private System.Windows.Forms.CheckBox cbFriendUploads;
        private System.Windows.Forms.CheckBox cbFamilyUploads;
        private System.Windows.Forms.CheckBox cbUploadToSets;
        private System.Windows.Forms.CheckBox cbUploadToNamedSet;
        private System.Windows.Forms.TextBox tbNamedSet;
        private System.Windows.Forms.Label lblSetsWarning;
        private System.Windows.Forms.Button btnOK;
    }
}
