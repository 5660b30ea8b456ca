/*
 * Drives Form1's Go button and stop menu item against a temporary watched folder and checks the
 * log, the control states and the lines the harness store records. The tests cover watching only
 * after Go, refusing an empty path, skipping subfolders when that option is off, logging without
 * uploading when signed out, titling uploads without extensions and ending a failed upload. They
 * also check adding to a named album and to one album per folder. Upload creates a folder, pauses,
 * writes a file and waits for its success line.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FoldrMonitr.Properties;
using Xunit;

namespace FoldrMonitr.Tests
{
    public class WatchTests : Harness
    {
        [Fact]
        public void GoAndStopWatchOnlyTheChosenFolder()
        {
            Settings.Default.MonitorPath = Watched;
            Settings.Default.IncSubFolds = false;
            string sub = Directory.CreateDirectory(Path.Combine(Watched, "sub")).FullName;
            Form1 form = Start();
            Assert.False(Get<CheckBox>(form, "cbIncSubFolds").Checked);
            File.WriteAllText(Path.Combine(Watched, "early.jpg"), "x");
            // Letting the form run for a second before checking shows that loading alone did not
            // start watching.
            Pump(1000);
            Assert.DoesNotContain("New file found", Log(form));

            TextBox path = Get<TextBox>(form, "textBox1");
            path.Text = "";
            Get<Button>(form, "GoButton").PerformClick();
            Assert.DoesNotContain("Folder watching started", Log(form));

            path.Text = Watched;
            Get<Button>(form, "GoButton").PerformClick();
            Assert.Equal("Watching...", Get<Label>(form, "Info").Text);
            Assert.False(path.Enabled || Get<Button>(form, "BrowseButton").Enabled || Get<Button>(form, "Authenticate").Enabled || Get<LinkLabel>(form, "lnkOptions").Enabled);
            File.WriteAllText(Path.Combine(sub, "deep.jpg"), "x");
            File.WriteAllText(Path.Combine(Watched, "late.jpg"), "x");
            // late.jpg is written after deep.jpg, so waiting on it gives the subfolder file time
            // to show up before the check that it was ignored.
            WaitFor(() => Log(form).Contains("New file found: late.jpg"));
            Assert.Contains("Not logged in - photo will not be uploaded", Log(form));
            Assert.DoesNotContain("deep.jpg", Log(form));
            // Signed out, nothing reaches the store's photo list.
            Assert.Empty(StoreLines("photos.txt"));

            Get<ToolStripMenuItem>(form, "toolStripMenuItem2").PerformClick();
            Assert.Equal("Stopped", Get<Label>(form, "Info").Text);
            Assert.True(path.Enabled && Get<Button>(form, "BrowseButton").Enabled && Get<Button>(form, "Authenticate").Enabled && Get<LinkLabel>(form, "lnkOptions").Enabled);
        }

        [Fact]
        public void SignedInUploadsNewFilesFromSubfolders()
        {
            WriteAccount("0", "2000");
            Settings.Default.AuthToken = SignIn();
            Settings.Default.MonitorPath = Watched;
            Settings.Default.RemoveFileExtensions = true;
            Form1 form = Start();
            Get<Button>(form, "GoButton").PerformClick();
            string sub = Directory.CreateDirectory(Path.Combine(Watched, "sub")).FullName;
            // Gives the form time to see the new subfolder before files are written into it.
            Pump(500);
            File.WriteAllBytes(Path.Combine(Watched, "a.jpg"), new byte[500]);
            File.WriteAllBytes(Path.Combine(sub, "b.jpg"), new byte[500]);
            WaitFor(() => Log(form).Contains("Upload of a.jpg completed successfully") && Log(form).Contains("Upload of b.jpg completed successfully"));
            Assert.Contains("New file found: b.jpg", Log(form));
            Assert.Contains(" uploads complete", Log(form));

            // A file that is gone before its upload ends that upload as failed.
            File.WriteAllText(Path.Combine(Watched, "gone.jpg"), "x");
            File.Delete(Path.Combine(Watched, "gone.jpg"));
            WaitFor(() => Log(form).Contains("Starting upload for gone.jpg"));
            // The counter back at zero shows the queue drained, including the failed gone.jpg.
            WaitFor(() => Get<Label>(form, "label2").Text == "Uploading Images (0)");
            Assert.Contains("Could not find file", Log(form));
            // Two 500-byte uploads against a quota of 2000 give 1000 / 2000 = 50%; the failed file
            // adds nothing.
            Assert.Equal("Uploads: 50% used", Get<TextBox>(form, "tbUploadStatus").Text);
            string[][] photos = StoreLines("photos.txt").Select(line => line.Split('\t')).ToArray();
            // Field 1 holds the title, here without ".jpg" because RemoveFileExtensions is on;
            // gone.jpg never gets a line.
            Assert.Equal(new[] { "a", "b" }, photos.Select(photo => photo[1]).OrderBy(title => title));
            Assert.All(photos, photo => Assert.Equal(new[] { "FoldrMonitr", "True", "False", "False" }, photo.Skip(3).Take(4)));
        }

        [Fact]
        public void UploadsGoIntoNamedAndFolderAlbums()
        {
            WriteAccount("0", "100000");
            Settings.Default.AuthToken = SignIn();
            Settings.Default.MonitorPath = Watched;
            Settings.Default.UploadToNamedSet = true;
            Settings.Default.NamedSet = "Holiday";
            // The album already lists the id that the first upload gets, so adding it there fails.
            File.WriteAllText(Path.Combine(Store, "sets.txt"), "1\tHoliday\t1\n");
            Form1 form = Start();
            Get<Button>(form, "GoButton").PerformClick();
            Upload(form, "", "a.jpg");
            // The first upload gets id 1, already listed in Holiday, so adding fails; the second
            // gets id 2 and succeeds, giving "1,2" below.
            Assert.Contains("Could not add to set \"Holiday\"", Log(form));
            Upload(form, "", "b.jpg");
            Assert.Contains("Added to set \"Holiday\"", Log(form));

            // Changing the form's options object switches from the named album to per-folder
            // albums without restarting.
            options o = Get<options>(form, "o");
            o.uploadToNamedSet = false;
            o.uploadToSets = true;
            Upload(form, "Trip", "c.jpg");
            Upload(form, "Beach", "d.jpg");
            // Trip is created as set 2 holding photo 3 and Beach as set 3 holding photo 4, each
            // named after the subfolder the file was in.
            Assert.Equal(new[] { "1\tHoliday\t1,2", "2\tTrip\t3", "3\tBeach\t4" }, StoreLines("sets.txt"));

            Upload(form, "Town", "e.jpg");
            // The photo still uploads, giving five photo lines, but no fourth set is created.
            Assert.Contains("Could not create set \"Town\"", Log(form));
            Pump(500);
            Assert.Equal(5, StoreLines("photos.txt").Length);
            Assert.Equal(3, StoreLines("sets.txt").Length);
        }

        /// <summary>
        /// An empty folder name resolves to the watched folder itself, and creating an existing
        /// directory succeeds, so files can go in the root.
        /// </summary>
        void Upload(Form1 form, string folder, string file)
        {
            string dir = Directory.CreateDirectory(Path.Combine(Watched, folder)).FullName;
            Pump(500);
            File.WriteAllText(Path.Combine(dir, file), "x");
            WaitFor(() => Log(form).Contains("Upload of " + file + " completed successfully"));
        }
    }
}
