/*
 * UI tests of signing in through Form1's Authenticate button, whose label moves from Authenticate
 * to Finish Authentication to Change User, and of logging out, all run against the local FlickrNet
 * store. Some tests use up frobs or delete tokens behind the form's back to check that each
 * failure leaves the button where the user can go on.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using FoldrMonitr.Properties;
using Xunit;

namespace FoldrMonitr.Tests
{
    public class SignInTests : Harness
    {
        [Fact]
        public void SignInThenLogout()
        {
            Form1 form = Start();
            Button authenticate = Get<Button>(form, "Authenticate");
            authenticate.PerformClick();
            // The first click gets a frob; the second exchanges it for a token.
            Assert.Equal("Finish Authentication", authenticate.Text);
            Assert.Contains("Authentication started", Log(form));
            authenticate.PerformClick();
            Assert.Equal("Change User", authenticate.Text);
            // With no account.txt, the store writes a default account whose username is the
            // current OS user.
            Assert.Equal("Logged in as " + Environment.UserName, Get<Label>(form, "lblCurrentUser").Text);
            Assert.Contains("Authentication complete for " + Environment.UserName, Log(form));
            Assert.True(Get<Panel>(form, "pnlUserStatus").Visible && Get<LinkLabel>(form, "lblLogout").Visible);
            // Nothing has been uploaded this month, so the share used is 0.
            Assert.Equal("Uploads: 0% used", Get<TextBox>(form, "tbUploadStatus").Text);

            Call(form, "lblLogout_LinkClicked");
            Assert.Contains(Environment.UserName + " logged out", Log(form));
            Assert.False(Get<Panel>(form, "pnlUserStatus").Visible);
            Assert.Equal("Authenticate", authenticate.Text);
            Assert.Equal("", Get<string>(form, "authtoken"));
        }

        [Fact]
        public void ChangeUserSignsOutAndStartsAgain()
        {
            WriteAccount("1", "1000", "icon.png");
            Form1 form = Start();
            Button authenticate = Get<Button>(form, "Authenticate");
            authenticate.PerformClick();
            authenticate.PerformClick();
            // A pro account shows PRO instead of the share used.
            Assert.Equal("PRO", Get<TextBox>(form, "tbUploadStatus").Text);
            Assert.Equal(new Uri(Path.Combine(Store, "icon.png")).AbsoluteUri, Get<PictureBox>(form, "budIcon").ImageLocation);

            // With a user signed in, this click logs out and at once starts a new sign-in.
            authenticate.PerformClick();
            Assert.Contains("pat logged out", Log(form));
            Assert.Equal("Finish Authentication", authenticate.Text);
            Assert.Equal("", Get<string>(form, "authtoken"));
            authenticate.PerformClick();
            Assert.Equal("Change User", authenticate.Text);
        }

        [Fact]
        public void RefusedExchangeKeepsFinishAuthentication()
        {
            Form1 form = Start();
            Button authenticate = Get<Button>(form, "Authenticate");
            authenticate.PerformClick();
            // Exchanging the form's frob here removes it from the store, so the form's own
            // exchange is refused.
            new FlickrNet.Flickr("key", "secret").AuthGetToken(Get<string>(form, "tempFrob"));
            authenticate.PerformClick();
            Assert.Contains("Authentication failed: Invalid frob", Log(form));
            Assert.Equal("Finish Authentication", authenticate.Text);
        }

        [Fact]
        public void RevokedTokenLogsOutAtStartChangeUserAndLogout()
        {
            // The store never issued "revoked", so the token check at start fails.
            Settings.Default.AuthToken = "revoked";
            Form1 form = Start();
            Assert.Contains("Authentication failed: Invalid auth token", Log(form));
            Assert.Equal("", Get<string>(form, "authtoken"));
            Button authenticate = Get<Button>(form, "Authenticate");
            authenticate.PerformClick();
            authenticate.PerformClick();
            // Deleting tokens.txt invalidates the token just obtained; Change User must still sign
            // out and start again.
            File.Delete(Path.Combine(Store, "tokens.txt"));
            authenticate.PerformClick();
            Assert.Equal("Finish Authentication", authenticate.Text);
            authenticate.PerformClick();
            // The same applies to Logout: an invalid token must not block it.
            File.Delete(Path.Combine(Store, "tokens.txt"));
            Call(form, "lblLogout_LinkClicked");
            Assert.Equal("Authenticate", authenticate.Text);
        }

        [Fact]
        public void TrayHidesAndRestoresTheWindowAndCloses()
        {
            // Minimising needs a window manager, and Xvfb has none of its own.
            Process windowManager = Process.Start("openbox", "--sm-disable");
            try
            {
                // Gives the window manager time to start.
                Pump(1000);
                Form1 form = Start();
                NotifyIcon tray = Get<NotifyIcon>(form, "TrayIcon");
                form.WindowState = FormWindowState.Minimized;
                WaitFor(() => !form.Visible);
                Assert.True(tray.Visible);

                // Under Mono the window is mapped again while Visible stays false, so the test
                // reads the window's state from the X server.
                Call(form, "TrayIcon_MouseDoubleClick");
                WaitFor(() => form.WindowState == FormWindowState.Normal);
                Assert.False(tray.Visible);

                // The test expects this menu item to close and dispose the form.
                Get<ToolStripMenuItem>(form, "toolStripMenuItem3").PerformClick();
                Assert.True(form.IsDisposed);
            }
            finally
            {
                if (!windowManager.HasExited)
                {
                    windowManager.Kill();
                }
            }
        }
    }
}
