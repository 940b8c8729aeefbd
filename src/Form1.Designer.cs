namespace FindIP
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.panel1 = new System.Windows.Forms.Panel();
			this.cbConnections = new System.Windows.Forms.ComboBox();
			this.lbNetworkInterface = new System.Windows.Forms.Label();
			this.LocaleBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.btSetIP = new System.Windows.Forms.Button();
			this.btScan = new System.Windows.Forms.Button();
			this.cbFilterRegEx = new System.Windows.Forms.CheckBox();
			this.lbFilter = new System.Windows.Forms.Label();
			this.tbFilter = new System.Windows.Forms.TextBox();
			this.dgRecords = new System.Windows.Forms.DataGridView();
			this.clNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clDevType = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clSN = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clMAC = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clIP = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clNBName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clDHCP = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.clDefaultName = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.clSubnetMask = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clGateway = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.clID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.deviceMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.miSetIP = new System.Windows.Forms.ToolStripMenuItem();
			this.Separator1 = new System.Windows.Forms.ToolStripSeparator();
			this.miOpenIP = new System.Windows.Forms.ToolStripMenuItem();
			this.miOpenName = new System.Windows.Forms.ToolStripMenuItem();
			this.miOpenPing = new System.Windows.Forms.ToolStripMenuItem();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.LocaleBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dgRecords)).BeginInit();
			this.deviceMenu.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.cbConnections);
			this.panel1.Controls.Add(this.lbNetworkInterface);
			this.panel1.Controls.Add(this.btSetIP);
			this.panel1.Controls.Add(this.btScan);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(684, 31);
			this.panel1.TabIndex = 0;
			// 
			// cbConnections
			// 
			this.cbConnections.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbConnections.FormattingEnabled = true;
			this.cbConnections.Location = new System.Drawing.Point(291, 6);
			this.cbConnections.Name = "cbConnections";
			this.cbConnections.Size = new System.Drawing.Size(381, 21);
			this.cbConnections.TabIndex = 4;
			// 
			// lbNetworkInterface
			// 
			this.lbNetworkInterface.AutoSize = true;
			this.lbNetworkInterface.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.LocaleBindingSource, "LbNetworkInterface", true));
			this.lbNetworkInterface.Location = new System.Drawing.Point(178, 9);
			this.lbNetworkInterface.Name = "lbNetworkInterface";
			this.lbNetworkInterface.Size = new System.Drawing.Size(91, 13);
			this.lbNetworkInterface.TabIndex = 3;
			this.lbNetworkInterface.Text = "Network interface";
			// 
			// LocaleBindingSource
			// 
			this.LocaleBindingSource.DataSource = typeof(FindIP.LocaleMainForm);
			// 
			// btSetIP
			// 
			this.btSetIP.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.LocaleBindingSource, "CmdSetIP", true));
			this.btSetIP.Dock = System.Windows.Forms.DockStyle.Left;
			this.btSetIP.Enabled = false;
			this.btSetIP.Location = new System.Drawing.Point(86, 0);
			this.btSetIP.Name = "btSetIP";
			this.btSetIP.Size = new System.Drawing.Size(86, 31);
			this.btSetIP.TabIndex = 2;
			this.btSetIP.Text = "Set IP";
			this.btSetIP.UseVisualStyleBackColor = true;
			this.btSetIP.Click += new System.EventHandler(this.BtSetIP_Click);
			// 
			// btScan
			// 
			this.btScan.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.LocaleBindingSource, "BtScan", true));
			this.btScan.Dock = System.Windows.Forms.DockStyle.Left;
			this.btScan.Location = new System.Drawing.Point(0, 0);
			this.btScan.Name = "btScan";
			this.btScan.Size = new System.Drawing.Size(86, 31);
			this.btScan.TabIndex = 0;
			this.btScan.Text = "Scan";
			this.btScan.UseVisualStyleBackColor = true;
			this.btScan.Click += new System.EventHandler(this.BtScan_Click);
			// 
			// cbFilterRegEx
			// 
			this.cbFilterRegEx.AutoSize = true;
			this.cbFilterRegEx.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.LocaleBindingSource, "CbRegExp", true));
			this.cbFilterRegEx.Location = new System.Drawing.Point(424, 7);
			this.cbFilterRegEx.Name = "cbFilterRegEx";
			this.cbFilterRegEx.Size = new System.Drawing.Size(121, 17);
			this.cbFilterRegEx.TabIndex = 5;
			this.cbFilterRegEx.Text = "Regular expressions";
			this.cbFilterRegEx.UseVisualStyleBackColor = true;
			// 
			// lbFilter
			// 
			this.lbFilter.AutoSize = true;
			this.lbFilter.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.LocaleBindingSource, "LbFilter", true));
			this.lbFilter.Location = new System.Drawing.Point(8, 8);
			this.lbFilter.Name = "lbFilter";
			this.lbFilter.Size = new System.Drawing.Size(29, 13);
			this.lbFilter.TabIndex = 4;
			this.lbFilter.Text = "Filter";
			// 
			// tbFilter
			// 
			this.tbFilter.Location = new System.Drawing.Point(61, 5);
			this.tbFilter.Name = "tbFilter";
			this.tbFilter.Size = new System.Drawing.Size(357, 20);
			this.tbFilter.TabIndex = 3;
			this.tbFilter.TextChanged += new System.EventHandler(this.TbFilter_TextChanged);
			// 
			// dgRecords
			// 
			this.dgRecords.AllowUserToAddRows = false;
			this.dgRecords.AllowUserToDeleteRows = false;
			this.dgRecords.AllowUserToResizeRows = false;
			this.dgRecords.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dgRecords.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgRecords.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clNum,
            this.clDevType,
            this.clSN,
            this.clMAC,
            this.clIP,
            this.clNBName,
            this.clDHCP,
            this.clDefaultName,
            this.clSubnetMask,
            this.clGateway,
            this.clID});
			this.dgRecords.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgRecords.Location = new System.Drawing.Point(0, 31);
			this.dgRecords.MultiSelect = false;
			this.dgRecords.Name = "dgRecords";
			this.dgRecords.RowHeadersVisible = false;
			this.dgRecords.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgRecords.Size = new System.Drawing.Size(684, 300);
			this.dgRecords.TabIndex = 1;
			this.dgRecords.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DgRecords_CellMouseClick);
			this.dgRecords.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.DgRecords_SortCompare);
			this.dgRecords.Sorted += new System.EventHandler(this.DgRecords_Sorted);
			this.dgRecords.DoubleClick += new System.EventHandler(this.DgRecords_DoubleClick);
			// 
			// clNum
			// 
			this.clNum.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.clNum.HeaderText = "№";
			this.clNum.Name = "clNum";
			this.clNum.ReadOnly = true;
			this.clNum.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.clNum.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.clNum.Width = 35;
			// 
			// clDevType
			// 
			this.clDevType.FillWeight = 150F;
			this.clDevType.HeaderText = "Device type";
			this.clDevType.Name = "clDevType";
			this.clDevType.ReadOnly = true;
			// 
			// clSN
			// 
			this.clSN.FillWeight = 70F;
			this.clSN.HeaderText = "S/N";
			this.clSN.Name = "clSN";
			this.clSN.ReadOnly = true;
			// 
			// clMAC
			// 
			this.clMAC.FillWeight = 110F;
			this.clMAC.HeaderText = "MAC address";
			this.clMAC.Name = "clMAC";
			this.clMAC.ReadOnly = true;
			// 
			// clIP
			// 
			this.clIP.FillWeight = 90F;
			this.clIP.HeaderText = "IP address";
			this.clIP.Name = "clIP";
			this.clIP.ReadOnly = true;
			// 
			// clNBName
			// 
			this.clNBName.FillWeight = 130F;
			this.clNBName.HeaderText = "Name";
			this.clNBName.Name = "clNBName";
			this.clNBName.ReadOnly = true;
			// 
			// clDHCP
			// 
			this.clDHCP.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.clDHCP.HeaderText = "DHCP";
			this.clDHCP.Name = "clDHCP";
			this.clDHCP.ReadOnly = true;
			this.clDHCP.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.clDHCP.Width = 40;
			// 
			// clDefaultName
			// 
			this.clDefaultName.HeaderText = "NBDefault";
			this.clDefaultName.Name = "clDefaultName";
			this.clDefaultName.ReadOnly = true;
			this.clDefaultName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.clDefaultName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.clDefaultName.Visible = false;
			// 
			// clSubnetMask
			// 
			this.clSubnetMask.HeaderText = "SubnetMask";
			this.clSubnetMask.Name = "clSubnetMask";
			this.clSubnetMask.ReadOnly = true;
			this.clSubnetMask.Visible = false;
			// 
			// clGateway
			// 
			this.clGateway.HeaderText = "Gateway";
			this.clGateway.Name = "clGateway";
			this.clGateway.ReadOnly = true;
			this.clGateway.Visible = false;
			// 
			// clID
			// 
			this.clID.HeaderText = "ID";
			this.clID.Name = "clID";
			this.clID.Visible = false;
			// 
			// deviceMenu
			// 
			this.deviceMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miSetIP,
            this.Separator1,
            this.miOpenIP,
            this.miOpenName,
            this.miOpenPing});
			this.deviceMenu.Name = "menuOpenBrowser";
			this.deviceMenu.Size = new System.Drawing.Size(236, 98);
			// 
			// miSetIP
			// 
			this.miSetIP.Name = "miSetIP";
			this.miSetIP.Size = new System.Drawing.Size(235, 22);
			this.miSetIP.Text = "Set IP";
			this.miSetIP.Click += new System.EventHandler(this.MiSetIP_Click);
			// 
			// Separator1
			// 
			this.Separator1.Name = "Separator1";
			this.Separator1.Size = new System.Drawing.Size(232, 6);
			// 
			// miOpenIP
			// 
			this.miOpenIP.Name = "miOpenIP";
			this.miOpenIP.Size = new System.Drawing.Size(235, 22);
			this.miOpenIP.Text = "Open in browser (192.168.0.10)";
			this.miOpenIP.Click += new System.EventHandler(this.MiOpenIP_Click);
			// 
			// miOpenName
			// 
			this.miOpenName.Name = "miOpenName";
			this.miOpenName.Size = new System.Drawing.Size(235, 22);
			this.miOpenName.Text = "Open in browser (ENIP2M)";
			this.miOpenName.Click += new System.EventHandler(this.MiOpenName_Click);
			// 
			// miOpenPing
			// 
			this.miOpenPing.Name = "miOpenPing";
			this.miOpenPing.Size = new System.Drawing.Size(235, 22);
			this.miOpenPing.Text = "Ping (192.168.0.10)";
			this.miOpenPing.Click += new System.EventHandler(this.MiOpenPing_Click);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.cbFilterRegEx);
			this.panel2.Controls.Add(this.lbFilter);
			this.panel2.Controls.Add(this.tbFilter);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 331);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(684, 31);
			this.panel2.TabIndex = 2;
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(684, 362);
			this.Controls.Add(this.dgRecords);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(400, 200);
			this.Name = "Form1";
			this.Text = "XXX Find IP v.1.0";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.LocaleBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dgRecords)).EndInit();
			this.deviceMenu.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btScan;
        private System.Windows.Forms.DataGridView dgRecords;
        private System.Windows.Forms.Button btSetIP;
        private System.Windows.Forms.ContextMenuStrip deviceMenu;
        private System.Windows.Forms.ToolStripMenuItem miSetIP;
        private System.Windows.Forms.ToolStripSeparator Separator1;
        private System.Windows.Forms.ToolStripMenuItem miOpenIP;
        private System.Windows.Forms.ToolStripMenuItem miOpenName;
        private System.Windows.Forms.TextBox tbFilter;
        private System.Windows.Forms.Label lbFilter;
        private System.Windows.Forms.CheckBox cbFilterRegEx;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lbNetworkInterface;
        private System.Windows.Forms.ComboBox cbConnections;
        private System.Windows.Forms.ToolStripMenuItem miOpenPing;
        private System.Windows.Forms.BindingSource LocaleBindingSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn clNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn clDevType;
        private System.Windows.Forms.DataGridViewTextBoxColumn clSN;
        private System.Windows.Forms.DataGridViewTextBoxColumn clMAC;
        private System.Windows.Forms.DataGridViewTextBoxColumn clIP;
        private System.Windows.Forms.DataGridViewTextBoxColumn clNBName;
        private System.Windows.Forms.DataGridViewCheckBoxColumn clDHCP;
        private System.Windows.Forms.DataGridViewCheckBoxColumn clDefaultName;
        private System.Windows.Forms.DataGridViewTextBoxColumn clSubnetMask;
        private System.Windows.Forms.DataGridViewTextBoxColumn clGateway;
        private System.Windows.Forms.DataGridViewTextBoxColumn clID;
    }
}
