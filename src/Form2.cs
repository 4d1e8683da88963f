/*
 * Displays map URLs from Fahrplan in an embedded browser and can open the last one externally.
 * btnHide only hides the window, so the single instance can be reused.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Fahrplan
{
    public partial class Form2 : Form
    {
        private string url2;

        public Form2()
        {
            InitializeComponent();

        }

        //Load Maps
        public void loadMap(string url)
        {
            Show();
            // Stored so btnLinkBrowser_Click reopens the same URL.
            url2 = url;
            bwsGoogleMaps.Navigate(url);
        }

        //Hide Webbrowser
        private void btnHide_Click(object sender, EventArgs e)
        {
            Hide();
        }

        //open Link in Browser
        private void btnLinkBrowser_Click(object sender, EventArgs e)
        {
            Process.Start(url2);
        }
    }
}
