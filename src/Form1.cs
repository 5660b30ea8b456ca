/*
 * Watches a folder for new .jpg files and uploads each one to the signed-in Flickr account,
 * keeping the window, tray icon and log in step. The constructor restores the saved token, folder,
 * auto-start and subfolder setting. GoButton_Click and StopButton_Click switch the watcher on and
 * off and lock or unlock the controls. Each Created event starts a BackgroundWorker: bw_DoWork
 * waits until the file can be opened exclusively, uploads it and can file it into a photoset, then
 * bw_RunWorkerCompleted updates the shared filesUploading and filesUploaded counters on the UI
 * thread. Authentication takes two clicks of one button that share tempFrob, and Form_Closing
 * writes every setting back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

namespace FoldrMonitr
{
    public partial class Form1 : Form
    {
        public Form1()
        {

            // InitializeComponent must run first because every block below reads or writes the
            // controls and the watcher it creates.
            InitializeComponent();
            #region Load Settings

            // An empty saved token skips the check entirely, leaving the designer's label text and
            // the "Authenticate" button text, which selects the first branch of
            // Authenticate_Click.
            if (FoldrMonitr.Properties.Settings.Default.AuthToken.Length > 0)
            {

                authtoken = FoldrMonitr.Properties.Settings.Default.AuthToken;
                FlickrNet.Flickr testAuth = new FlickrNet.Flickr(apikey, secret, authtoken);
                // Only FlickrException is caught; any other exception from these calls leaves the
                // constructor.
                try
                {
                    FlickrNet.Auth userCheck = testAuth.AuthCheckToken(authtoken);
                    currentperson = testAuth.PeopleGetInfo(userCheck.User.UserId);
                    lblCurrentUser.Text = "Logged in as " + userCheck.User.Username;
                    lblLogout.Visible = true;
                    Authenticate.Text = "Change User";
                    // Only a positive IconServer replaces the designer's default picture;
                    // otherwise the default stays.
                    if (currentperson.IconServer > 0)
                    {
                        // The designer's default icon is still loading here, and Mono's PictureBox
                        // refuses a second load meanwhile, so the user's icon follows that load.
                        AsyncCompletedEventHandler showIcon = null;
                        showIcon = delegate
                        {
                            budIcon.LoadCompleted -= showIcon;
                            budIcon.ImageLocation = currentperson.BuddyIconUrl.ToString();
                        };
                        budIcon.LoadCompleted += showIcon;
                    }
                    FlickrNet.UserStatus usedinfo = testAuth.PeopleGetUploadStatus();
                    // The fraction is multiplied by 100 and rounded to a whole percent, so 0.4567
                    // becomes 46. Math.Round rounds halves to even, so 0.125 gives 12, not 13.
                    percUsed = Math.Round(usedinfo.PercentageUsed * 100);
                    // An IsPro value other than 0 or 1 leaves the designer's "PRO" text in place.
                    if (currentperson.IsPro == 0)
                    {
                        tbUploadStatus.Text = "Uploads: " + percUsed.ToString() + "% used";
                    }
                    else if (currentperson.IsPro == 1)
                    {
                        tbUploadStatus.Text = "PRO";
                    }
                    pnlUserStatus.Visible = true;
                }
                catch (FlickrNet.FlickrException err)
                {
                    // A revoked or expired token leaves the user logged out.
                    authtoken = "";
                    this.AppendToLogWindow("Authentication failed: " + err.Message);
                }
            }
            // An empty saved path leaves the text box empty, and the watcher's path below is set
            // from it either way.
            if (FoldrMonitr.Properties.Settings.Default.MonitorPath.Length > 0)
            {
                textBox1.Text = FoldrMonitr.Properties.Settings.Default.MonitorPath;
            }
            // The handler is attached once, here. GoButton_Click and StopButton_Click only toggle
            // EnableRaisingEvents, so a file never raises the handler twice.
            fsw.Created += new FileSystemEventHandler(fsw_Created);
            fsw.Path = textBox1.Text;
            // Form_Closing is hooked here rather than in the designer, and it saves all settings.
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form_Closing);
            // Auto-start needs a folder. It hides the taskbar entry and shows the tray icon before
            // starting, and it calls GoButton_Click with null sender and args, which that method
            // never reads.
            if (FoldrMonitr.Properties.Settings.Default.AutoStart == true)
            {
                if (textBox1.Text.Length > 0)
                {
                    this.ShowInTaskbar = false;
                    TrayIcon.Visible = true;
                    if (o.minimiseOnStart == true)
                    {
                        this.WindowState = FormWindowState.Minimized;
                    }
                    // Watching starts before the subfolder setting below is applied, so the check
                    // that follows adjusts a watcher that is already running.
                    GoButton_Click(null, null);
                }
                else
                {
                    this.AppendToLogWindow("Tried to start automatically but no directory set");
                }
            }
            // The checkbox's CheckedChanged handler sets the watcher.
            if (FoldrMonitr.Properties.Settings.Default.IncSubFolds == true)
            {
                // Setting Checked to its current value raises no CheckedChanged. The designer sets
                // both the checkbox and the watcher's IncludeSubdirectories to true, so the two
                // already agree in that case.
                cbIncSubFolds.Checked = true;
            }
            else
            {
                cbIncSubFolds.Checked = false;
            }

            #endregion

        }


        #region GUI Code
        private void BrowseButton_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog leaves both the folder text and the watcher path unchanged.
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                textBox1.Text = folderBrowserDialog1.SelectedPath;
                // Browse is disabled while watching, so this only repoints a watcher that is
                // switched off.
                fsw.Path = textBox1.Text;
            }
        }

        private void GoButton_Click(object sender, EventArgs e)
        {
            // With an empty folder box the click does nothing at all, not even a log line.
            if (textBox1.Text.Length > 0)
            {
                TrayIcon.Text = "Foldr Monitr - Watching";
                StopButton.Enabled = true;
                GoButton.Enabled = false;
                // The path is read again from the text box because the user may have typed it
                // instead of browsing.
                fsw.Path = textBox1.Text;
                fsw.EnableRaisingEvents = true;
                Info.Text = "Watching...";
                // Every control that changes the folder, the account or the options is disabled
                // while watching, so the values that fsw_Created and bw_DoWork read cannot be
                // changed from the window meanwhile.
                textBox1.Enabled = false;
                textBox1.BackColor = Color.LightGray;
                AppendToLogWindow("Folder watching started");
                BrowseButton.Enabled = false;
                lblLogout.Enabled = false;
                Authenticate.Enabled = false;
                lnkOptions.Enabled = false;
            }
        }

        private void StopButton_Click(object sender, EventArgs e)
        {
            // Testing EnableRaisingEvents makes a click on the tray's "Stop watching" item do
            // nothing when watching is already stopped.
            if (fsw.EnableRaisingEvents == true)
            {
                TrayIcon.Text = "Foldr Monitr - Stopped";
                StopButton.Enabled = false;
                GoButton.Enabled = true;
                // Stopping cancels no worker already running; their completions still arrive in
                // bw_RunWorkerCompleted and update the counters.
                fsw.EnableRaisingEvents = false;
                Info.Text = "Stopped";
                AppendToLogWindow("Folder watching stopped");
                textBox1.Enabled = true;
                textBox1.BackColor = Color.White;
                BrowseButton.Enabled = true;
                lblLogout.Enabled = true;
                Authenticate.Enabled = true;
                lnkOptions.Enabled = true;
            }
        }
        #endregion
        /// <summary>
        /// Runs on the UI thread because the designer sets SynchronizingObject to this form. e.Name
        /// is relative to the watched folder and includes subfolders, e.g. "Trip\a.jpg" on Windows
        /// and "Trip/a.jpg" under Mono on Linux.
        /// </summary>
        private void fsw_Created(object sender, FileSystemEventArgs e)
        {
            string temppath = e.Name;
            string shortFileName;
            // For "Trip\a.jpg" the text after the last separator gives "a.jpg". A file directly in
            // the watched folder has no separator and keeps its whole name.
            if (temppath.Contains(Path.DirectorySeparatorChar.ToString()))
            {
                shortFileName = temppath.Substring(temppath.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                temppath.Remove(temppath.LastIndexOf(Path.DirectorySeparatorChar));
            }
            else
            {
                shortFileName = temppath;
            }
            this.AppendToLogWindow("New file found: " + shortFileName);

            // Without a token the file is only logged. It is not queued, so logging in later does
            // not upload it.
            if (authtoken.Length > 0)
            {
                this.AppendToLogWindow("Starting upload for " + shortFileName);
                // The balloon is shown only when minimised, when the log window is out of sight.
                if (this.WindowState == FormWindowState.Minimized)
                {
                    TrayIcon.ShowBalloonTip(200, "New file found", shortFileName, ToolTipIcon.None);
                }
                // Each file gets its own worker, so uploads run side by side and can finish in any
                // order. The counters change only on the UI thread, here and in
                // bw_RunWorkerCompleted.
                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += new DoWorkEventHandler(bw_DoWork);
                bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
                // The full path is used for opening the file and the short name for titles and log
                // text. bw_DoWork unpacks them by these indexes.
                string[] args = new string[2];
                args[0] = e.FullPath;
                args[1] = shortFileName;
                panel2.Visible = true;
                Info.Text = "Uploading...";
                // filesUploading counts workers started but not yet completed.
                // bw_RunWorkerCompleted decrements it and treats zero as the end of a batch.
                filesUploading++;
                TrayIcon.Text = "Foldr Monitr - Uploading " + filesUploading + " images";
                label2.Text = "Uploading Images (" + filesUploading + ")";
                // The worker starts only after the count is raised, so its completion can never
                // drive the count below zero.
                bw.RunWorkerAsync(args);
            }
            else
            {
                this.AppendToLogWindow("Not logged in - photo will not be uploaded ");
            }
        }

        /// <summary>
        /// Runs on a worker thread, so it touches no controls and reports only through e.Result. It
        /// reads the token, keys, tags and the options form directly.
        /// </summary>
        void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            //create a new flickr object for this thread
            FlickrNet.Flickr uploadF = new FlickrNet.Flickr(apikey, secret, authtoken);

            string[] args = (string[])e.Argument;
            string filename = args[0];
            string shortfilename = args[1];

            bool uploadAndAddSucceeded = false;
            String uploadTitle;

            // The watcher's *.jpg filter means the name normally carries a dot. The title drops
            // only the last extension, so "my.trip.jpg" becomes "my.trip".
            if (o.removeExtensions == true)
            {
                uploadTitle = shortfilename.Substring(0, shortfilename.LastIndexOf('.'));
            }
            else
            {
                uploadTitle = shortfilename;
            }

            //do while not succeeded
            while (!uploadAndAddSucceeded)
            {
                //check the file is accessible - ie. it is completely uploaded already.
                if (FileTransferCompleted(filename))
                {
                    //try the upload
                    try
                    {
                        // UploadPicture returns the new photo's ID, which every set call below
                        // needs. The description carries the current UTC time, and the public,
                        // family and friend flags come from the options form.
                        string uploadPhotoID = uploadF.UploadPicture(filename, uploadTitle, "Automatically uploaded with <a href=\"http://www.bridelio.example/FoldrMonitr/\">Foldr Monitr</a> at " + DateTime.UtcNow.ToString() + "UTC", phototags, o.publicUploads, o.familyUploads, o.friendUploads);

                        //add the file to the correct photoset if required
                        string setAddResult = "";

                        // Sets are used only when either set option is on. Otherwise setAddResult
                        // stays empty and only the success line is reported.
                        if (o.uploadToNamedSet == true || o.uploadToSets == true)
                        {
                            string uploadSetTitle;

                            // A named set with an empty name falls back to the folder-name rule
                            // below.
                            if (o.uploadToNamedSet == true & o.namedSet.Length > 0)
                            {
                                //add it to the named set
                                uploadSetTitle = o.namedSet;
                            }
                            else
                            {
                                //make a set for the upload based on its folder
                                string[] temppath = filename.Split(Path.DirectorySeparatorChar);
                                // The album is named after the file's own folder:
                                // "C:\Photos\Trip\a.jpg" (or "/home/u/Trip/a.jpg") splits into
                                // [..., "Trip", "a.jpg"], and index Length-2 gives "Trip". A file
                                // directly in a drive root gives "C:".
                                uploadSetTitle = temppath[temppath.Length - 2];

                            }
                            //look for the photoset
                            string photosetToAddTo = null;
                            // Sets are matched by exact title. When several share the title, the
                            // last one in the list wins because the loop does not stop early.
                            FlickrNet.Photosets psets = uploadF.PhotosetsGetList();

                            for (int setIndex = 0; setIndex < psets.PhotosetCollection.Length; setIndex++)
                            {
                                if (psets.PhotosetCollection[setIndex].Title == uploadSetTitle)
                                {
                                    photosetToAddTo = psets.PhotosetCollection[setIndex].PhotosetId;
                                }
                            }

                            // PhotosetsCreate makes the uploaded photo the new set's primary
                            // photo, so this branch adds nothing separately. On success
                            // setAddResult stays empty and no set line is logged.
                            if (photosetToAddTo == null)
                            {
                                //didn't find set
                                try
                                {
                                    FlickrNet.Photoset newPset = uploadF.PhotosetsCreate(uploadSetTitle, uploadPhotoID);
                                    photosetToAddTo = newPset.PhotosetId;
                                }
                                catch (FlickrNet.FlickrException cE)
                                {
                                    // A failed set creation does not fail the upload: the photo is
                                    // already online, so the loop still ends as a success.
                                    setAddResult = "Could not create set \"" + uploadSetTitle + "\" because \"" + cE.Message + "\"\r\n";
                                }
                            }
                            else
                            {
                                //we did find the correct set
                                try
                                {
                                    uploadF.PhotosetsAddPhoto(photosetToAddTo, uploadPhotoID);
                                    setAddResult = "Added to set \"" + uploadSetTitle + "\"\r\n";
                                }
                                catch (FlickrNet.FlickrException aE)
                                {
                                    // As above, the photo is already uploaded and is not uploaded again.
                                    setAddResult = "Could not add to set \"" + uploadSetTitle + "\" because \"" + aE.Message + "\"\r\n";
                                }
                            }


                        }
                        // Reaching this line means the upload itself succeeded, whatever happened
                        // with sets.
                        uploadAndAddSucceeded = true;
                        // For example "Added to set \"Trip\"\r\nUpload of a.jpg completed
                        // successfully" appears in the log as two lines, the set line first.
                        e.Result = setAddResult + "Upload of " + shortfilename + " completed successfully";
                    }
                    catch (FlickrNet.FlickrException err)
                    {
                        e.Result = "Upload of " + shortfilename + " failed: " + err.Message;
                    }
                }
            }
        }

        /// <summary>
        /// Raised on the UI thread, which started the worker. Any exception from bw_DoWork other
        /// than a caught FlickrException, such as a file that has vanished, arrives here as
        /// e.Error.
        /// </summary>
        void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            filesUploading--;
            // The quota is fetched again after every finished worker, whether it succeeded or not.
            FlickrNet.Flickr f = new FlickrNet.Flickr(apikey, secret, authtoken);
            FlickrNet.UserStatus usedinfo = f.PeopleGetUploadStatus();
            percUsed = Math.Round(usedinfo.PercentageUsed * 100);
            // A pro account keeps its "PRO" text; only other accounts see the percentage
            // refreshed.
            if (currentperson.IsPro == 0)
            {
                tbUploadStatus.Text = "Uploads: " + percUsed.ToString() + "% used";
            }

            TrayIcon.Text = "Foldr Monitr - Uploading " + filesUploading + " images";
            label2.Text = "Uploading Images (" + filesUploading + ")";
            // Failures get both a balloon and a log line; successes only add to filesUploaded and
            // the log.
            if (e.Error != null)
            {
                TrayIcon.ShowBalloonTip(500, "Upload Failed", e.Error.Message, ToolTipIcon.Error);
                AppendToLogWindow(e.Error.Message);
            }
            else if (e.Cancelled)
            {
                AppendToLogWindow("Canceled");
            }
            else
            {
                // filesUploaded counts the uploads that went through since the last reset.
                filesUploaded++;
                AppendToLogWindow(e.Result.ToString());
            }
            // Zero means the whole batch has finished. The summary is shown once and the
            // count is reset for the next batch.
            if (filesUploading == 0)
            {
                panel2.Visible = false;
                Info.Text = "Watching...";
                TrayIcon.Text = "Foldr Monitr - Watching";
                // The summary balloon appears only while the tray icon is visible, that is after
                // minimising or auto-starting.
                if (TrayIcon.Visible)
                {
                    TrayIcon.ShowBalloonTip(500, "Uploads complete", filesUploaded + "files uploaded successfully", ToolTipIcon.Info);
                }
                AppendToLogWindow(filesUploaded + " uploads complete");
                filesUploaded = 0;
            }
        }

        #region Application Closing Code, fairly self-explanatory.

        /// <summary>
        /// Switching the watcher off first stops new uploads from starting during close. Workers
        /// still running are not waited for.
        /// </summary>
        private void Form_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (fsw.EnableRaisingEvents == true)
            {
                fsw.EnableRaisingEvents = false;
                Info.Text = "Closing";
            }

            //Save all settings
            if (authtoken.Length > 0)
            {
                FoldrMonitr.Properties.Settings.Default.AuthToken = authtoken;
            }
            else
            {
                FoldrMonitr.Properties.Settings.Default.AuthToken = "";
            }
            if (textBox1.Text.Length > 0)
            {
                FoldrMonitr.Properties.Settings.Default.MonitorPath = textBox1.Text;
            }
            else
            {
                FoldrMonitr.Properties.Settings.Default.MonitorPath = "";
            }
            FoldrMonitr.Properties.Settings.Default.AutoStart = o.autoStart;
            FoldrMonitr.Properties.Settings.Default.RemoveFileExtensions = o.removeExtensions;
            FoldrMonitr.Properties.Settings.Default.PublicUploads = o.publicUploads;
            FoldrMonitr.Properties.Settings.Default.FriendUploads = o.friendUploads;
            FoldrMonitr.Properties.Settings.Default.FamilyUploads = o.familyUploads;
            FoldrMonitr.Properties.Settings.Default.MinimiseOnStart = o.minimiseOnStart;
            FoldrMonitr.Properties.Settings.Default.UploadToSets = o.uploadToSets;
            FoldrMonitr.Properties.Settings.Default.UploadToNamedSet = o.uploadToNamedSet;
            FoldrMonitr.Properties.Settings.Default.NamedSet = o.namedSet;
            // The checkbox state saved here is what the constructor restores into the watcher on
            // the next start.
            FoldrMonitr.Properties.Settings.Default.IncSubFolds = cbIncSubFolds.Checked;

            // This is the only Save call, so settings and options persist only when the form
            // closes.
            FoldrMonitr.Properties.Settings.Default.Save();
        }
        #endregion
        /// <summary>
        /// Minimising hides the form and shows the tray icon; TrayIcon_MouseDoubleClick reverses
        /// both.
        /// </summary>
        private void Form1_Resize(object sender, EventArgs e)
        {
            if (FormWindowState.Minimized == this.WindowState)
            {
                Hide();
                TrayIcon.Visible = true;
            }
        }

        private void Form1_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Also brings back the taskbar entry that auto-start hides.
        /// </summary>
        private void TrayIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Show();
            this.WindowState = FormWindowState.Normal;
            ShowInTaskbar = true;
            TrayIcon.Visible = false;
        }

        /// <summary>
        /// The button's text is its state. "Authenticate" and "Change User" request a frob and open
        /// the login page, then switch to "Finish Authentication". The next click trades the stored
        /// tempFrob for a token. Any other text does nothing.
        /// </summary>
        private void Authenticate_Click(object sender, EventArgs e)
        {
            if (Authenticate.Text == "Authenticate")
            {
                //start authing the user...
                FlickrNet.Flickr authenticationFlickr = new FlickrNet.Flickr(apikey, secret);
                //Retrieve our frob for use later
                tempFrob = authenticationFlickr.AuthGetFrob();
                //Construct our "login" URL, that Flickr will ask the user to login at. This link will also ask the user to authorize your application.
                string url = authenticationFlickr.AuthCalcUrl(tempFrob, FlickrNet.AuthLevel.Write);
                //Start the browser to point to the link we just created.
                OpenUrl(url);
                this.AppendToLogWindow("Authentication started ");
                Authenticate.Text = "Finish Authentication";
            }
            else if (Authenticate.Text == "Change User")
            {
                // The old user is logged out first, while authtoken still holds the old token that
                // LogUserLoggedOut checks.
                LogUserLoggedOut();
                pnlUserStatus.Visible = false;
                lblLogout.Visible = false;
                authtoken = "";
                lblCurrentUser.Text = "Not logged in";
                FlickrNet.Flickr authenticationFlickr = new FlickrNet.Flickr(apikey, secret);
                //Retrieve our frob for use later
                tempFrob = authenticationFlickr.AuthGetFrob();
                //Construct our "login" URL, that Flickr will ask the user to login at. This link will also ask the user to authorize your application.
                string url = authenticationFlickr.AuthCalcUrl(tempFrob, FlickrNet.AuthLevel.Write);
                this.AppendToLogWindow("Authentication started ");
                //Start the browser to point to the link we just created.
                OpenUrl(url);
                Authenticate.Text = "Finish Authentication";    
            }
            else if (Authenticate.Text == "Finish Authentication")
            {
                // tempFrob must come from an earlier click in this session. On a FlickrException
                // the button keeps "Finish Authentication", so the click can be repeated.
                FlickrNet.Flickr finaliseAuthentication = new FlickrNet.Flickr(apikey, secret);
                try
                {
                    FlickrNet.Auth auth = finaliseAuthentication.AuthGetToken(tempFrob);
                    finaliseAuthentication.AuthToken = auth.Token;
                    authtoken = auth.Token;
                    currentperson = finaliseAuthentication.PeopleGetInfo(auth.User.UserId);
                    lblCurrentUser.Text = "Logged in as " + auth.User.Username;
                    this.AppendToLogWindow("Authentication complete for " + auth.User.Username);
                    Authenticate.Text = "Change User";
                    lblLogout.Visible = true;
                    if (currentperson.IconServer > 0)
                    {
                        // Unlike the constructor, the icon is set directly here without waiting
                        // for LoadCompleted.
                        budIcon.ImageLocation = currentperson.BuddyIconUrl.ToString();
                    }
                    // A second client carrying the new token reads the quota, with the same
                    // rounding as at startup.
                    FlickrNet.Flickr testAuth = new FlickrNet.Flickr(apikey, secret, authtoken);
                    FlickrNet.UserStatus usedinfo = testAuth.PeopleGetUploadStatus();
                    percUsed = Math.Round(usedinfo.PercentageUsed * 100);
                    if (currentperson.IsPro == 0)
                    {
                        tbUploadStatus.Text = "Uploads: " + percUsed.ToString() + "% used";
                    }
                    else if (currentperson.IsPro == 1)
                    {
                        tbUploadStatus.Text = "PRO";
                    }
                    pnlUserStatus.Visible = true;
                }
                catch (FlickrNet.FlickrException err)
                {
                    this.AppendToLogWindow("Authentication failed: " + err.Message);
                }
            }
        }

        /// <summary>
        /// Only the in-memory token is cleared. Form_Closing later saves it as empty, so the next
        /// start is logged out.
        /// </summary>
        private void lblLogout_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LogUserLoggedOut();
            pnlUserStatus.Visible = false;
            authtoken = "";
            lblLogout.Visible = false;
            Authenticate.Text = "Authenticate";
            lblCurrentUser.Text = "Click Authenticate to allow access to your Flickr account";
        }

        /// <summary>
        /// Logs which user is logging out. A revoked or expired token is logged out all the same.
        /// </summary>
        private void LogUserLoggedOut()
        {
            // Callers run this before clearing authtoken, because the current token is needed to
            // look up the username for the log line.
            FlickrNet.Flickr testAuth = new FlickrNet.Flickr(apikey, secret, authtoken);
            try
            {
                FlickrNet.Auth userCheck = testAuth.AuthCheckToken(authtoken);
                this.AppendToLogWindow(userCheck.User.Username + " logged out");
            }
            catch (FlickrNet.FlickrException err)
            {
                this.AppendToLogWindow("Authentication failed: " + err.Message);
            }
        }

        private void AppendToLogWindow(string addedString)
        {
            // Each line is put in front of the existing text, so the log reads newest first.
            LogWindow.Text = addedString +"\r\n" + LogWindow.Text;
        }

        /// <summary>
        /// Opening with FileShare.None fails with IOException while any other process still has the
        /// file open, for example while it is still being copied in. Only that IOException is caught;
        /// a file or folder that is gone, and any other exception from File.Open, end the worker and
        /// reach RunWorkerCompleted as e.Error.
        /// </summary>
        private bool FileTransferCompleted(string filename)
        {
            try
            {
                // The using block closes the stream at once; only whether the exclusive open
                // succeeds matters.
                using (File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.None))
                    return true;
            }
            catch (IOException err) when (!(err is FileNotFoundException) && !(err is DirectoryNotFoundException))
            {
                // The loop in bw_DoWork then calls this again straight away.
                return false;
            }
        }

        private void cbIncSubFolds_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox stays enabled while watching, so this changes a running watcher
            // immediately.
            fsw.IncludeSubdirectories = cbIncSubFolds.Checked;
        }

        private void lnkOptions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Non-pro accounts switch setsWarning on. Nothing here switches it off, so it stays on
            // for the life of the options form.
            if (currentperson.IsPro == 0)
            {
                o.setsWarning = true;
            }
            // The same options form instance is shown each time, and it is modeless.
            o.Show();
        }

        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            // Closing raises Form_Closing, which stops the watcher and saves the settings.
            this.Close();
        }

        private void BrideLioLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenUrl("http://www.bridelio.example");
        }

        /// <summary>
        /// Mono cannot shell-execute a URL and throws Win32Exception, so xdg-open opens it there.
        /// </summary>
        private void OpenUrl(string url)
        {
            try
            {
                Process.Start(url);
            }
            catch (Win32Exception)
            {
                Process.Start("xdg-open", url);
            }
        }
    }
}
