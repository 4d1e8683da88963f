namespace Fahrplan
{
    partial class Form2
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
            this.bwsGoogleMaps = new System.Windows.Forms.WebBrowser();
            this.btnHide = new System.Windows.Forms.Button();
            this.btnLinkBrowser = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // bwsGoogleMaps
            // 
            this.bwsGoogleMaps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bwsGoogleMaps.Location = new System.Drawing.Point(0, 0);
            this.bwsGoogleMaps.MinimumSize = new System.Drawing.Size(20, 20);
            this.bwsGoogleMaps.Name = "bwsGoogleMaps";
            this.bwsGoogleMaps.Size = new System.Drawing.Size(800, 450);
            this.bwsGoogleMaps.TabIndex = 0;
            // 
            // btnHide
            // 
            this.btnHide.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHide.BackColor = System.Drawing.Color.DarkGray;
            this.btnHide.FlatAppearance.BorderSize = 0;
            this.btnHide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHide.Location = new System.Drawing.Point(657, 409);
            this.btnHide.Name = "btnHide";
            this.btnHide.Size = new System.Drawing.Size(131, 29);
            this.btnHide.TabIndex = 1;
            this.btnHide.Text = "Schliessen";
            this.btnHide.UseVisualStyleBackColor = false;
            this.btnHide.Click += new System.EventHandler(this.btnHide_Click);
            // 
            // btnLinkBrowser
            // 
            this.btnLinkBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnLinkBrowser.BackColor = System.Drawing.Color.DarkGray;
            this.btnLinkBrowser.FlatAppearance.BorderSize = 0;
            this.btnLinkBrowser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLinkBrowser.Location = new System.Drawing.Point(520, 409);
            this.btnLinkBrowser.Name = "btnLinkBrowser";
            this.btnLinkBrowser.Size = new System.Drawing.Size(131, 29);
            this.btnLinkBrowser.TabIndex = 2;
            this.btnLinkBrowser.Text = "Im Browser anschauen";
            this.btnLinkBrowser.UseVisualStyleBackColor = false;
            this.btnLinkBrowser.Click += new System.EventHandler(this.btnLinkBrowser_Click);
            // 
            // Form2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.ControlBox = false;
            this.Controls.Add(this.btnLinkBrowser);
            this.Controls.Add(this.btnHide);
            this.Controls.Add(this.bwsGoogleMaps);
            this.Name = "Form2";
            this.Text = "Google Maps";
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.WebBrowser bwsGoogleMaps;
        private System.Windows.Forms.Button btnHide;
        private System.Windows.Forms.Button btnLinkBrowser;
    }
}
