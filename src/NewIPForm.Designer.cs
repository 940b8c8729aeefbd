namespace FindIP
{
    partial class NewIPForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.LocaleBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.lbIDn = new System.Windows.Forms.Label();
            this.lbSNn = new System.Windows.Forms.Label();
            this.lbMACn = new System.Windows.Forms.Label();
            this.lbIP = new System.Windows.Forms.Label();
            this.lbID = new System.Windows.Forms.Label();
            this.lbSN = new System.Windows.Forms.Label();
            this.lbMAC = new System.Windows.Forms.Label();
            this.btPing = new System.Windows.Forms.Button();
            this.cbDHCP = new System.Windows.Forms.CheckBox();
            this.lbNB = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.cbDefaultName = new System.Windows.Forms.CheckBox();
            this.lbSubnetMask = new System.Windows.Forms.Label();
            this.lbGateway = new System.Windows.Forms.Label();
            this.tbPass = new System.Windows.Forms.TextBox();
            this.lbPass = new System.Windows.Forms.Label();
            this.tbGateway = new IPAddressControlLib.IPAddressControl();
            this.tbSubnetMask = new IPAddressControlLib.IPAddressControl();
            this.tbIP = new IPAddressControlLib.IPAddressControl();
            ((System.ComponentModel.ISupportInitialize)(this.LocaleBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // btOK
            // 
            this.btOK.Location = new System.Drawing.Point(60, 220);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 1;
            this.btOK.Text = "OK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.BtOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.LocaleBindingSource, "BtCancel", true));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(141, 220);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 2;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.BtCancel_Click);
            // 
            // LocaleBindingSource
            // 
            this.LocaleBindingSource.DataSource = typeof(LocaleNewIP);
            // 
            // lbIDn
            // 
            this.lbIDn.AutoSize = true;
            this.lbIDn.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.LocaleBindingSource, "LbDevType", true));
            this.lbIDn.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbIDn.Location = new System.Drawing.Point(0, 0);
            this.lbIDn.Margin = new System.Windows.Forms.Padding(15, 0, 3, 0);
            this.lbIDn.Name = "lbIDn";
            this.lbIDn.Padding = new System.Windows.Forms.Padding(15, 12, 0, 0);
            this.lbIDn.Size = new System.Drawing.Size(82, 25);
            this.lbIDn.TabIndex = 3;
            this.lbIDn.Text = "Device type:";
            // 
            // lbSNn
            // 
            this.lbSNn.AutoSize = true;
            this.lbSNn.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.LocaleBindingSource, "LbSerialNumber", true));
            this.lbSNn.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbSNn.Location = new System.Drawing.Point(0, 25);
            this.lbSNn.Margin = new System.Windows.Forms.Padding(15, 0, 3, 0);
            this.lbSNn.Name = "lbSNn";
            this.lbSNn.Padding = new System.Windows.Forms.Padding(15, 12, 0, 0);
            this.lbSNn.Size = new System.Drawing.Size(89, 25);
            this.lbSNn.TabIndex = 4;
            this.lbSNn.Text = "Serial number:";
            // 
            // lbMACn
            // 
            this.lbMACn.AutoSize = true;
            this.lbMACn.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.LocaleBindingSource, "LbMacAddress", true));
            this.lbMACn.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbMACn.Location = new System.Drawing.Point(0, 50);
            this.lbMACn.Margin = new System.Windows.Forms.Padding(15, 0, 3, 0);
            this.lbMACn.Name = "lbMACn";
            this.lbMACn.Padding = new System.Windows.Forms.Padding(15, 12, 0, 0);
            this.lbMACn.Size = new System.Drawing.Size(88, 25);
            this.lbMACn.TabIndex = 5;
            this.lbMACn.Text = "MAC address:";
            // 
            // lbIP
            // 
            this.lbIP.AutoSize = true;
            this.lbIP.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.LocaleBindingSource, "LbIpAddress", true));
            this.lbIP.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbIP.Location = new System.Drawing.Point(0, 75);
            this.lbIP.Name = "lbIP";
            this.lbIP.Padding = new System.Windows.Forms.Padding(15, 12, 0, 0);
            this.lbIP.Size = new System.Drawing.Size(75, 25);
            this.lbIP.TabIndex = 6;
            this.lbIP.Text = "IP address:";
            // 
            // lbID
            // 
            this.lbID.AutoSize = true;
            this.lbID.Location = new System.Drawing.Point(126, 12);
            this.lbID.Name = "lbID";
            this.lbID.Size = new System.Drawing.Size(32, 13);
            this.lbID.TabIndex = 7;
            this.lbID.Text = "ENIP";
            // 
            // lbSN
            // 
            this.lbSN.AutoSize = true;
            this.lbSN.Location = new System.Drawing.Point(126, 37);
            this.lbSN.Name = "lbSN";
            this.lbSN.Size = new System.Drawing.Size(31, 13);
            this.lbSN.TabIndex = 8;
            this.lbSN.Text = "5896";
            // 
            // lbMAC
            // 
            this.lbMAC.AutoSize = true;
            this.lbMAC.Location = new System.Drawing.Point(126, 62);
            this.lbMAC.Name = "lbMAC";
            this.lbMAC.Size = new System.Drawing.Size(94, 13);
            this.lbMAC.TabIndex = 9;
            this.lbMAC.Text = "00-01-02-03-04-05";
            // 
            // btPing
            // 
            this.btPing.Location = new System.Drawing.Point(222, 220);
            this.btPing.Name = "btPing";
            this.btPing.Size = new System.Drawing.Size(75, 23);
            this.btPing.TabIndex = 11;
            this.btPing.Text = "Ping";
            this.btPing.UseVisualStyleBackColor = true;
            this.btPing.Click += new System.EventHandler(this.BtPing_Click);
            // 
            // cbDHCP
            // 
            this.cbDHCP.AutoSize = true;
            this.cbDHCP.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.LocaleBindingSource, "CbEnableDhcp", true));
            this.cbDHCP.Location = new System.Drawing.Point(240, 84);
            this.cbDHCP.Name = "cbDHCP";
            this.cbDHCP.Size = new System.Drawing.Size(92, 17);
            this.cbDHCP.TabIndex = 13;
            this.cbDHCP.Text = "Enable DHCP";
            this.cbDHCP.UseVisualStyleBackColor = true;
            // 
            // lbNB
            // 
            this.lbNB.AutoSize = true;
            this.lbNB.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.LocaleBindingSource, "LbNbName", true));
            this.lbNB.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbNB.Location = new System.Drawing.Point(0, 150);
            this.lbNB.Name = "lbNB";
            this.lbNB.Padding = new System.Windows.Forms.Padding(15, 12, 0, 0);
            this.lbNB.Size = new System.Drawing.Size(101, 25);
            this.lbNB.TabIndex = 14;
            this.lbNB.Text = "NETBIOS name:";
            // 
            // tbName
            // 
            this.tbName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tbName.Location = new System.Drawing.Point(129, 157);
            this.tbName.MaxLength = 15;
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(105, 21);
            this.tbName.TabIndex = 15;
            this.tbName.Text = "ENIP2N1";
            this.tbName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TbName_KeyPress);
            // 
            // cbDefaultName
            // 
            this.cbDefaultName.AutoSize = true;
            this.cbDefaultName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.LocaleBindingSource, "CbDefaultNbName", true));
            this.cbDefaultName.Location = new System.Drawing.Point(240, 159);
            this.cbDefaultName.Name = "cbDefaultName";
            this.cbDefaultName.Size = new System.Drawing.Size(80, 17);
            this.cbDefaultName.TabIndex = 16;
            this.cbDefaultName.Text = "Use default";
            this.cbDefaultName.UseVisualStyleBackColor = true;
            this.cbDefaultName.CheckedChanged += new System.EventHandler(this.CbDefaultName_CheckedChanged);
            // 
            // lbSubnetMask
            // 
            this.lbSubnetMask.AutoSize = true;
            this.lbSubnetMask.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.LocaleBindingSource, "LbSubnetMask", true));
            this.lbSubnetMask.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbSubnetMask.Location = new System.Drawing.Point(0, 100);
            this.lbSubnetMask.Name = "lbSubnetMask";
            this.lbSubnetMask.Padding = new System.Windows.Forms.Padding(15, 12, 0, 0);
            this.lbSubnetMask.Size = new System.Drawing.Size(87, 25);
            this.lbSubnetMask.TabIndex = 17;
            this.lbSubnetMask.Text = "Subnet mask:";
            // 
            // lbGateway
            // 
            this.lbGateway.AutoSize = true;
            this.lbGateway.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.LocaleBindingSource, "LbGateway", true));
            this.lbGateway.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbGateway.Location = new System.Drawing.Point(0, 125);
            this.lbGateway.Name = "lbGateway";
            this.lbGateway.Padding = new System.Windows.Forms.Padding(15, 12, 0, 0);
            this.lbGateway.Size = new System.Drawing.Size(102, 25);
            this.lbGateway.TabIndex = 19;
            this.lbGateway.Text = "Default gateway:";
            // 
            // tbPass
            // 
            this.tbPass.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbPass.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tbPass.Location = new System.Drawing.Point(129, 184);
            this.tbPass.MaxLength = 32;
            this.tbPass.Name = "tbPass";
            this.tbPass.Size = new System.Drawing.Size(105, 21);
            this.tbPass.TabIndex = 21;
            this.tbPass.Text = "admin";
            // 
            // lbPass
            // 
            this.lbPass.AutoSize = true;
            this.lbPass.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.LocaleBindingSource, "LbPass", true));
            this.lbPass.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbPass.Location = new System.Drawing.Point(0, 175);
            this.lbPass.Name = "lbPass";
            this.lbPass.Padding = new System.Windows.Forms.Padding(15, 12, 0, 0);
            this.lbPass.Size = new System.Drawing.Size(71, 25);
            this.lbPass.TabIndex = 22;
            this.lbPass.Text = "Password:";
            // 
            // tbGateway
            // 
            this.tbGateway.AllowInternalTab = false;
            this.tbGateway.AutoHeight = true;
            this.tbGateway.BackColor = System.Drawing.SystemColors.Window;
            this.tbGateway.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbGateway.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.tbGateway.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbGateway.Location = new System.Drawing.Point(129, 132);
            this.tbGateway.MinimumSize = new System.Drawing.Size(87, 21);
            this.tbGateway.Name = "tbGateway";
            this.tbGateway.ReadOnly = false;
            this.tbGateway.Size = new System.Drawing.Size(105, 21);
            this.tbGateway.TabIndex = 20;
            this.tbGateway.Text = "192.168.0.1";
            // 
            // tbSubnetMask
            // 
            this.tbSubnetMask.AllowInternalTab = false;
            this.tbSubnetMask.AutoHeight = true;
            this.tbSubnetMask.BackColor = System.Drawing.SystemColors.Window;
            this.tbSubnetMask.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbSubnetMask.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.tbSubnetMask.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbSubnetMask.Location = new System.Drawing.Point(129, 107);
            this.tbSubnetMask.MinimumSize = new System.Drawing.Size(87, 21);
            this.tbSubnetMask.Name = "tbSubnetMask";
            this.tbSubnetMask.ReadOnly = false;
            this.tbSubnetMask.Size = new System.Drawing.Size(105, 21);
            this.tbSubnetMask.TabIndex = 18;
            this.tbSubnetMask.Text = "255.255.255.0";
            // 
            // tbIP
            // 
            this.tbIP.AllowInternalTab = false;
            this.tbIP.AutoHeight = true;
            this.tbIP.BackColor = System.Drawing.SystemColors.Window;
            this.tbIP.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbIP.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.tbIP.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbIP.Location = new System.Drawing.Point(129, 82);
            this.tbIP.MinimumSize = new System.Drawing.Size(87, 21);
            this.tbIP.Name = "tbIP";
            this.tbIP.ReadOnly = false;
            this.tbIP.Size = new System.Drawing.Size(105, 21);
            this.tbIP.TabIndex = 12;
            this.tbIP.Text = "192.168.0.1";
            // 
            // NewIPForm
            // 
            this.AcceptButton = this.btOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(370, 255);
            this.Controls.Add(this.lbPass);
            this.Controls.Add(this.tbPass);
            this.Controls.Add(this.tbGateway);
            this.Controls.Add(this.lbNB);
            this.Controls.Add(this.lbGateway);
            this.Controls.Add(this.tbSubnetMask);
            this.Controls.Add(this.lbSubnetMask);
            this.Controls.Add(this.cbDefaultName);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.cbDHCP);
            this.Controls.Add(this.tbIP);
            this.Controls.Add(this.btPing);
            this.Controls.Add(this.lbMAC);
            this.Controls.Add(this.lbSN);
            this.Controls.Add(this.lbID);
            this.Controls.Add(this.lbIP);
            this.Controls.Add(this.lbMACn);
            this.Controls.Add(this.lbSNn);
            this.Controls.Add(this.lbIDn);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.LocaleBindingSource, "HeaderText", true));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewIPForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Device configuration";
            this.Shown += new System.EventHandler(this.NewIPForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.LocaleBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Label lbIDn;
        private System.Windows.Forms.Label lbSNn;
        private System.Windows.Forms.Label lbMACn;
        private System.Windows.Forms.Label lbIP;
        private System.Windows.Forms.Label lbID;
        private System.Windows.Forms.Label lbSN;
        private System.Windows.Forms.Label lbMAC;
        private System.Windows.Forms.Button btPing;
        private IPAddressControlLib.IPAddressControl tbIP;
        private System.Windows.Forms.CheckBox cbDHCP;
        private System.Windows.Forms.Label lbNB;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.CheckBox cbDefaultName;
        private System.Windows.Forms.Label lbSubnetMask;
        private IPAddressControlLib.IPAddressControl tbSubnetMask;
        private System.Windows.Forms.Label lbGateway;
        private IPAddressControlLib.IPAddressControl tbGateway;
        private System.Windows.Forms.TextBox tbPass;
        private System.Windows.Forms.Label lbPass;
        private System.Windows.Forms.BindingSource LocaleBindingSource;
    }
}
