/*
 * Lets the user configure the audio renderer changer and saves the choices to AudioChanger.xml.
 * The constructor fills the pickers from the DirectShow audio renderers, the BASS devices and
 * every MediaPortal action type, and it wires the list buttons. On Load, ReadSettings rebuilds the
 * DirectShow and BASS lists, with their rows numbered from 1 in the file. okButton_Click writes
 * everything back in the same layout. Up, Down, the delete buttons and lstMouseDoubleClick edit
 * the two three-column list views in place, and the save code reads those columns back only as
 * text.
 */
using System;
using System.Windows.Forms;
using Un4seen.Bass;
using DShowNET.Helper;
using MediaPortal.GUI.Library;
using MediaPortal.Configuration;
using MediaPortal.Profile;
using Action = MediaPortal.GUI.Library.Action;

namespace AudioRendererChanger
{
  public partial class ARCSetupForm : MediaPortal.UserInterface.Controls.MPConfigForm
  {
    public ARCSetupForm()
    {
      InitializeComponent();
      
      // The returned ArrayList fills the picker as it is, so each element becomes one combo item
      // with its own display text.
      System.Collections.ArrayList availiblerenderer = FilterHelper.GetAudioRenderers();
      
      cbAvailibleRenderer.Items.AddRange(availiblerenderer.ToArray());

      BASS_DEVICEINFO[] audiodevices = Bass.BASS_GetDeviceInfos();
      if (cbxBassDevice.SelectedIndex == 1)
      {
        cbxBassDevice.Items.Add("Default DirectSound Device");
      }
      else
      {
        cbxBassDevice.Items.Add("Default Sound Device");
      }
      // Starts at index 1, so the device at index 0 is not listed by name; the default label added
      // above takes the first slot instead.
      for (int i = 1; i < audiodevices.Length; i++)
      {
        cbxBassDevice.Items.Add(audiodevices[i].name);
      }

      // Each combo gets its own list instance, because two ComboBoxes bound to one list object
      // share a binding position and would always show the same action.
      this.cbxAction.DataSource = GenerateActionList();
      this.cbxAction.DisplayMember = "ActionName";
      this.cbxAction.ValueMember = "ActionType";

      this.cbxBassAction.DataSource = GenerateActionList();
      this.cbxBassAction.DisplayMember = "ActionName";
      this.cbxBassAction.ValueMember = "ActionType";

      // These buttons and the double-click handlers are not wired in InitializeComponent, so they
      // must be hooked up here before the form is shown.
      lstBassDevices.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(lstBassDevices_DoubleClick);
      selectedRenderers.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(selectedRenderers_MouseDoubleClick);
      btAdd.Click += new System.EventHandler(this.btAdd_Click);
      btAddBassDevice.Click += new EventHandler(this.btAddBassDevice_Click);
      btDelete.Click += new System.EventHandler(this.btDelete_Click);
      btBassDelete.Click += new System.EventHandler(this.btBassDelete_Click);
      btUp.Click += new EventHandler(this.btUp_Click);
      btBassUp.Click += new System.EventHandler(this.btBassUp_Click);
      btDown.Click += new System.EventHandler(this.btDown_Click);
      btBassDown.Click += new System.EventHandler(this.btBassDown_Click);
      txtHotkey.TextChanged += new System.EventHandler(this.txtHotkey_TextChanged);
    }

    /// <summary>
    /// Row i of each list view is stored under section "Renderer i+1" or "BassRenderer i+1", and
    /// the row count goes under Count or BassCount; ReadSettings depends on that pair to know how
    /// many sections to read.
    /// </summary>
    private void okButton_Click(object sender, EventArgs e)
    {
      using (MediaPortal.Profile.Settings conf = new MediaPortal.Profile.Settings(Config.GetFile(Config.Dir.Config, "AudioChanger.xml")))
      {
        conf.SetValue("General", "Code", txtHotkey.Text);
        conf.SetValueAsBool("General", "Shift", chkShift.Checked);
        conf.SetValueAsBool("General", "Ctrl", chkCtrl.Checked);
        conf.SetValue("General", "Count", selectedRenderers.Items.Count);
        conf.SetValue("General", "BassCount", lstBassDevices.Items.Count);
        conf.SetValue("General", "BassCode", txtBassKey.Text);
        conf.SetValueAsBool("General", "BassShift", chkBassShift.Checked);
        conf.SetValueAsBool("General", "BassCtrl", chkBassCtrl.Checked);
        conf.SetValueAsBool("General", "ShowOSD", chkShowOSD.Checked);
        conf.SetValue("General", "OSDTimeout", (int)OSDTimeout.Value);
        // The action values go to section "Gereral", not "General"; ReadSettings reads them from
        // the same spelling, so both sides must change together. SelectedValue is cast straight to
        // ActionType, so a combo with nothing selected would fail here.
        conf.SetValue("Gereral", "Action", (int)(Action.ActionType)cbxAction.SelectedValue);
        conf.SetValue("Gereral", "BassAction", (int)(Action.ActionType)cbxBassAction.SelectedValue);
        conf.SetValueAsBool("General", "ChangeDSKey", rbDSkey.Checked);
        conf.SetValueAsBool("General", "ChangeBassKey", rbBassKey.Checked);
        for (int i = 0; i < selectedRenderers.Items.Count; i++)
        {
          string cofnum = (i + 1).ToString();
          conf.SetValue("Renderer " + cofnum, "Renderer", selectedRenderers.Items[i].SubItems[0].Text);
          conf.SetValue("Renderer " + cofnum, "Regkey", selectedRenderers.Items[i].SubItems[1].Text);
          Boolean pref = false;
          // The third column holds text, so only the exact string "True", as written by the add
          // and toggle code, is saved as true.
          if ((selectedRenderers.Items[i].SubItems[2].Text == ("True")))
          {
            pref = true;
          }
          conf.SetValueAsBool("Renderer " + cofnum, "preferAC3", pref);
        }
        for (int i = 0; i < lstBassDevices.Items.Count; i++)
        {
          string cofnum = (i + 1).ToString();
          conf.SetValue("BassRenderer " + cofnum, "BassRenderer", lstBassDevices.Items[i].SubItems[0].Text);
          conf.SetValue("BassRenderer " + cofnum, "BassRegkey", lstBassDevices.Items[i].SubItems[1].Text);
          Boolean pref = false;
          if ((lstBassDevices.Items[i].SubItems[2].Text == ("True")))
          {
            pref = true;
          }
          conf.SetValueAsBool("BassRenderer " + cofnum, "BassUpmix", pref);
        }
        conf.SetValueAsBool("RendererChange", "DVD", chkDVD.Checked);
        conf.SetValueAsBool("RendererChange", "TV", chkTV.Checked);
        conf.SetValueAsBool("RendererChange", "Videos", chkVideos.Checked);
        conf.SetValueAsBool("RendererChange", "Bluray", chkBluray.Checked);
        conf.SetValueAsBool("StoreConfig", "DVD", chkRegDVD.Checked);
        conf.SetValueAsBool("StoreConfig", "TV", chkRegTV.Checked);
        conf.SetValueAsBool("StoreConfig", "Videos", chkRegVideos.Checked);
        conf.SetValueAsBool("StoreConfig", "Bass", chkRegBass.Checked);
        conf.SetValueAsBool("StoreConfig", "Bluray", chkRegBluray.Checked);
        conf.SetValueAsBool("General", "ExcessiveLogging", cbLogging.Checked);
      }
      // Closing happens only after the using block has disposed the settings object.
      Close();
    }

    private void cancelButton_Click(object sender, EventArgs e)
    {
      Close();
    }

    /// <summary>
    /// Assigning a different string raises TextChanged once more, but the second pass assigns an
    /// identical string, so the handler stops there. Example: "K" becomes "k".
    /// </summary>
    private void txtHotkey_TextChanged(object sender, EventArgs e)
    {
      txtHotkey.Text = txtHotkey.Text.ToLower();
    }

    private void ARCSetupForm_Load(object sender, EventArgs e)
    {
      // ReadSettings runs second and also falls back to "k" when no Code is stored, so the default
      // set first is always overwritten.
      LoadDefaultSettings();
      ReadSettings();
    }

    /// <summary>
    /// Adds one ActionEntry per ActionType value and then sorts them using the comparison
    /// ActionEntry supplies.
    /// </summary>
    private static System.Collections.Generic.List<ActionEntry> GenerateActionList()
    {
      System.Collections.Generic.List<ActionEntry> list = new System.Collections.Generic.List<ActionEntry>();

      foreach (Action.ActionType actionType in Enum.GetValues(typeof(Action.ActionType)))
      {
        list.Add(new ActionEntry(actionType));
      }

      list.Sort();

      return list;
    }

    private void LoadDefaultSettings()
    {
      this.txtHotkey.Text = "k";
    }

    private void ReadSettings()
    {
      using (MediaPortal.Profile.Settings conf = new MediaPortal.Profile.Settings(Config.GetFile(Config.Dir.Config, "AudioChanger.xml")))
      {
        // The Count values only limit the two loops below, so a Count larger than the number of
        // stored sections produces rows that fall back to empty names and keys.
        this.txtHotkey.Text = conf.GetValueAsString("General", "Code", "k");
        int nrofrenderers = conf.GetValueAsInt("General", "Count", 0);
        int nrofBassrenderers = conf.GetValueAsInt("General", "BassCount", 0);
        this.chkShift.Checked = conf.GetValueAsBool("General", "Shift", false);
        this.chkCtrl.Checked = conf.GetValueAsBool("General", "Ctrl", false);
        this.txtBassKey.Text = conf.GetValueAsString("General", "BassCode", "j");
        nrofBassrenderers = conf.GetValueAsInt("General", "BassCount", 0);
        this.chkBassShift.Checked = conf.GetValueAsBool("General", "BassShift", false);
        this.chkBassCtrl.Checked = conf.GetValueAsBool("General", "BassCtrl", false);
        // Rows are appended, not replacing what is there, so this relies on Load running only once
        // per form instance.
        for (int i = 0; i < nrofrenderers; i++)
        {
          string cofnum = (i + 1).ToString();
          string[] Arr;
          string AC3prefValue = conf.GetValueAsString("Renderer " + cofnum, "preferAC3", "False");
          // Only a stored "yes" becomes "True" in the third column. Any other text, including
          // "True", is shown as "False".
          if (AC3prefValue == ("yes"))
          {
            AC3prefValue = "True";
          }
          else
          {
            AC3prefValue = "False";
          }
          Arr = new string[3] { conf.GetValueAsString("Renderer " + cofnum, "Renderer", ""), conf.GetValueAsString("Renderer " + cofnum, "Regkey", ""), AC3prefValue };
          this.selectedRenderers.Items.Add(new System.Windows.Forms.ListViewItem(Arr));
        }
        for (int i = 0; i < nrofBassrenderers; i++)
        {
          string cofnum = (i + 1).ToString();
          string[] Arr;
          string AC3prefValue = conf.GetValueAsString("BassRenderer " + cofnum, "BassUpmix", "False");
          // Unlike the DirectShow list, this one also accepts a stored "True" as enabled.
          if (AC3prefValue == ("yes") || AC3prefValue == ("True"))
          {
            AC3prefValue = "True";
          }
          else
          {
            AC3prefValue = "False";
          }
          Arr = new string[3] { conf.GetValueAsString("BassRenderer " + cofnum, "BassRenderer", ""), conf.GetValueAsString("BassRenderer " + cofnum, "BassRegkey", ""), AC3prefValue };
          this.lstBassDevices.Items.Add(new System.Windows.Forms.ListViewItem(Arr));
        }
        this.chkDVD.Checked = conf.GetValueAsBool("RendererChange", "DVD", true);
        this.chkTV.Checked = conf.GetValueAsBool("RendererChange", "TV", true);
        this.chkVideos.Checked = conf.GetValueAsBool("RendererChange", "Videos", true);
        this.chkBluray.Checked = conf.GetValueAsBool("RendererChange", "Bluray", true);
        this.chkRegDVD.Checked = conf.GetValueAsBool("StoreConfig", "DVD", true);
        this.chkRegTV.Checked = conf.GetValueAsBool("StoreConfig", "TV", true);
        this.chkRegVideos.Checked = conf.GetValueAsBool("StoreConfig", "Videos", true);
        this.chkRegBass.Checked = conf.GetValueAsBool("StoreConfig", "Bass", true);
        this.chkRegBluray.Checked = conf.GetValueAsBool("StoreConfig", "Bluray", true);
        this.chkShowOSD.Checked = conf.GetValueAsBool("General", "ShowOSD", true);
        // The designer sets Maximum to 30000 and leaves Minimum at its default of 0, so a stored
        // timeout outside that range makes NumericUpDown throw.
        this.OSDTimeout.Value = conf.GetValueAsInt("General", "OSDTimeout", 3000);
        this.cbxAction.SelectedValue = (Action.ActionType)conf.GetValueAsInt("Gereral", "Action", (int)Action.ActionType.ACTION_NEXT_BOOKMARK);
        this.cbxBassAction.SelectedValue = (Action.ActionType)conf.GetValueAsInt("Gereral", "BassAction", (int)Action.ActionType.ACTION_PREV_BOOKMARK);
        this.cbLogging.Checked = conf.GetValueAsBool("General", "ExcessiveLogging", false);
        // The two radio buttons of each pair are set explicitly from one stored flag, so exactly
        // one of them ends up checked.
        this.rbDSkey.Checked = conf.GetValueAsBool("General", "ChangeDSKey", true);
        this.rbBassKey.Checked = conf.GetValueAsBool("General", "ChangeBassKey", true);
        this.rbDSAction.Checked = !this.rbDSkey.Checked;
        this.rbBassAction.Checked = !this.rbBassKey.Checked;
      }
    }

    /// <summary>
    /// The renderer name is taken from the combo text. A new row starts with no reg file and
    /// "False" in the third column, and the same text is added again if the user clicks twice.
    /// </summary>
    private void btAdd_Click(object sender, EventArgs e)
    {
      string value = cbAvailibleRenderer.Text;
      string[] Arr;
      Arr = new string[3] { value, "", "False" };
      selectedRenderers.Items.Add(new System.Windows.Forms.ListViewItem(Arr));
    }
    private void btAddBassDevice_Click(object sender, EventArgs e)
    {
      string value = cbxBassDevice.Text;
      string[] Arr;
      Arr = new string[3] { value, "", "False" };
      lstBassDevices.Items.Add(new System.Windows.Forms.ListViewItem(Arr));
    }
    /// <summary>
    /// With MultiSelect off on both lists, the loop runs for at most one index. The row is removed
    /// and reinserted one slot higher, while a row already at index 0 stays where it is.
    /// </summary>
    private void Up(MediaPortal.UserInterface.Controls.MPListView lst)
    {
      lst.BeginUpdate();
      var indices = lst.SelectedIndices;
      if (indices.Count == 0) { lst.EndUpdate(); return; }
      for (int i = 0; i < indices.Count; i++)
      {
        var index = indices[i];
        if (index > 0)
        {
          var item = lst.Items[index];
          lst.Items.RemoveAt(index);
          lst.Items.Insert(index - 1, item);
        }
      }
      lst.EndUpdate();
    }
    private void btBassUp_Click(object sender, EventArgs e)
    {
      Up(lstBassDevices);
    }
    private void btUp_Click(object sender, EventArgs e)
    {
      Up(selectedRenderers);
    }
    /// <summary>
    /// Works from the last selected index backwards. Example with three rows and index 1 selected:
    /// removing it leaves two, 2 &lt; 2 fails, so Add puts it last at index 2. If the last row is
    /// selected, Add puts it back at the end.
    /// </summary>
    private void Down(MediaPortal.UserInterface.Controls.MPListView lst)
    {
      lst.BeginUpdate();
      var indices = lst.SelectedIndices;
      if (indices.Count == 0) { lst.EndUpdate(); return; }
      // A one-row list has nowhere to move, so the method exits early; it still calls EndUpdate to
      // balance BeginUpdate.
      if (lst.Items.Count < 2) { lst.EndUpdate(); return; }
      for (int i = indices.Count - 1; i >= 0; i--)
      {
        var index = indices[i];
        var item = lst.Items[index];
        lst.Items.RemoveAt(index);
        if (index + 1 < lst.Items.Count) lst.Items.Insert(index + 1, item);
        else lst.Items.Add(item);
      }
      lst.EndUpdate();
    }
    private void btDown_Click(object sender, EventArgs e)
    {
      Down(selectedRenderers);
    }
    private void btBassDown_Click(object sender, EventArgs e)
    {
      Down(lstBassDevices);
    }
    /// <summary>
    /// Only the first selected row is removed; with MultiSelect off there is never more than one.
    /// </summary>
    private void btDelete_Click(object sender, EventArgs e)
    {
      if (selectedRenderers.SelectedItems.Count > 0)
      {
        selectedRenderers.SelectedItems[0].Remove();
      }
    }
    private void btBassDelete_Click(object sender, EventArgs e)
    {
      if (lstBassDevices.SelectedItems.Count > 0)
      {
        lstBassDevices.SelectedItems[0].Remove();
      }
    }
    /// <summary>
    /// Finds which column was double-clicked as a 1-based number. It starts at 1 for the name
    /// column and checks sub-items 1 and up against the click point. Example: a click inside
    /// SubItems[2] gives index 3, which toggles the flag. A click on the name column leaves index 1
    /// and changes nothing.
    /// </summary>
    private void lstMouseDoubleClick(MediaPortal.UserInterface.Controls.MPListView lst, System.Windows.Forms.MouseEventArgs e)
    {
      System.Windows.Forms.ListViewHitTestInfo info = lst.HitTest(e.Location);
      if (info.Item != null)
      {
        int index = 1;
        for (int i = 1; i <= info.Item.SubItems.Count - 1; i++)
        {
          if (info.Item.SubItems[i].Bounds.Contains(e.X, e.Y))
          {
            index = i + 1;
            break;
          }
        }
        switch (index)
        {
          case 2:
            System.Windows.Forms.OpenFileDialog fd = new System.Windows.Forms.OpenFileDialog();
            fd.Filter = "Reg-Files (*.reg)|*.reg";
            if (fd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
              // The edit goes to the selected row, not to info.Item, and the chosen path is stored
              // as it is in the reg-key column.
              lst.SelectedItems[0].SubItems[1].Text = fd.FileName;
            }
            break;
          case 3:
            // Any text other than "False" flips to "False", so the column only ever holds these
            // two values after a toggle.
            if (lst.SelectedItems[0].SubItems[2].Text == "False")
            {
              lst.SelectedItems[0].SubItems[2].Text = "True";
            }
            else
            {
              lst.SelectedItems[0].SubItems[2].Text = "False";
            }
            break;
        }
      }
    }
    private void selectedRenderers_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      lstMouseDoubleClick(selectedRenderers, e);
    }
    private void lstBassDevices_DoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      lstMouseDoubleClick(lstBassDevices, e);
    }

    /// <summary>
    /// Builds a modal prompt, shows it, and copies the text box back into value whether the user
    /// pressed OK or Cancel. The caller tells the two cases apart by the returned DialogResult.
    /// </summary>
    public static System.Windows.Forms.DialogResult InputBox(string title, string promptText, ref string value)
    {
      System.Windows.Forms.Form form = new System.Windows.Forms.Form();
      System.Windows.Forms.Label label = new System.Windows.Forms.Label();
      System.Windows.Forms.TextBox textBox = new System.Windows.Forms.TextBox();
      System.Windows.Forms.Button buttonOk = new System.Windows.Forms.Button();
      System.Windows.Forms.Button buttonCancel = new System.Windows.Forms.Button();

      form.Text = title;
      label.Text = promptText;
      textBox.Text = value;
      buttonOk.Text = "OK";
      buttonCancel.Text = "Cancel";
      buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
      buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;

      label.SetBounds(9, 20, 372, 13);
      textBox.SetBounds(12, 40, 372, 20);
      buttonOk.SetBounds(228, 72, 75, 23);
      buttonCancel.SetBounds(309, 72, 75, 23);

      label.AutoSize = true;
      textBox.Anchor |= System.Windows.Forms.AnchorStyles.Right;
      buttonOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
      buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;

      form.ClientSize = new System.Drawing.Size(396, 107);
      form.Controls.AddRange(new System.Windows.Forms.Control[] { label, textBox, buttonOk, buttonCancel });

      // Widens the dialog to fit the auto-sized label plus a 10-pixel margin, and never makes it
      // narrower than 300. Example: a label ending at x=400 gives a client width of 410.
      form.ClientSize = new System.Drawing.Size(Math.Max(300, label.Right + 10), form.ClientSize.Height);
      form.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      form.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      form.MinimizeBox = false;
      form.MaximizeBox = false;
      form.AcceptButton = buttonOk;
      form.CancelButton = buttonCancel;

      System.Windows.Forms.DialogResult dialogResult = form.ShowDialog();
      // The text is read before Dispose, so the box's contents are still available.
      value = textBox.Text;
      form.Dispose();
      return dialogResult;
    }
  }
}
