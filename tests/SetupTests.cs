/*
 * Drives the setup dialog in this process, as a user would. Setup opens the dialog through
 * ShowPlugin and catches it on the first Application.Idle. It hands the dialog to a callback,
 * which fills controls found by name and ends with OK or Cancel. After that Setup returns, so the
 * tests can read AudioChanger.xml or open the dialog again. Together the tests cover saving and
 * reloading both lists and the keys, the list buttons at their edges, how yes and True are read,
 * and one case where the settings saved here take effect in a later host run.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MediaPortal.Configuration;
using MediaPortal.GUI.Library;
using MediaPortal.UserInterface.Controls;
using Xunit;
using static AudioRendererChanger.Tests.PluginHost;

namespace AudioRendererChanger.Tests
{
    public class SetupTests
    {
        /// <summary>
        /// Opens the dialog as MediaPortal's configuration does, hands it to the user and returns it when it is closed.
        /// </summary>
        static Form Setup(PluginHost host, Action<Form> user)
        {
            // Set first, so the dialog reads and writes AudioChanger.xml in the host's folder.
            Config.Folder = host.Folder;
            Form dialog = null;
            EventHandler idle = null;
            idle = (sender, e) =>
            {
                // Idle fires again and again while the dialog's message loop runs, so the handler
                // removes itself first. Otherwise the callback would run once per idle.
                Application.Idle -= idle;
                dialog = Application.OpenForms.Cast<Form>().Single(form => form is ARCSetupForm);
                user(dialog);
            };
            Application.Idle += idle;
            ((ISetupForm)new AudioRendererChanger()).ShowPlugin();
            return dialog;
        }

        static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested containers too. Single throws when the name is missing or appears
            // twice.
            return (T)form.Controls.Find(name, true).Single();
        }

        static void Click(Form form, string button)
        {
            Find<Button>(form, button).PerformClick();
        }

        static void Add(Form form, string list, string item)
        {
            // "selectedRenderers" selects the DirectShow combo and btAdd. Any other list name
            // selects the BASS device combo and its add button.
            Find<ComboBox>(form, list == "selectedRenderers" ? "cbAvailibleRenderer" : "cbxBassDevice").SelectedItem = item;
            Click(form, list == "selectedRenderers" ? "btAdd" : "btAddBassDevice");
        }

        static string[][] Rows(Form form, string list)
        {
            // Each row becomes the texts of its cells, for example "DirectSound: HDMI Output", ""
            // and "True".
            return Find<MPListView>(form, list).Items.Cast<ListViewItem>()
                .Select(item => item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(sub => sub.Text).ToArray()).ToArray();
        }

        static void Select(Form form, string list, int row)
        {
            Find<MPListView>(form, list).Items[row].Selected = true;
        }

        /// <summary>Double-clicks the row's cell in the column given (1-based), as the user does.</summary>
        static void DoubleClick(Form form, string list, int row, int column)
        {
            MPListView view = Find<MPListView>(form, list);
            Select(form, list, row);
            // Columns are counted from 1, so column 3 is SubItems[2]. The double-click lands in
            // the middle of that cell, through the protected OnMouseDoubleClick.
            var cell = view.Items[row].SubItems[column - 1].Bounds;
            typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(view, new object[] { new MouseEventArgs(MouseButtons.Left, 2, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0) });
        }

        [Fact]
        public void Dialog_SavesBothListsAndTheKeysAndLoadsThemBack()
        {
            var host = new PluginHost(new string[0]);
            Setup(host, form =>
            {
                // The added renderers are HDMI, Speakers and Default, in that order. Up on row 2
                // turns this into HDMI, Default, Speakers. The BASS devices are Headphones and
                // Speakers, and Down on row 0 gives Speakers, Headphones. The double-click on row
                // 0, column 3 sets HDMI's preferAC3 to True.
                Assert.Equal(new[] { "Default Sound Device", "Speakers", "Headphones", "HDMI Output" }, Find<ComboBox>(form, "cbxBassDevice").Items.Cast<string>());
                foreach (string renderer in new[] { "DirectSound: HDMI Output", "DirectSound: Speakers", "Default DirectSound Device" })
                {
                    Add(form, "selectedRenderers", renderer);
                }
                Add(form, "lstBassDevices", "Headphones");
                Add(form, "lstBassDevices", "Speakers");
                Select(form, "selectedRenderers", 2);
                Click(form, "btUp");
                Select(form, "lstBassDevices", 0);
                Click(form, "btBassDown");
                DoubleClick(form, "selectedRenderers", 0, 3);
                Find<TextBox>(form, "txtHotkey").Text = "M";
                Find<CheckBox>(form, "chkShift").Checked = true;
                Find<RadioButton>(form, "rbBassAction").Checked = true;
                Find<ComboBox>(form, "cbxBassAction").SelectedValue = MediaPortal.GUI.Library.Action.ActionType.ACTION_TOGGLE_SOURCE_DEST;
                Find<CheckBox>(form, "chkRegVideos").Checked = false;
                Click(form, "okButton");
            });

            string[][] renderers = { new[] { "DirectSound: HDMI Output", "", "True" }, new[] { "Default DirectSound Device", "", "False" }, new[] { "DirectSound: Speakers", "", "False" } };
            string[][] devices = { new[] { "Speakers", "", "False" }, new[] { "Headphones", "", "False" } };
            string saved = host.Read("AudioChanger.xml");
            // On save, the hotkey "M" is written as lower-case "m". The list counts, the BASS
            // action and the flags are expected among the entries as shown, along with a section
            // named Gereral.
            foreach (string entry in new[] { "\"Count\">3<", "\"BassCount\">2<", "\"Code\">m<", "\"Shift\">yes<", "\"ChangeBassKey\">no<", "\"BassAction\">32<",
                "\"Videos\">no<", "\"Renderer\">Default DirectSound Device<", "\"preferAC3\">yes<", "\"BassRenderer\">Headphones<" })
            {
                Assert.Contains(entry, saved);
            }
            Assert.Contains("<section name=\"Gereral\">", saved);

            // Opening the dialog again must load back the reordered rows and every choice made.
            // Cancel must dispose the dialog.
            Form dialog = Setup(host, form =>
            {
                Assert.Equal(renderers, Rows(form, "selectedRenderers"));
                Assert.Equal(devices, Rows(form, "lstBassDevices"));
                Assert.Equal("m", Find<TextBox>(form, "txtHotkey").Text);
                Assert.True(Find<CheckBox>(form, "chkShift").Checked && Find<RadioButton>(form, "rbBassAction").Checked);
                Assert.Equal(MediaPortal.GUI.Library.Action.ActionType.ACTION_TOGGLE_SOURCE_DEST, Find<ComboBox>(form, "cbxBassAction").SelectedValue);
                Assert.False(Find<CheckBox>(form, "chkRegVideos").Checked);
                Click(form, "cancelButton");
            });
            Assert.True(dialog.IsDisposed);
        }

        [Fact]
        public void Dialog_UpOnTheFirstDownOnTheLastDeleteWithoutSelectionAndCancelChangeNothing()
        {
            var host = new PluginHost(new string[0]);
            string before = host.Read("AudioChanger.xml");
            Setup(host, form =>
            {
                // None of these changes the rows. Delete is pressed with nothing selected, Up on
                // the first row, then Down on the last row once row 0 has been deselected, so that
                // only row 1 is selected. Only the second Delete removes a row, and Cancel leaves
                // the file as it was.
                Add(form, "selectedRenderers", "DirectSound: Speakers");
                Add(form, "selectedRenderers", "DirectSound: Headphones");
                string[][] rows = Rows(form, "selectedRenderers");
                Click(form, "btDelete");
                Select(form, "selectedRenderers", 0);
                Click(form, "btUp");
                Find<MPListView>(form, "selectedRenderers").Items[0].Selected = false;
                Select(form, "selectedRenderers", 1);
                Click(form, "btDown");
                Assert.Equal(rows, Rows(form, "selectedRenderers"));
                Click(form, "btDelete");
                Assert.Single(Rows(form, "selectedRenderers"));
                Click(form, "cancelButton");
            });
            Assert.Equal(before, host.Read("AudioChanger.xml"));
        }

        [Fact]
        public void Dialog_ReadsPreferAC3FromYesAndUpmixFromYesOrTrue()
        {
            var host = new PluginHost(new[] { "General/Count=2", "Renderer 1/preferAC3=yes", "Renderer 2/preferAC3=True",
                "General/BassCount=3", "BassRenderer 1/BassUpmix=yes", "BassRenderer 2/BassUpmix=True", "BassRenderer 3/BassUpmix=no" });
            Setup(host, form =>
            {
                // preferAC3 is expected to show True only for "yes", while BassUpmix shows True
                // for both "yes" and "True".
                Assert.Equal(new[] { "True", "False" }, Rows(form, "selectedRenderers").Select(row => row[2]));
                Assert.Equal(new[] { "True", "True", "False" }, Rows(form, "lstBassDevices").Select(row => row[2]));
                Click(form, "cancelButton");
            });
        }

        [Fact]
        public void Dialog_UpmixReachesMediaPortalAtTheNextBassChange()
        {
            var host = new PluginHost(new string[0], "audioplayer/playerId=0", "audioplayer/sounddevice=Speakers");
            Setup(host, form =>
            {
                // The dialog adds Speakers and HDMI Output, turns on upmix for HDMI Output and
                // sets j as the BASS key. The following host run's j is expected to move
                // sounddevice from Speakers to HDMI Output and write upMixFiveDotOne=yes.
                Add(form, "lstBassDevices", "Speakers");
                Add(form, "lstBassDevices", "HDMI Output");
                DoubleClick(form, "lstBassDevices", 1, 3);
                Find<TextBox>(form, "txtBassKey").Text = "j";
                Click(form, "okButton");
            });
            host.Run("key j");
            Assert.Equal("HDMI Output", host.MediaPortal("audioplayer", "sounddevice"));
            Assert.Equal("yes", host.MediaPortal("audioplayer", "upMixFiveDotOne"));
        }
    }
}
