namespace AudioRendererChanger
{
    partial class ARCSetupForm
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ARCSetupForm));
            this.okButton = new MediaPortal.UserInterface.Controls.MPButton();
            this.cancelButton = new MediaPortal.UserInterface.Controls.MPButton();
            this.mpLabel3 = new MediaPortal.UserInterface.Controls.MPLabel();
            this.chkTV = new MediaPortal.UserInterface.Controls.MPCheckBox();
            this.chkDVD = new MediaPortal.UserInterface.Controls.MPCheckBox();
            this.chkVideos = new MediaPortal.UserInterface.Controls.MPCheckBox();
            this.chkRegTV = new MediaPortal.UserInterface.Controls.MPCheckBox();
            this.mpLabel5 = new MediaPortal.UserInterface.Controls.MPLabel();
            this.txtHotkey = new MediaPortal.UserInterface.Controls.MPTextBox();
            this.chkCtrl = new MediaPortal.UserInterface.Controls.MPCheckBox();
            this.chkShift = new MediaPortal.UserInterface.Controls.MPCheckBox();
            this.chkRegDVD = new MediaPortal.UserInterface.Controls.MPCheckBox();
            this.chkRegVideos = new MediaPortal.UserInterface.Controls.MPCheckBox();
            this.mpLabel4 = new MediaPortal.UserInterface.Controls.MPLabel();
            this.mpLabel6 = new MediaPortal.UserInterface.Controls.MPLabel();
            this.chkShowOSD = new MediaPortal.UserInterface.Controls.MPCheckBox();
            this.mpLabel7 = new MediaPortal.UserInterface.Controls.MPLabel();
            this.mpLabel8 = new MediaPortal.UserInterface.Controls.MPLabel();
            this.OSDTimeout = new MediaPortal.UserInterface.Controls.MPNumericUpDown();
            this.cbxAction = new System.Windows.Forms.ComboBox();
            this.mpLabel9 = new MediaPortal.UserInterface.Controls.MPLabel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbDSAction = new System.Windows.Forms.RadioButton();
            this.rbDSkey = new System.Windows.Forms.RadioButton();
            this.btDelete = new MediaPortal.UserInterface.Controls.MPButton();
            this.btDown = new MediaPortal.UserInterface.Controls.MPButton();
            this.btUp = new MediaPortal.UserInterface.Controls.MPButton();
            this.selectedRenderers = new MediaPortal.UserInterface.Controls.MPListView();
            this.Renderer = new System.Windows.Forms.ColumnHeader();
            this.Regkey = new System.Windows.Forms.ColumnHeader();
            this.Pref = new System.Windows.Forms.ColumnHeader();
            this.btAdd = new MediaPortal.UserInterface.Controls.MPButton();
            this.mpLabel2 = new MediaPortal.UserInterface.Controls.MPLabel();
            this.mpLabel1 = new MediaPortal.UserInterface.Controls.MPLabel();
            this.cbAvailibleRenderer = new MediaPortal.UserInterface.Controls.MPComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbBassAction = new System.Windows.Forms.RadioButton();
            this.rbBassKey = new System.Windows.Forms.RadioButton();
            this.mpLabel12 = new MediaPortal.UserInterface.Controls.MPLabel();
            this.cbxBassAction = new System.Windows.Forms.ComboBox();
            this.txtBassKey = new MediaPortal.UserInterface.Controls.MPTextBox();
            this.mpLabel13 = new MediaPortal.UserInterface.Controls.MPLabel();
            this.chkBassCtrl = new MediaPortal.UserInterface.Controls.MPCheckBox();
            this.chkBassShift = new MediaPortal.UserInterface.Controls.MPCheckBox();
            this.btBassDelete = new MediaPortal.UserInterface.Controls.MPButton();
            this.btBassDown = new MediaPortal.UserInterface.Controls.MPButton();
            this.btBassUp = new MediaPortal.UserInterface.Controls.MPButton();
            this.lstBassDevices = new MediaPortal.UserInterface.Controls.MPListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.btAddBassDevice = new MediaPortal.UserInterface.Controls.MPButton();
            this.mpLabel10 = new MediaPortal.UserInterface.Controls.MPLabel();
            this.mpLabel11 = new MediaPortal.UserInterface.Controls.MPLabel();
            this.cbxBassDevice = new MediaPortal.UserInterface.Controls.MPComboBox();
            this.chkRegBass = new MediaPortal.UserInterface.Controls.MPCheckBox();
            this.cbLogging = new MediaPortal.UserInterface.Controls.MPCheckBox();
            this.chkBluray = new MediaPortal.UserInterface.Controls.MPCheckBox();
            this.chkRegBluray = new MediaPortal.UserInterface.Controls.MPCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.OSDTimeout)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(226, 601);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "&OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(307, 601);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "&Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // mpLabel3
            // 
            this.mpLabel3.AutoSize = true;
            this.mpLabel3.Location = new System.Drawing.Point(18, 230);
            this.mpLabel3.Name = "mpLabel3";
            this.mpLabel3.Size = new System.Drawing.Size(108, 13);
            this.mpLabel3.TabIndex = 10;
            this.mpLabel3.Text = "set audio renderers in";
            // 
            // chkTV
            // 
            this.chkTV.AutoSize = true;
            this.chkTV.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkTV.Location = new System.Drawing.Point(248, 228);
            this.chkTV.Name = "chkTV";
            this.chkTV.Size = new System.Drawing.Size(38, 17);
            this.chkTV.TabIndex = 11;
            this.chkTV.Text = "TV";
            this.chkTV.UseVisualStyleBackColor = true;
            // 
            // chkDVD
            // 
            this.chkDVD.AutoSize = true;
            this.chkDVD.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkDVD.Location = new System.Drawing.Point(297, 228);
            this.chkDVD.Name = "chkDVD";
            this.chkDVD.Size = new System.Drawing.Size(47, 17);
            this.chkDVD.TabIndex = 12;
            this.chkDVD.Text = "DVD";
            this.chkDVD.UseVisualStyleBackColor = true;
            // 
            // chkVideos
            // 
            this.chkVideos.AutoSize = true;
            this.chkVideos.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkVideos.Location = new System.Drawing.Point(350, 228);
            this.chkVideos.Name = "chkVideos";
            this.chkVideos.Size = new System.Drawing.Size(56, 17);
            this.chkVideos.TabIndex = 13;
            this.chkVideos.Text = "Videos";
            this.chkVideos.UseVisualStyleBackColor = true;
            // 
            // chkRegTV
            // 
            this.chkRegTV.AutoSize = true;
            this.chkRegTV.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkRegTV.Location = new System.Drawing.Point(33, 544);
            this.chkRegTV.Name = "chkRegTV";
            this.chkRegTV.Size = new System.Drawing.Size(38, 17);
            this.chkRegTV.TabIndex = 15;
            this.chkRegTV.Text = "TV";
            this.chkRegTV.UseVisualStyleBackColor = true;
            // 
            // mpLabel5
            // 
            this.mpLabel5.AutoSize = true;
            this.mpLabel5.Location = new System.Drawing.Point(18, 178);
            this.mpLabel5.Name = "mpLabel5";
            this.mpLabel5.Size = new System.Drawing.Size(190, 13);
            this.mpLabel5.TabIndex = 20;
            this.mpLabel5.Text = "Hotkey to change renderer and regkey";
            // 
            // txtHotkey
            // 
            this.txtHotkey.BorderColor = System.Drawing.Color.Empty;
            this.txtHotkey.Location = new System.Drawing.Point(357, 175);
            this.txtHotkey.Name = "txtHotkey";
            this.txtHotkey.Size = new System.Drawing.Size(89, 20);
            this.txtHotkey.TabIndex = 21;
            // 
            // chkCtrl
            // 
            this.chkCtrl.AutoSize = true;
            this.chkCtrl.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkCtrl.Location = new System.Drawing.Point(248, 176);
            this.chkCtrl.Name = "chkCtrl";
            this.chkCtrl.Size = new System.Drawing.Size(39, 17);
            this.chkCtrl.TabIndex = 23;
            this.chkCtrl.Text = "Ctrl";
            this.chkCtrl.UseVisualStyleBackColor = true;
            // 
            // chkShift
            // 
            this.chkShift.AutoSize = true;
            this.chkShift.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkShift.Location = new System.Drawing.Point(297, 176);
            this.chkShift.Name = "chkShift";
            this.chkShift.Size = new System.Drawing.Size(45, 17);
            this.chkShift.TabIndex = 25;
            this.chkShift.Text = "Shift";
            this.chkShift.UseVisualStyleBackColor = true;
            // 
            // chkRegDVD
            // 
            this.chkRegDVD.AutoSize = true;
            this.chkRegDVD.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkRegDVD.Location = new System.Drawing.Point(167, 544);
            this.chkRegDVD.Name = "chkRegDVD";
            this.chkRegDVD.Size = new System.Drawing.Size(47, 17);
            this.chkRegDVD.TabIndex = 16;
            this.chkRegDVD.Text = "DVD";
            this.chkRegDVD.UseVisualStyleBackColor = true;
            // 
            // chkRegVideos
            // 
            this.chkRegVideos.AutoSize = true;
            this.chkRegVideos.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkRegVideos.Location = new System.Drawing.Point(445, 544);
            this.chkRegVideos.Name = "chkRegVideos";
            this.chkRegVideos.Size = new System.Drawing.Size(56, 17);
            this.chkRegVideos.TabIndex = 17;
            this.chkRegVideos.Text = "Videos";
            this.chkRegVideos.UseVisualStyleBackColor = true;
            // 
            // mpLabel4
            // 
            this.mpLabel4.AutoSize = true;
            this.mpLabel4.Location = new System.Drawing.Point(30, 522);
            this.mpLabel4.Name = "mpLabel4";
            this.mpLabel4.Size = new System.Drawing.Size(224, 13);
            this.mpLabel4.TabIndex = 14;
            this.mpLabel4.Text = "set renderer in MediaPortal-sections as default";
            // 
            // mpLabel6
            // 
            this.mpLabel6.AutoSize = true;
            this.mpLabel6.Location = new System.Drawing.Point(30, 578);
            this.mpLabel6.Name = "mpLabel6";
            this.mpLabel6.Size = new System.Drawing.Size(71, 13);
            this.mpLabel6.TabIndex = 29;
            this.mpLabel6.Text = "OSD Settings";
            // 
            // chkShowOSD
            // 
            this.chkShowOSD.AutoSize = true;
            this.chkShowOSD.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkShowOSD.Location = new System.Drawing.Point(258, 574);
            this.chkShowOSD.Name = "chkShowOSD";
            this.chkShowOSD.Size = new System.Drawing.Size(132, 17);
            this.chkShowOSD.TabIndex = 30;
            this.chkShowOSD.Text = "Show OSD on Change";
            this.chkShowOSD.UseVisualStyleBackColor = true;
            // 
            // mpLabel7
            // 
            this.mpLabel7.AutoSize = true;
            this.mpLabel7.Location = new System.Drawing.Point(479, 576);
            this.mpLabel7.Name = "mpLabel7";
            this.mpLabel7.Size = new System.Drawing.Size(71, 13);
            this.mpLabel7.TabIndex = 32;
            this.mpLabel7.Text = "OSD Timeout";
            // 
            // mpLabel8
            // 
            this.mpLabel8.AutoSize = true;
            this.mpLabel8.Location = new System.Drawing.Point(649, 576);
            this.mpLabel8.Name = "mpLabel8";
            this.mpLabel8.Size = new System.Drawing.Size(20, 13);
            this.mpLabel8.TabIndex = 33;
            this.mpLabel8.Text = "ms";
            // 
            // OSDTimeout
            // 
            this.OSDTimeout.Location = new System.Drawing.Point(554, 574);
            this.OSDTimeout.Maximum = new decimal(new int[] {
            30000,
            0,
            0,
            0});
            this.OSDTimeout.Name = "OSDTimeout";
            this.OSDTimeout.Size = new System.Drawing.Size(89, 20);
            this.OSDTimeout.TabIndex = 34;
            // 
            // cbxAction
            // 
            this.cbxAction.FormattingEnabled = true;
            this.cbxAction.Location = new System.Drawing.Point(248, 201);
            this.cbxAction.Name = "cbxAction";
            this.cbxAction.Size = new System.Drawing.Size(198, 21);
            this.cbxAction.TabIndex = 35;
            // 
            // mpLabel9
            // 
            this.mpLabel9.AutoSize = true;
            this.mpLabel9.Location = new System.Drawing.Point(18, 204);
            this.mpLabel9.Name = "mpLabel9";
            this.mpLabel9.Size = new System.Drawing.Size(96, 13);
            this.mpLabel9.TabIndex = 36;
            this.mpLabel9.Text = "MediaPortal Action";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkBluray);
            this.groupBox1.Controls.Add(this.rbDSAction);
            this.groupBox1.Controls.Add(this.rbDSkey);
            this.groupBox1.Controls.Add(this.btDelete);
            this.groupBox1.Controls.Add(this.btDown);
            this.groupBox1.Controls.Add(this.btUp);
            this.groupBox1.Controls.Add(this.selectedRenderers);
            this.groupBox1.Controls.Add(this.mpLabel9);
            this.groupBox1.Controls.Add(this.btAdd);
            this.groupBox1.Controls.Add(this.cbxAction);
            this.groupBox1.Controls.Add(this.mpLabel2);
            this.groupBox1.Controls.Add(this.mpLabel1);
            this.groupBox1.Controls.Add(this.cbAvailibleRenderer);
            this.groupBox1.Controls.Add(this.txtHotkey);
            this.groupBox1.Controls.Add(this.mpLabel5);
            this.groupBox1.Controls.Add(this.chkVideos);
            this.groupBox1.Controls.Add(this.chkCtrl);
            this.groupBox1.Controls.Add(this.chkDVD);
            this.groupBox1.Controls.Add(this.chkShift);
            this.groupBox1.Controls.Add(this.chkTV);
            this.groupBox1.Controls.Add(this.mpLabel3);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(651, 250);
            this.groupBox1.TabIndex = 37;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "DirectShow";
            // 
            // rbDSAction
            // 
            this.rbDSAction.AutoSize = true;
            this.rbDSAction.Location = new System.Drawing.Point(465, 202);
            this.rbDSAction.Name = "rbDSAction";
            this.rbDSAction.Size = new System.Drawing.Size(118, 17);
            this.rbDSAction.TabIndex = 38;
            this.rbDSAction.Text = "Change over action";
            this.rbDSAction.UseVisualStyleBackColor = true;
            // 
            // rbDSkey
            // 
            this.rbDSkey.AutoSize = true;
            this.rbDSkey.Checked = true;
            this.rbDSkey.Location = new System.Drawing.Point(465, 176);
            this.rbDSkey.Name = "rbDSkey";
            this.rbDSkey.Size = new System.Drawing.Size(106, 17);
            this.rbDSkey.TabIndex = 37;
            this.rbDSkey.TabStop = true;
            this.rbDSkey.Text = "Change over key";
            this.rbDSkey.UseVisualStyleBackColor = true;
            // 
            // btDelete
            // 
            this.btDelete.Location = new System.Drawing.Point(556, 110);
            this.btDelete.Name = "btDelete";
            this.btDelete.Size = new System.Drawing.Size(75, 23);
            this.btDelete.TabIndex = 36;
            this.btDelete.Text = "Delete";
            this.btDelete.UseVisualStyleBackColor = true;
            // 
            // btDown
            // 
            this.btDown.Image = ((System.Drawing.Image)(resources.GetObject("btDown.Image")));
            this.btDown.Location = new System.Drawing.Point(556, 146);
            this.btDown.Name = "btDown";
            this.btDown.Size = new System.Drawing.Size(75, 23);
            this.btDown.TabIndex = 35;
            this.btDown.UseVisualStyleBackColor = true;
            // 
            // btUp
            // 
            this.btUp.Image = ((System.Drawing.Image)(resources.GetObject("btUp.Image")));
            this.btUp.Location = new System.Drawing.Point(556, 72);
            this.btUp.Name = "btUp";
            this.btUp.Size = new System.Drawing.Size(75, 23);
            this.btUp.TabIndex = 34;
            this.btUp.UseVisualStyleBackColor = true;
            // 
            // selectedRenderers
            // 
            this.selectedRenderers.AllowDrop = true;
            this.selectedRenderers.AllowRowReorder = true;
            this.selectedRenderers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Renderer,
            this.Regkey,
            this.Pref});
            this.selectedRenderers.FullRowSelect = true;
            this.selectedRenderers.GridLines = true;
            this.selectedRenderers.Location = new System.Drawing.Point(20, 72);
            this.selectedRenderers.MultiSelect = false;
            this.selectedRenderers.Name = "selectedRenderers";
            this.selectedRenderers.Size = new System.Drawing.Size(530, 97);
            this.selectedRenderers.TabIndex = 33;
            this.selectedRenderers.UseCompatibleStateImageBehavior = false;
            this.selectedRenderers.View = System.Windows.Forms.View.Details;
            // 
            // Renderer
            // 
            this.Renderer.Text = "Audio Renderer";
            this.Renderer.Width = 271;
            // 
            // Regkey
            // 
            this.Regkey.Text = "Regkey";
            this.Regkey.Width = 192;
            // 
            // Pref
            // 
            this.Pref.Text = "prefer AC3";
            this.Pref.Width = 63;
            // 
            // btAdd
            // 
            this.btAdd.Location = new System.Drawing.Point(445, 32);
            this.btAdd.Name = "btAdd";
            this.btAdd.Size = new System.Drawing.Size(75, 23);
            this.btAdd.TabIndex = 32;
            this.btAdd.Text = "Add to list";
            this.btAdd.UseVisualStyleBackColor = true;
            // 
            // mpLabel2
            // 
            this.mpLabel2.AutoSize = true;
            this.mpLabel2.Location = new System.Drawing.Point(18, 56);
            this.mpLabel2.Name = "mpLabel2";
            this.mpLabel2.Size = new System.Drawing.Size(123, 13);
            this.mpLabel2.TabIndex = 31;
            this.mpLabel2.Text = "selected audio renderers";
            // 
            // mpLabel1
            // 
            this.mpLabel1.AutoSize = true;
            this.mpLabel1.Location = new System.Drawing.Point(18, 16);
            this.mpLabel1.Name = "mpLabel1";
            this.mpLabel1.Size = new System.Drawing.Size(125, 13);
            this.mpLabel1.TabIndex = 30;
            this.mpLabel1.Text = "available audio renderers";
            // 
            // cbAvailibleRenderer
            // 
            this.cbAvailibleRenderer.BorderColor = System.Drawing.Color.Empty;
            this.cbAvailibleRenderer.FormattingEnabled = true;
            this.cbAvailibleRenderer.Location = new System.Drawing.Point(20, 32);
            this.cbAvailibleRenderer.Name = "cbAvailibleRenderer";
            this.cbAvailibleRenderer.Size = new System.Drawing.Size(250, 21);
            this.cbAvailibleRenderer.TabIndex = 29;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbBassAction);
            this.groupBox2.Controls.Add(this.rbBassKey);
            this.groupBox2.Controls.Add(this.mpLabel12);
            this.groupBox2.Controls.Add(this.cbxBassAction);
            this.groupBox2.Controls.Add(this.txtBassKey);
            this.groupBox2.Controls.Add(this.mpLabel13);
            this.groupBox2.Controls.Add(this.chkBassCtrl);
            this.groupBox2.Controls.Add(this.chkBassShift);
            this.groupBox2.Controls.Add(this.btBassDelete);
            this.groupBox2.Controls.Add(this.btBassDown);
            this.groupBox2.Controls.Add(this.btBassUp);
            this.groupBox2.Controls.Add(this.lstBassDevices);
            this.groupBox2.Controls.Add(this.btAddBassDevice);
            this.groupBox2.Controls.Add(this.mpLabel10);
            this.groupBox2.Controls.Add(this.mpLabel11);
            this.groupBox2.Controls.Add(this.cbxBassDevice);
            this.groupBox2.Location = new System.Drawing.Point(12, 268);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(651, 243);
            this.groupBox2.TabIndex = 38;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Bass-Player";
            // 
            // rbBassAction
            // 
            this.rbBassAction.AutoSize = true;
            this.rbBassAction.Location = new System.Drawing.Point(465, 205);
            this.rbBassAction.Name = "rbBassAction";
            this.rbBassAction.Size = new System.Drawing.Size(118, 17);
            this.rbBassAction.TabIndex = 40;
            this.rbBassAction.Text = "Change over action";
            this.rbBassAction.UseVisualStyleBackColor = true;
            // 
            // rbBassKey
            // 
            this.rbBassKey.AutoSize = true;
            this.rbBassKey.Checked = true;
            this.rbBassKey.Location = new System.Drawing.Point(465, 179);
            this.rbBassKey.Name = "rbBassKey";
            this.rbBassKey.Size = new System.Drawing.Size(106, 17);
            this.rbBassKey.TabIndex = 39;
            this.rbBassKey.TabStop = true;
            this.rbBassKey.Text = "Change over key";
            this.rbBassKey.UseVisualStyleBackColor = true;
            // 
            // mpLabel12
            // 
            this.mpLabel12.AutoSize = true;
            this.mpLabel12.Location = new System.Drawing.Point(18, 207);
            this.mpLabel12.Name = "mpLabel12";
            this.mpLabel12.Size = new System.Drawing.Size(96, 13);
            this.mpLabel12.TabIndex = 42;
            this.mpLabel12.Text = "MediaPortal Action";
            // 
            // cbxBassAction
            // 
            this.cbxBassAction.FormattingEnabled = true;
            this.cbxBassAction.Location = new System.Drawing.Point(248, 204);
            this.cbxBassAction.Name = "cbxBassAction";
            this.cbxBassAction.Size = new System.Drawing.Size(198, 21);
            this.cbxBassAction.TabIndex = 41;
            // 
            // txtBassKey
            // 
            this.txtBassKey.BorderColor = System.Drawing.Color.Empty;
            this.txtBassKey.Location = new System.Drawing.Point(357, 178);
            this.txtBassKey.Name = "txtBassKey";
            this.txtBassKey.Size = new System.Drawing.Size(89, 20);
            this.txtBassKey.TabIndex = 38;
            // 
            // mpLabel13
            // 
            this.mpLabel13.AutoSize = true;
            this.mpLabel13.Location = new System.Drawing.Point(18, 181);
            this.mpLabel13.Name = "mpLabel13";
            this.mpLabel13.Size = new System.Drawing.Size(190, 13);
            this.mpLabel13.TabIndex = 37;
            this.mpLabel13.Text = "Hotkey to change renderer and regkey";
            // 
            // chkBassCtrl
            // 
            this.chkBassCtrl.AutoSize = true;
            this.chkBassCtrl.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkBassCtrl.Location = new System.Drawing.Point(248, 179);
            this.chkBassCtrl.Name = "chkBassCtrl";
            this.chkBassCtrl.Size = new System.Drawing.Size(39, 17);
            this.chkBassCtrl.TabIndex = 39;
            this.chkBassCtrl.Text = "Ctrl";
            this.chkBassCtrl.UseVisualStyleBackColor = true;
            // 
            // chkBassShift
            // 
            this.chkBassShift.AutoSize = true;
            this.chkBassShift.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkBassShift.Location = new System.Drawing.Point(297, 179);
            this.chkBassShift.Name = "chkBassShift";
            this.chkBassShift.Size = new System.Drawing.Size(45, 17);
            this.chkBassShift.TabIndex = 40;
            this.chkBassShift.Text = "Shift";
            this.chkBassShift.UseVisualStyleBackColor = true;
            // 
            // btBassDelete
            // 
            this.btBassDelete.Location = new System.Drawing.Point(556, 110);
            this.btBassDelete.Name = "btBassDelete";
            this.btBassDelete.Size = new System.Drawing.Size(75, 23);
            this.btBassDelete.TabIndex = 36;
            this.btBassDelete.Text = "Delete";
            this.btBassDelete.UseVisualStyleBackColor = true;
            // 
            // btBassDown
            // 
            this.btBassDown.Image = ((System.Drawing.Image)(resources.GetObject("btBassDown.Image")));
            this.btBassDown.Location = new System.Drawing.Point(556, 146);
            this.btBassDown.Name = "btBassDown";
            this.btBassDown.Size = new System.Drawing.Size(75, 23);
            this.btBassDown.TabIndex = 35;
            this.btBassDown.UseVisualStyleBackColor = true;
            // 
            // btBassUp
            // 
            this.btBassUp.Image = ((System.Drawing.Image)(resources.GetObject("btBassUp.Image")));
            this.btBassUp.Location = new System.Drawing.Point(556, 72);
            this.btBassUp.Name = "btBassUp";
            this.btBassUp.Size = new System.Drawing.Size(75, 23);
            this.btBassUp.TabIndex = 34;
            this.btBassUp.UseVisualStyleBackColor = true;
            // 
            // lstBassDevices
            // 
            this.lstBassDevices.AllowDrop = true;
            this.lstBassDevices.AllowRowReorder = true;
            this.lstBassDevices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lstBassDevices.FullRowSelect = true;
            this.lstBassDevices.GridLines = true;
            this.lstBassDevices.Location = new System.Drawing.Point(20, 72);
            this.lstBassDevices.MultiSelect = false;
            this.lstBassDevices.Name = "lstBassDevices";
            this.lstBassDevices.Size = new System.Drawing.Size(530, 97);
            this.lstBassDevices.TabIndex = 33;
            this.lstBassDevices.UseCompatibleStateImageBehavior = false;
            this.lstBassDevices.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Audio Renderer";
            this.columnHeader1.Width = 271;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Regkey";
            this.columnHeader2.Width = 192;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Upmix";
            // 
            // btAddBassDevice
            // 
            this.btAddBassDevice.Location = new System.Drawing.Point(445, 32);
            this.btAddBassDevice.Name = "btAddBassDevice";
            this.btAddBassDevice.Size = new System.Drawing.Size(75, 23);
            this.btAddBassDevice.TabIndex = 32;
            this.btAddBassDevice.Text = "Add to list";
            this.btAddBassDevice.UseVisualStyleBackColor = true;
            // 
            // mpLabel10
            // 
            this.mpLabel10.AutoSize = true;
            this.mpLabel10.Location = new System.Drawing.Point(18, 56);
            this.mpLabel10.Name = "mpLabel10";
            this.mpLabel10.Size = new System.Drawing.Size(123, 13);
            this.mpLabel10.TabIndex = 31;
            this.mpLabel10.Text = "selected audio renderers";
            // 
            // mpLabel11
            // 
            this.mpLabel11.AutoSize = true;
            this.mpLabel11.Location = new System.Drawing.Point(18, 16);
            this.mpLabel11.Name = "mpLabel11";
            this.mpLabel11.Size = new System.Drawing.Size(125, 13);
            this.mpLabel11.TabIndex = 30;
            this.mpLabel11.Text = "available audio renderers";
            // 
            // cbxBassDevice
            // 
            this.cbxBassDevice.BorderColor = System.Drawing.Color.Empty;
            this.cbxBassDevice.FormattingEnabled = true;
            this.cbxBassDevice.Location = new System.Drawing.Point(20, 32);
            this.cbxBassDevice.Name = "cbxBassDevice";
            this.cbxBassDevice.Size = new System.Drawing.Size(250, 21);
            this.cbxBassDevice.TabIndex = 29;
            // 
            // chkRegBass
            // 
            this.chkRegBass.AutoSize = true;
            this.chkRegBass.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkRegBass.Location = new System.Drawing.Point(560, 544);
            this.chkRegBass.Name = "chkRegBass";
            this.chkRegBass.Size = new System.Drawing.Size(83, 17);
            this.chkRegBass.TabIndex = 40;
            this.chkRegBass.Text = "Bass-Engine";
            this.chkRegBass.UseVisualStyleBackColor = true;
            // 
            // cbLogging
            // 
            this.cbLogging.AutoSize = true;
            this.cbLogging.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cbLogging.Location = new System.Drawing.Point(32, 607);
            this.cbLogging.Name = "cbLogging";
            this.cbLogging.Size = new System.Drawing.Size(113, 17);
            this.cbLogging.TabIndex = 41;
            this.cbLogging.Text = "Excessive Logging";
            this.cbLogging.UseVisualStyleBackColor = true;
            // 
            // chkBluray
            // 
            this.chkBluray.AutoSize = true;
            this.chkBluray.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkBluray.Location = new System.Drawing.Point(412, 228);
            this.chkBluray.Name = "chkBluray";
            this.chkBluray.Size = new System.Drawing.Size(53, 17);
            this.chkBluray.TabIndex = 39;
            this.chkBluray.Text = "Bluray";
            this.chkBluray.UseVisualStyleBackColor = true;
            // 
            // chkRegBluray
            // 
            this.chkRegBluray.AutoSize = true;
            this.chkRegBluray.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.chkRegBluray.Location = new System.Drawing.Point(309, 544);
            this.chkRegBluray.Name = "chkRegBluray";
            this.chkRegBluray.Size = new System.Drawing.Size(53, 17);
            this.chkRegBluray.TabIndex = 42;
            this.chkRegBluray.Text = "Bluray";
            this.chkRegBluray.UseVisualStyleBackColor = true;
            // 
            // ARCSetupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(675, 636);
            this.Controls.Add(this.chkRegBluray);
            this.Controls.Add(this.cbLogging);
            this.Controls.Add(this.chkRegBass);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.OSDTimeout);
            this.Controls.Add(this.mpLabel8);
            this.Controls.Add(this.mpLabel7);
            this.Controls.Add(this.chkShowOSD);
            this.Controls.Add(this.mpLabel6);
            this.Controls.Add(this.chkRegVideos);
            this.Controls.Add(this.chkRegDVD);
            this.Controls.Add(this.chkRegTV);
            this.Controls.Add(this.mpLabel4);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ARCSetupForm";
            this.Load += new System.EventHandler(this.ARCSetupForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.OSDTimeout)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private MediaPortal.UserInterface.Controls.MPButton okButton;
        private MediaPortal.UserInterface.Controls.MPButton cancelButton;
        private MediaPortal.UserInterface.Controls.MPLabel mpLabel3;
        private MediaPortal.UserInterface.Controls.MPCheckBox chkTV;
        private MediaPortal.UserInterface.Controls.MPCheckBox chkDVD;
        private MediaPortal.UserInterface.Controls.MPCheckBox chkVideos;
        private MediaPortal.UserInterface.Controls.MPCheckBox chkRegTV;
        private MediaPortal.UserInterface.Controls.MPLabel mpLabel5;
        private MediaPortal.UserInterface.Controls.MPTextBox txtHotkey;
        private MediaPortal.UserInterface.Controls.MPCheckBox chkCtrl;
        private MediaPortal.UserInterface.Controls.MPCheckBox chkShift;
        private MediaPortal.UserInterface.Controls.MPCheckBox chkRegDVD;
        private MediaPortal.UserInterface.Controls.MPCheckBox chkRegVideos;
        private MediaPortal.UserInterface.Controls.MPLabel mpLabel4;
        private MediaPortal.UserInterface.Controls.MPLabel mpLabel6;
        private MediaPortal.UserInterface.Controls.MPCheckBox chkShowOSD;
        private MediaPortal.UserInterface.Controls.MPLabel mpLabel7;
        private MediaPortal.UserInterface.Controls.MPLabel mpLabel8;
        private MediaPortal.UserInterface.Controls.MPNumericUpDown OSDTimeout;
        private System.Windows.Forms.ComboBox cbxAction;
        private MediaPortal.UserInterface.Controls.MPLabel mpLabel9;
        private System.Windows.Forms.GroupBox groupBox1;
        private MediaPortal.UserInterface.Controls.MPButton btDelete;
        private MediaPortal.UserInterface.Controls.MPButton btDown;
        private MediaPortal.UserInterface.Controls.MPButton btUp;
        private MediaPortal.UserInterface.Controls.MPListView selectedRenderers;
        private System.Windows.Forms.ColumnHeader Renderer;
        private System.Windows.Forms.ColumnHeader Regkey;
        private System.Windows.Forms.ColumnHeader Pref;
        private MediaPortal.UserInterface.Controls.MPButton btAdd;
        private MediaPortal.UserInterface.Controls.MPLabel mpLabel2;
        private MediaPortal.UserInterface.Controls.MPLabel mpLabel1;
        private MediaPortal.UserInterface.Controls.MPComboBox cbAvailibleRenderer;
        private System.Windows.Forms.GroupBox groupBox2;
        private MediaPortal.UserInterface.Controls.MPButton btBassDelete;
        private MediaPortal.UserInterface.Controls.MPButton btBassDown;
        private MediaPortal.UserInterface.Controls.MPButton btBassUp;
        private MediaPortal.UserInterface.Controls.MPListView lstBassDevices;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private MediaPortal.UserInterface.Controls.MPButton btAddBassDevice;
        private MediaPortal.UserInterface.Controls.MPLabel mpLabel10;
        private MediaPortal.UserInterface.Controls.MPLabel mpLabel11;
        private MediaPortal.UserInterface.Controls.MPComboBox cbxBassDevice;
        private MediaPortal.UserInterface.Controls.MPCheckBox chkRegBass;
        private MediaPortal.UserInterface.Controls.MPLabel mpLabel12;
        private System.Windows.Forms.ComboBox cbxBassAction;
        private MediaPortal.UserInterface.Controls.MPTextBox txtBassKey;
        private MediaPortal.UserInterface.Controls.MPLabel mpLabel13;
        private MediaPortal.UserInterface.Controls.MPCheckBox chkBassCtrl;
        private MediaPortal.UserInterface.Controls.MPCheckBox chkBassShift;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private MediaPortal.UserInterface.Controls.MPCheckBox cbLogging;
        private System.Windows.Forms.RadioButton rbDSAction;
        private System.Windows.Forms.RadioButton rbDSkey;
        private System.Windows.Forms.RadioButton rbBassAction;
        private System.Windows.Forms.RadioButton rbBassKey;
        private MediaPortal.UserInterface.Controls.MPCheckBox chkBluray;
        private MediaPortal.UserInterface.Controls.MPCheckBox chkRegBluray;
    }
}
