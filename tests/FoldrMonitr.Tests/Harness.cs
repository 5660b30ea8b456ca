/*
 * Base class for the UI tests. Each test gets its own folder under a per-process temporary folder,
 * with a watched folder and a FlickrNet store that Flickr finds through FLICKRNET_STORE, and
 * starts from default settings. Helpers start Form1, reach private fields and handlers by
 * reflection, and pump the message loop so queued window events run while a test waits. Tests run
 * one at a time because they share Settings.Default, process environment variables and
 * Application.OpenForms.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using FoldrMonitr.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FoldrMonitr.Tests
{
    /// <summary>
    /// Each test starts from the default settings, with its own stand-in store and watched folder
    /// in a temporary folder; the settings file lives in a temporary folder of the test run.
    /// </summary>
    public abstract class Harness : IDisposable
    {
        /// <summary>
        /// Keyed by process id, so two runs at once never share a folder; xUnit makes a new
        /// instance for each test, so Root gets a fresh GUID each time.
        /// </summary>
        static readonly string Run = Path.Combine(Path.GetTempPath(), "foldrmonitr-tests-" + Process.GetCurrentProcess().Id);
        protected readonly string Root = Path.Combine(Run, Guid.NewGuid().ToString("N"));
        protected readonly string Watched;
        protected readonly string Store;

        static Harness()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Run, "settings"));
            // BROWSER names the true command, which does nothing and exits, so a launcher that
            // honours BROWSER opens no window during tests.
            Environment.SetEnvironmentVariable("BROWSER", "true");
        }

        protected Harness()
        {
            Watched = Path.Combine(Root, "watched");
            Store = Path.Combine(Root, "store");
            Directory.CreateDirectory(Watched);
            // Set before Form1 creates any Flickr object, because Flickr reads the variable in its
            // constructor.
            Environment.SetEnvironmentVariable("FLICKRNET_STORE", Store);
            Settings.Default.Reset();
        }

        public void Dispose()
        {
            // ToArray copies the list first, because disposing a form removes it from OpenForms
            // during the loop.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                form.Dispose();
            }
            Directory.Delete(Root, true);
        }

        protected static Form1 Start()
        {
            Form1 form = new Form1();
            form.Show();
            // Lets the window messages queued by Show run before the test reads the form.
            Application.DoEvents();
            return form;
        }

        protected static T Get<T>(object owner, string field)
        {
            // GetField gives null for an unknown name, so a misspelt field ends in a
            // NullReferenceException.
            return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>Calls an event handler whose arguments are not read.</summary>
        protected static void Call(object owner, string handler)
        {
            // Only non-public instance handlers are found; sender and event args are both passed
            // as null.
            owner.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, new object[] { null, null });
        }

        protected static string Log(Form1 form)
        {
            return Get<TextBox>(form, "LogWindow").Text;
        }

        protected static void Pump(int milliseconds, Func<bool> done = null)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // done is checked before each pass, so a condition that is already true returns at
            // once.
            while ((done == null || !done()) && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        protected static void WaitFor(Func<bool> condition)
        {
            Pump(20000, condition);
            Assert.True(condition(), "timed out");
        }

        /// <summary>A token that the stand-in issued, as a finished sign-in leaves it.</summary>
        protected static string SignIn()
        {
            FlickrNet.Flickr flickr = new FlickrNet.Flickr("key", "secret");
            // The store grants any frob it issued, so this yields a valid token without Form1's
            // sign-in steps.
            return flickr.AuthGetToken(flickr.AuthGetFrob()).Token;
        }

        protected void WriteAccount(string pro, string uploadLimit, string buddyIcon = "")
        {
            Directory.CreateDirectory(Store);
            // Written before first use, so the store keeps this account (userid 7, username pat)
            // instead of writing its default one.
            File.WriteAllLines(Path.Combine(Store, "account.txt"), new[] { "userid=7", "username=pat", "pro=" + pro, "uploadlimit=" + uploadLimit, "buddyicon=" + buddyIcon });
        }

        protected string[] StoreLines(string file)
        {
            string path = Path.Combine(Store, file);
            return File.Exists(path) ? File.ReadAllLines(path) : new string[0];
        }
    }
}
