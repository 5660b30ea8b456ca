using System;
using System.Windows.Forms;

namespace FoldrMonitr
{
    public partial class options : Form
    {
        // Read by Form1 and its upload workers, and written back to the settings by
        // Form1.Form_Closing.
        public bool autoStart, removeExtensions, publicUploads, familyUploads, friendUploads, minimiseOnStart, uploadToSets, uploadToNamedSet, setsWarning;
        public string namedSet;

        public options()
        {
            InitializeComponent();
            // Form1 creates this form before its own constructor runs and reads minimiseOnStart
            // there, so the choices are loaded now.
            autoStart = Properties.Settings.Default.AutoStart;
            removeExtensions = Properties.Settings.Default.RemoveFileExtensions;
            publicUploads = Properties.Settings.Default.PublicUploads;
            familyUploads = Properties.Settings.Default.FamilyUploads;
            friendUploads = Properties.Settings.Default.FriendUploads;
            minimiseOnStart = Properties.Settings.Default.MinimiseOnStart;
            uploadToSets = Properties.Settings.Default.UploadToSets;
            uploadToNamedSet = Properties.Settings.Default.UploadToNamedSet;
            namedSet = Properties.Settings.Default.NamedSet;
        }

        /// <summary>
        /// Every Show starts from the applied choices, so closing without OK keeps them.
        /// </summary>
        private void options_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                cbAutoStart.Checked = autoStart;
                cbRemoveExtensions.Checked = removeExtensions;
                cbPublicUploads.Checked = publicUploads;
                cbFamilyUploads.Checked = familyUploads;
                cbFriendUploads.Checked = friendUploads;
                cbMinimiseOnStart.Checked = minimiseOnStart;
                cbUploadToSets.Checked = uploadToSets;
                cbUploadToNamedSet.Checked = uploadToNamedSet;
                tbNamedSet.Text = namedSet;
                lblSetsWarning.Visible = setsWarning;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            autoStart = cbAutoStart.Checked;
            removeExtensions = cbRemoveExtensions.Checked;
            publicUploads = cbPublicUploads.Checked;
            familyUploads = cbFamilyUploads.Checked;
            friendUploads = cbFriendUploads.Checked;
            minimiseOnStart = cbMinimiseOnStart.Checked;
            uploadToSets = cbUploadToSets.Checked;
            uploadToNamedSet = cbUploadToNamedSet.Checked;
            namedSet = tbNamedSet.Text;
            Hide();
        }

        private void options_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Form1 shows this same form at every click, so the close box only hides it.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
