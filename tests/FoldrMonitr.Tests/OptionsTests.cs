/*
 * Tests that the options dialog applies choices only through OK, saves them when Form1 closes and
 * shows them again in a new Form1, and that its close box hides it instead of disposing it.
 */
using System.Windows.Forms;
using FoldrMonitr.Properties;
using Xunit;

namespace FoldrMonitr.Tests
{
    public class OptionsTests : Harness
    {
        [Fact]
        public void AppliedOptionsAreSavedAndShownAfterRestart()
        {
            Form1 form = Start();
            options o = Open(form);
            Assert.True(Get<Label>(o, "lblSetsWarning").Visible);
            Get<CheckBox>(o, "cbRemoveExtensions").Checked = true;
            Get<CheckBox>(o, "cbUploadToNamedSet").Checked = true;
            Get<TextBox>(o, "tbNamedSet").Text = "Holiday";
            Get<Button>(o, "btnOK").PerformClick();
            Assert.False(o.Visible);
            form.Close();
            // Reload rereads what Form1 saved while closing, so these asserts check the saved file
            // and not values held in memory.
            Settings.Default.Reload();
            Assert.True(Settings.Default.RemoveFileExtensions);
            Assert.True(Settings.Default.UploadToNamedSet);
            Assert.Equal("Holiday", Settings.Default.NamedSet);

            o = Open(Start());
            Assert.True(Get<CheckBox>(o, "cbRemoveExtensions").Checked);
            Assert.Equal("Holiday", Get<TextBox>(o, "tbNamedSet").Text);
            // PublicUploads was never touched, so its default must survive the save.
            Assert.True(Get<CheckBox>(o, "cbPublicUploads").Checked);
        }

        [Fact]
        public void CloseBoxHidesWithoutApplying()
        {
            Form1 form = Start();
            options o = Open(form);
            Get<CheckBox>(o, "cbAutoStart").Checked = true;
            // options_FormClosing cancels this close and hides the form, so it is not disposed and
            // autoStart keeps its old value.
            o.Close();
            Assert.False(o.IsDisposed);
            Assert.False(o.autoStart);
            Pump(200);
            // Form1 shows the same instance again, and showing it resets the checkbox from
            // autoStart.
            Assert.Same(o, Open(form));
            Assert.False(Get<CheckBox>(o, "cbAutoStart").Checked);
        }

        static options Open(Form1 form)
        {
            Call(form, "lnkOptions_LinkClicked");
            options o = Get<options>(form, "o");
            WaitFor(() => o.Visible);
            return o;
        }
    }
}
