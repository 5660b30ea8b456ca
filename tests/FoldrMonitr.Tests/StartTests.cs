/*
 * Checks that Form1, started from saved settings, restores the watched path, signed-in user,
 * upload quota, logout link, watching log line and tray icon, and that the same state returns
 * after closing the form and reloading settings. The second test sets auto-start with no folder
 * and expects only a log line, with Go still enabled, while a pro account shows "PRO" and its
 * icon.
 */
using System;
using System.IO;
using System.Windows.Forms;
using FoldrMonitr.Properties;
using Xunit;

namespace FoldrMonitr.Tests
{
    public class StartTests : Harness
    {
        [Fact]
        public void StartShowsSavedSettingsAndClosingKeepsThem()
        {
            Settings.Default.MonitorPath = Watched;
            Settings.Default.AuthToken = SignIn();
            Settings.Default.AutoStart = true;

            Form1 form = Start();
            AssertShowsSaved(form);
            form.Close();
            // Reload rereads the persisted settings, so the second Start reflects what closing the
            // form saved rather than the in-memory values set above.
            Settings.Default.Reload();
            AssertShowsSaved(Start());
        }

        void AssertShowsSaved(Form1 form)
        {
            Assert.Equal(Watched, Get<TextBox>(form, "textBox1").Text);
            Assert.Equal("Logged in as " + Environment.UserName, Get<Label>(form, "lblCurrentUser").Text);
            Assert.Equal("Uploads: 0% used", Get<TextBox>(form, "tbUploadStatus").Text);
            Assert.True(Get<LinkLabel>(form, "lblLogout").Visible);
            Assert.Contains("Folder watching started", Log(form));
            Assert.True(Get<NotifyIcon>(form, "TrayIcon").Visible);
        }

        [Fact]
        public void AutoStartWithoutFolderOnlyLogsAndProAccountShowsProAndIcon()
        {
            // With "1" as the first argument the status below reads "PRO", whereas "0" elsewhere
            // gives a percentage.
            WriteAccount("1", "1000", "icon.png");
            Settings.Default.AuthToken = SignIn();
            Settings.Default.AutoStart = true;

            Form1 form = Start();
            PictureBox icon = Get<PictureBox>(form, "budIcon");
            // Compared as the absolute file URI of icon.png in the store folder, polling until the
            // form has set it.
            WaitFor(() => icon.ImageLocation == new Uri(Path.Combine(Store, "icon.png")).AbsoluteUri);
            Assert.Contains("Tried to start automatically but no directory set", Log(form));
            Assert.True(Get<Button>(form, "GoButton").Enabled);
            Assert.Equal("Logged in as pat", Get<Label>(form, "lblCurrentUser").Text);
            Assert.Equal("PRO", Get<TextBox>(form, "tbUploadStatus").Text);
        }
    }
}
