namespace Fahrplan
{
    partial class Fahrplan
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Fahrplan));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnNearestStation = new System.Windows.Forms.Button();
            this.lblMail = new System.Windows.Forms.Label();
            this.btnMail = new System.Windows.Forms.Button();
            this.txtMail = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lsbSucheNach = new System.Windows.Forms.ListBox();
            this.txtVon = new System.Windows.Forms.TextBox();
            this.lsbSucheVon = new System.Windows.Forms.ListBox();
            this.dtpTime = new System.Windows.Forms.DateTimePicker();
            this.btnBeenden = new System.Windows.Forms.Button();
            this.btnAbfahrtsplan = new System.Windows.Forms.Button();
            this.btnMaps = new System.Windows.Forms.Button();
            this.btnVerbindungenAnzeigen = new System.Windows.Forms.Button();
            this.dtpDay = new System.Windows.Forms.DateTimePicker();
            this.dgvAusgabe = new System.Windows.Forms.DataGridView();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtNach = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAusgabe)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnNearestStation);
            this.panel1.Controls.Add(this.lblMail);
            this.panel1.Controls.Add(this.btnMail);
            this.panel1.Controls.Add(this.txtMail);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.lsbSucheNach);
            this.panel1.Controls.Add(this.txtVon);
            this.panel1.Controls.Add(this.lsbSucheVon);
            this.panel1.Controls.Add(this.dtpTime);
            this.panel1.Controls.Add(this.btnBeenden);
            this.panel1.Controls.Add(this.btnAbfahrtsplan);
            this.panel1.Controls.Add(this.btnMaps);
            this.panel1.Controls.Add(this.btnVerbindungenAnzeigen);
            this.panel1.Controls.Add(this.dtpDay);
            this.panel1.Controls.Add(this.dgvAusgabe);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txtNach);
            this.panel1.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1025, 426);
            this.panel1.TabIndex = 0;
            this.panel1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseClick);
            // 
            // btnNearestStation
            // 
            this.btnNearestStation.BackColor = System.Drawing.Color.DarkGray;
            this.btnNearestStation.FlatAppearance.BorderSize = 0;
            this.btnNearestStation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNearestStation.Location = new System.Drawing.Point(64, 241);
            this.btnNearestStation.Name = "btnNearestStation";
            this.btnNearestStation.Size = new System.Drawing.Size(220, 27);
            this.btnNearestStation.TabIndex = 22;
            this.btnNearestStation.Text = "Stationen in der Nähe";
            this.btnNearestStation.UseVisualStyleBackColor = false;
            this.btnNearestStation.Click += new System.EventHandler(this.btnNearestStation_Click);
            // 
            // lblMail
            // 
            this.lblMail.AutoSize = true;
            this.lblMail.Location = new System.Drawing.Point(3, 277);
            this.lblMail.Name = "lblMail";
            this.lblMail.Size = new System.Drawing.Size(44, 19);
            this.lblMail.TabIndex = 21;
            this.lblMail.Text = "Mail:";
            // 
            // btnMail
            // 
            this.btnMail.BackColor = System.Drawing.Color.DarkGray;
            this.btnMail.FlatAppearance.BorderSize = 0;
            this.btnMail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMail.Location = new System.Drawing.Point(64, 307);
            this.btnMail.Name = "btnMail";
            this.btnMail.Size = new System.Drawing.Size(220, 27);
            this.btnMail.TabIndex = 20;
            this.btnMail.Text = "An Mail senden";
            this.btnMail.UseVisualStyleBackColor = false;
            this.btnMail.Click += new System.EventHandler(this.btnMail_Click);
            // 
            // txtMail
            // 
            this.txtMail.Location = new System.Drawing.Point(64, 274);
            this.txtMail.Name = "txtMail";
            this.txtMail.Size = new System.Drawing.Size(220, 27);
            this.txtMail.TabIndex = 19;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
            this.panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panel2.Location = new System.Drawing.Point(290, 23);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(33, 27);
            this.panel2.TabIndex = 18;
            this.panel2.Click += new System.EventHandler(this.panel2_Click);
            // 
            // lsbSucheNach
            // 
            this.lsbSucheNach.AllowDrop = true;
            this.lsbSucheNach.FormattingEnabled = true;
            this.lsbSucheNach.ItemHeight = 19;
            this.lsbSucheNach.Location = new System.Drawing.Point(64, 70);
            this.lsbSucheNach.Name = "lsbSucheNach";
            this.lsbSucheNach.Size = new System.Drawing.Size(220, 99);
            this.lsbSucheNach.TabIndex = 17;
            this.lsbSucheNach.Visible = false;
            this.lsbSucheNach.DoubleClick += new System.EventHandler(this.lsbSucheNach_DoubleClick);
            this.lsbSucheNach.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lsbSucheNach_KeyDown);
            // 
            // txtVon
            // 
            this.txtVon.Location = new System.Drawing.Point(64, 10);
            this.txtVon.Name = "txtVon";
            this.txtVon.Size = new System.Drawing.Size(220, 27);
            this.txtVon.TabIndex = 15;
            this.txtVon.TextChanged += new System.EventHandler(this.txtVon_TextChanged);
            this.txtVon.Enter += new System.EventHandler(this.txtVon_Enter);
            this.txtVon.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVon_KeyDown);
            // 
            // lsbSucheVon
            // 
            this.lsbSucheVon.AllowDrop = true;
            this.lsbSucheVon.FormattingEnabled = true;
            this.lsbSucheVon.ItemHeight = 19;
            this.lsbSucheVon.Location = new System.Drawing.Point(64, 37);
            this.lsbSucheVon.Name = "lsbSucheVon";
            this.lsbSucheVon.Size = new System.Drawing.Size(220, 99);
            this.lsbSucheVon.TabIndex = 11;
            this.lsbSucheVon.Visible = false;
            this.lsbSucheVon.DoubleClick += new System.EventHandler(this.lsbSucheVon_DoubleClick);
            this.lsbSucheVon.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lsbSucheVon_KeyDown);
            // 
            // dtpTime
            // 
            this.dtpTime.CustomFormat = "HH:mm";
            this.dtpTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTime.Location = new System.Drawing.Point(221, 109);
            this.dtpTime.Name = "dtpTime";
            this.dtpTime.ShowUpDown = true;
            this.dtpTime.Size = new System.Drawing.Size(63, 27);
            this.dtpTime.TabIndex = 10;
            // 
            // btnBeenden
            // 
            this.btnBeenden.BackColor = System.Drawing.Color.DarkGray;
            this.btnBeenden.FlatAppearance.BorderSize = 0;
            this.btnBeenden.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBeenden.Location = new System.Drawing.Point(204, 396);
            this.btnBeenden.Name = "btnBeenden";
            this.btnBeenden.Size = new System.Drawing.Size(80, 27);
            this.btnBeenden.TabIndex = 9;
            this.btnBeenden.Text = "Beenden";
            this.btnBeenden.UseVisualStyleBackColor = false;
            this.btnBeenden.Click += new System.EventHandler(this.btnBeenden_Click);
            // 
            // btnAbfahrtsplan
            // 
            this.btnAbfahrtsplan.BackColor = System.Drawing.Color.DarkGray;
            this.btnAbfahrtsplan.FlatAppearance.BorderSize = 0;
            this.btnAbfahrtsplan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAbfahrtsplan.Location = new System.Drawing.Point(64, 175);
            this.btnAbfahrtsplan.Name = "btnAbfahrtsplan";
            this.btnAbfahrtsplan.Size = new System.Drawing.Size(220, 27);
            this.btnAbfahrtsplan.TabIndex = 8;
            this.btnAbfahrtsplan.Text = "Abfahrtsplan";
            this.btnAbfahrtsplan.UseVisualStyleBackColor = false;
            this.btnAbfahrtsplan.Click += new System.EventHandler(this.btnAbfahrtsplan_Click);
            // 
            // btnMaps
            // 
            this.btnMaps.BackColor = System.Drawing.Color.DarkGray;
            this.btnMaps.FlatAppearance.BorderSize = 0;
            this.btnMaps.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMaps.Location = new System.Drawing.Point(64, 208);
            this.btnMaps.Name = "btnMaps";
            this.btnMaps.Size = new System.Drawing.Size(220, 27);
            this.btnMaps.TabIndex = 7;
            this.btnMaps.Text = "Auf Google Maps anzeigen";
            this.btnMaps.UseVisualStyleBackColor = false;
            this.btnMaps.Click += new System.EventHandler(this.btnMaps_Click);
            // 
            // btnVerbindungenAnzeigen
            // 
            this.btnVerbindungenAnzeigen.BackColor = System.Drawing.Color.DarkGray;
            this.btnVerbindungenAnzeigen.FlatAppearance.BorderSize = 0;
            this.btnVerbindungenAnzeigen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVerbindungenAnzeigen.Location = new System.Drawing.Point(64, 142);
            this.btnVerbindungenAnzeigen.Name = "btnVerbindungenAnzeigen";
            this.btnVerbindungenAnzeigen.Size = new System.Drawing.Size(220, 27);
            this.btnVerbindungenAnzeigen.TabIndex = 6;
            this.btnVerbindungenAnzeigen.Text = "Verbindungen anzeigen";
            this.btnVerbindungenAnzeigen.UseVisualStyleBackColor = false;
            this.btnVerbindungenAnzeigen.Click += new System.EventHandler(this.btnVerbindungenAnzeigen_Click);
            // 
            // dtpDay
            // 
            this.dtpDay.CustomFormat = "yyyy-MM-dd";
            this.dtpDay.Location = new System.Drawing.Point(7, 76);
            this.dtpDay.Name = "dtpDay";
            this.dtpDay.Size = new System.Drawing.Size(277, 27);
            this.dtpDay.TabIndex = 5;
            // 
            // dgvAusgabe
            // 
            this.dgvAusgabe.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvAusgabe.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAusgabe.Location = new System.Drawing.Point(329, 10);
            this.dgvAusgabe.MaximumSize = new System.Drawing.Size(800, 413);
            this.dgvAusgabe.MinimumSize = new System.Drawing.Size(100, 413);
            this.dgvAusgabe.Name = "dgvAusgabe";
            this.dgvAusgabe.Size = new System.Drawing.Size(693, 413);
            this.dgvAusgabe.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 19);
            this.label2.TabIndex = 1;
            this.label2.Text = "Nach:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 19);
            this.label1.TabIndex = 0;
            this.label1.Text = "Von:";
            // 
            // txtNach
            // 
            this.txtNach.Location = new System.Drawing.Point(64, 43);
            this.txtNach.Name = "txtNach";
            this.txtNach.Size = new System.Drawing.Size(220, 27);
            this.txtNach.TabIndex = 16;
            this.txtNach.TextChanged += new System.EventHandler(this.txtNach_TextChanged);
            this.txtNach.Enter += new System.EventHandler(this.txtNach_Enter);
            this.txtNach.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNach_KeyDown);
            // 
            // Fahrplan
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1049, 450);
            this.Controls.Add(this.panel1);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Fahrplan";
            this.Text = "Fahrplan";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAusgabe)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DateTimePicker dtpTime;
        private System.Windows.Forms.Button btnBeenden;
        private System.Windows.Forms.Button btnAbfahrtsplan;
        private System.Windows.Forms.Button btnMaps;
        private System.Windows.Forms.Button btnVerbindungenAnzeigen;
        private System.Windows.Forms.DateTimePicker dtpDay;
        private System.Windows.Forms.DataGridView dgvAusgabe;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox lsbSucheVon;
        private System.Windows.Forms.TextBox txtNach;
        private System.Windows.Forms.TextBox txtVon;
        private System.Windows.Forms.ListBox lsbSucheNach;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblMail;
        private System.Windows.Forms.Button btnMail;
        private System.Windows.Forms.TextBox txtMail;
        private System.Windows.Forms.Button btnNearestStation;
    }
}
