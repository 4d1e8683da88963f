/*
 * Lets the user pick a start and destination station, then fills the shared grid dgvAusgabe with
 * either the connections between them or the departure board of the start station. Typing in
 * either box queries the Transport client and fills the matching suggestion list, with the
 * vonsuchen and nachsuchen flags telling getStations which list to fill. The grid's current
 * contents can be mailed as an HTML table. For maps, the location flag decides which URL gmap
 * builds into the url field, and the caller must then pass url to the single form2 instance
 * through loadMap.
 */
using SwissTransport;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Windows.Forms;
using System.Device.Location;

namespace Fahrplan
{
    public partial class Fahrplan : Form
    {
        /// <summary>
        /// Set by txtVon_TextChanged just before getStations, which reads it to choose the target
        /// list and clears it again in its finally block.
        /// </summary>
        private bool vonsuchen;
        /// <summary>
        /// Same role as vonsuchen, for the "Nach" box and lsbSucheNach.
        /// </summary>
        private bool nachsuchen;
        /// <summary>
        /// Written by gmap and read right afterwards by its caller, which hands it to
        /// form2.loadMap.
        /// </summary>
        private string url;
        /// <summary>
        /// True selects a nearby-transit search around the user's position, which
        /// watcher_PositionChanged sets; false selects a place link for a station, which
        /// btnMaps_Click sets.
        /// </summary>
        private bool location;
        public Fahrplan()
        {
            InitializeComponent();
            this.txtVon.Focus();
        }

        /// <summary>
        /// Every station, connection and departure-board lookup in this form goes through this one
        /// client.
        /// </summary>
        Transport transport = new Transport();
        /// <summary>
        /// One Form2 instance is reused for every map request until the user closes it.
        /// </summary>
        Form2 form2 = new Form2();

        //Get Stations
        private void getStations(string text)
        {
            // Any exception from the lookup, including a network failure, is shown in a message
            // box rather than reaching the TextChanged handler that called this.
            try
            {
                // An empty string skips the lookup, but the finally block still resets both flags.
                if (text.Length >= 1)
                {
                    lsbSucheVon.Items.Clear();
                    foreach (Station station in transport.GetStations(text).StationList)
                    {
                        // Each TextChanged handler sets only its own flag, and both flags are
                        // cleared after every call, so the results land in just one list.
                        if (vonsuchen)
                        {
                            lsbSucheVon.Items.Add(station.Name);
                            lsbSucheVon.BringToFront();
                        }
                        if (nachsuchen)
                        {
                            lsbSucheNach.Items.Add(station.Name);
                            lsbSucheNach.BringToFront();
                        }
                    }
                }
            }
            catch
            {
                MessageBox.Show("Konnte keine verbindung herstellen oder Station wurde nicht gefunden! Bitte überprüfe deine Internet verbindung!");
            }
            finally
            {
                // The flags are reset whether or not the lookup succeeds.
                nachsuchen = false;
                vonsuchen = false;
            }
        }

        // Get Grid
        private void getGrid()
        {
            // The connection query blocks until it returns. Its exceptions are not caught here and
            // go up to btnVerbindungenAnzeigen_Click, which reports them.
            Cursor.Current = Cursors.WaitCursor;
            DataTable table = new DataTable();
            table.Columns.Add("Datum");
            table.Columns.Add("Von");
            table.Columns.Add("Abfahrt");
            table.Columns.Add("Nach");
            table.Columns.Add("Ankunft");
            table.Columns.Add("Gleis");
            // Station names are passed exactly as typed. The date goes in as yyyy-MM-dd, and the
            // time as the picker's HH:mm text, for example "08:15".
            foreach (Connection connection in transport.GetConnections(txtVon.Text, txtNach.Text, dtpDay.Value.ToString("yyyy-MM-dd"), dtpTime.Text).ConnectionList)
            {
                // Departure and arrival timestamps are split by getDate and getTime. The platform
                // is written as the service returns it.
                table.Rows.Add(getDate(connection.From.Departure), connection.From.Station.Name, getTime(connection.From.Departure), connection.To.Station.Name, getTime(connection.To.Arrival), connection.To.Platform);
            }
            // Setting DataSource replaces the whole table, columns included. getTable later reads
            // whichever table is showing.
            this.dgvAusgabe.DataSource = table;
            this.UseWaitCursor = false;
        }

        //Get Date, Time
        private string getDate(string date1)
        {
            // Keeps the first 10 characters of a timestamp shaped "yyyy-MM-ddTHH:mm:ss", which is
            // the date part, and reformats them as dd.MM.yyyy. A string shorter than 10 characters
            // throws.
            return Convert.ToDateTime(date1.Remove(10)).ToString("dd.MM.yyyy");
        }

        private string getTime(string time1)
        {
            // Drops the first 11 characters (the date and the "T") and keeps the next five. For
            // example, "…T14:05:00" becomes "14:05".
            return time1.Remove(0, 11).Remove(5);
        }

        //Get Map
        public void gmap(string x, string y)
        {
            // x and y arrive already converted to text with a dot as the decimal separator. This
            // method only stores the URL and does not load it.
            url = "";
            if (location)
            {
                // Searches for transit stops near the point at zoom level 15.
                url = "https://www.google.com/maps/search/transit+stop+near/@" + x + "," + y + ",15z/data=!3m1!4b1";
            }
            else
            {
                // A place link pinned at the coordinates.
                url = "https://www.google.ch/maps/place/" + x + "," + y;
            }

            // If Show throws, for instance because the form was disposed, a new Form2 replaces it.
            // The caller's loadMap then shows the new instance.
            try
            {
                form2.Show();
            }
            catch (Exception)
            {
                form2 = new Form2();
            }
        }

        // Anzeigen der Verbindungen 
        private void btnVerbindungenAnzeigen_Click(object sender, EventArgs e)
        {
            // Both boxes must be non-empty. A partial name is still sent to the service as it
            // stands.
            if (txtVon.Text != String.Empty && txtNach.Text != String.Empty)
            {
                try
                {
                    getGrid();
                }
                catch
                {
                    MessageBox.Show("Konnte keine verbindung herstellen oder Station wurde nicht gefunden! Bitte überprüfe deine Internet verbindung!");
                }
            }
            else
            {
                MessageBox.Show("Bitte geben Sie zwei Orte ein!");
            }
        }


        //Beenden des Programmes
        private void btnBeenden_Click(object sender, EventArgs e)
        {
            // Exit closes every open form, including the map window.
            System.Windows.Forms.Application.Exit();
        }

        // Text ändert bei Haltestelle "Von"
        private void txtVon_TextChanged(object sender, EventArgs e)
        {
            // The flag must be set before getStations, which reads it and then clears it.
            this.vonsuchen = true;
            this.lsbSucheVon.Items.Clear();
            // An empty box hides the list. getStations is still called and skips the lookup for
            // the empty string.
            if (txtVon.Text == "" || txtVon.Text == null)
            {
                lsbSucheVon.Visible = false;
                this.lsbSucheVon.Items.Clear();
            }
            else
            {
                lsbSucheVon.Visible = true;
            }
            // Any change to the text runs a new lookup, including changes made in code, such as
            // picking a suggestion or swapping the fields.
            getStations(txtVon.Text);
        }
        
        // Text ändert bei Haltestelle "Nach"
        private void txtNach_TextChanged(object sender, EventArgs e)
        {
            // Same sequence as txtVon_TextChanged, for the destination box.
            this.nachsuchen = true;
            this.lsbSucheNach.Items.Clear();

            if (txtNach.Text == "" || txtNach.Text == null)
            {
                this.lsbSucheNach.Visible = false;
                this.lsbSucheNach.Items.Clear();
            }else
            {
                this.lsbSucheNach.Visible = true;
            }
            getStations(txtNach.Text);
        }
        
        
        // Abfahrtsplan anzeigen 
        private void btnAbfahrtsplan_Click(object sender, EventArgs e)
        {
            // Only the start box is needed, because the departure board belongs to that station
            // alone.
            if (txtVon.Text != String.Empty)
            {
                try
                {
                    getTimetable();
                }
                catch
                {
                    MessageBox.Show("Konnte keine verbindung herstellen oder Station wurde nicht gefunden! Bitte überprüfe deine Internet verbindung!");
                }
            }
            else
            {
                MessageBox.Show("Bitte geben Sie einen Ort ein!");
            }
        }

        //Aktive Suchfenster bestimmen
        private void txtVon_Enter(object sender, EventArgs e)
        {
            // Only the focused box's list is shown, since the two lists overlap on the panel.
            this.lsbSucheVon.Visible = true;
            this.lsbSucheNach.Visible = false;
        }
        private void txtNach_Enter(object sender, EventArgs e)
        {
            this.lsbSucheNach.Visible = true;
            this.lsbSucheVon.Visible = false;
        }

        //Daten in Textboxen einfügen
        private void lsbSucheVon_DoubleClick(object sender, EventArgs e)
        {
            // Setting Text fires txtVon_TextChanged, which shows and refills the list, so hiding
            // must come after it. Without a selected item nothing is picked.
            if (this.lsbSucheVon.SelectedItem != null)
            {
                txtVon.Text = this.lsbSucheVon.SelectedItem.ToString();
                lsbSucheVon.Visible = false;
            }
        }
       
        private void lsbSucheNach_DoubleClick(object sender, EventArgs e)
        {
            // Same ordering and check as the "Von" list.
            if (this.lsbSucheNach.SelectedItem != null)
            {
                txtNach.Text = this.lsbSucheNach.SelectedItem.ToString();
                lsbSucheNach.Visible = false;
            }
        }
        
        //Abfahrtsplan bestimmen
        private void getTimetable()
        {
            // Exceptions are not caught here and reach btnAbfahrtsplan_Click. This includes First
            // throwing when no station matches.
            DataTable table = new DataTable();
            table.Columns.Add("Zeit");
            table.Columns.Add("Nach");
            table.Columns.Add("Linie");
            // The first match for the typed text is used, so a partial name gets whichever station
            // the service lists first.
            Station station = transport.GetStations(txtVon.Text).StationList.First();

            foreach (StationBoard stop in transport.GetStationBoard(station.Name, station.Id).Entries)
            {
                // Departure goes through getTime, so it is written in the sortable form
                // "yyyy-MM-ddTHH:mm:ss", which no culture changes.
                table.Rows.Add(getTime(stop.Stop.Departure.ToString("s")), stop.To, stop.Category + " " + stop.Number);
            }
            // Replaces the grid with the three-column departure table, which getTable will then
            // export.
            dgvAusgabe.DataSource = table;
        }

        //Interaktion mit Pfeiltasten und Enter
        private void txtVon_KeyDown(object sender, KeyEventArgs e)
        {
            // Down moves focus to the list with nothing selected. Arrow keys after that are
            // handled by the ListBox itself.
            if (e.KeyCode == Keys.Down)
            {
                lsbSucheVon.Focus();
                lsbSucheVon.SelectedIndex = -1;
            }
            if (e.KeyCode == Keys.Up)
            {
                lsbSucheVon.Focus();
                // Selects the first entry, if there is one.
                lsbSucheVon.SelectedIndex = lsbSucheVon.Items.Count > 0 ? 0 : -1;
            }
        }

        private void lsbSucheVon_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // With nothing selected, Convert.ToString(null) yields an empty string. That
                // clears txtVon, and its TextChanged handler hides the list.
                txtVon.Text = Convert.ToString(lsbSucheVon.SelectedItem);
                this.lsbSucheVon.Visible = false;
                // Focusing txtNach fires txtNach_Enter, which shows the destination list and hides
                // this one.
                txtNach.Focus();
            }
        }
        private void lsbSucheNach_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                txtNach.Text = Convert.ToString(lsbSucheNach.SelectedItem);
                lsbSucheNach.Visible = false;
                // With the button focused, the next Enter press clicks it and runs the connection
                // search.
                btnVerbindungenAnzeigen.Focus();
            }
        }
        private void txtNach_KeyDown(object sender, KeyEventArgs e)
        {
            // Same keys as txtVon_KeyDown, acting on the destination list.
            if (e.KeyCode == Keys.Down)
            {
                lsbSucheNach.Focus();
                lsbSucheNach.SelectedIndex = -1;
            }
            if (e.KeyCode == Keys.Up)
            {
                lsbSucheNach.Focus();
                lsbSucheNach.SelectedIndex = lsbSucheNach.Items.Count > 0 ? 0 : -1;
            }
        }

        // Google Maps 
        private void btnMaps_Click(object sender, EventArgs e)
        {
            if (txtVon.Text != String.Empty)
            {
                try
                {
                    // Indexing throws on an empty station list. The catch below reports that the
                    // same way as a network failure.
                    Station station = transport.GetStations(txtVon.Text).StationList[0];
                    location = false;
                    // The coordinates are turned into text with the current culture, so a comma
                    // separator, as in "47,37", is replaced by a dot to keep the URL's number
                    // format.
                    gmap(Convert.ToString(station.Coordinate.XCoordinate).Replace(',', '.'), Convert.ToString(station.Coordinate.YCoordinate).Replace(',', '.'));
                    // Must come after gmap, which fills url.
                    form2.loadMap(url);
                }
                catch
                {
                    MessageBox.Show("Konnte keine verbindung herstellen oder Station wurde nicht gefunden! Bitte überprüfe deine Internet verbindung!");
                }
            }
            else
            {
                MessageBox.Show("Bitte geben Sie einen Ort ein!");
            }
        }

       //Anwenden bei Mausklick auf Panel
        private void panel1_MouseClick(object sender, MouseEventArgs e)
        {
            // Fires only for clicks on the panel's empty area, and dismisses both suggestion
            // lists.
            lsbSucheNach.Visible = false;
            lsbSucheVon.Visible = false;
        }
        
        private void panel2_Click(object sender, EventArgs e)
        {
            // Each assignment fires TextChanged, which runs a lookup and refills that box's list.
            // The last two lines then hide both lists again.
            string swap = "";
            swap = txtNach.Text;
            txtNach.Text = txtVon.Text;
            txtVon.Text = swap;
            lsbSucheVon.Visible = false;
            lsbSucheNach.Visible = false;
        }


        //Datatable als HTML für Mail
        public string getTable()
        {
            // Exports whatever the grid currently shows, either connections or the departure
            // board, as an HTML table with one header cell per column.
            StringBuilder strHTMLBuilder = new StringBuilder();
            try
            {
                strHTMLBuilder.Append("<table border='1' cellpadding='0' cellspacing='0'>");
                strHTMLBuilder.Append("<tr>");
                foreach (DataGridViewColumn column in dgvAusgabe.Columns)
                {
                    strHTMLBuilder.AppendFormat("<th>{0}</th>", column.HeaderText);
                }
                strHTMLBuilder.Append("</tr>");

                for (int j = 0; j < dgvAusgabe.Rows.Count; j++)
                {
                    strHTMLBuilder.Append("<tr>");
                    foreach (DataGridViewCell cell in dgvAusgabe.Rows[j].Cells)
                    {
                        // A cell whose Value is null is left out, so that row gets fewer td
                        // elements than there are headers.
                        if (cell.Value != null)
                        {
                            strHTMLBuilder.AppendFormat("<td>{0}</td>", cell.Value.ToString());
                        }
                    }
                    strHTMLBuilder.Append("</tr>");
                }
                strHTMLBuilder.Append("</table>");
            }
            catch(Exception ex)
            {
                // After an error, the markup built so far is still returned and ends up in the
                // mail body.
                MessageBox.Show("Error: " + ex.Message);
            }
            return strHTMLBuilder.ToString();
        }
       
        // Email versenden
        private void btnMail_Click(object sender, EventArgs e)
        {
            // Only an empty box is rejected here. A malformed address makes the MailAddress
            // constructor throw, and the catch below reports it.
            if (txtMail.Text == "")
            {
                MessageBox.Show("Bitte geben Sie eine Email-Adresse ein!");
            }
            else
            {
                try
                {
                    MailMessage mail = new MailMessage();
                    mail.From = new MailAddress("timetable.sender@example.com");
                    mail.To.Add(new MailAddress(txtMail.Text));
                    mail.Subject = "Fahrplan";
                    mail.Body = "Hallo, hier ein Fahrplan, den ich mit dir teilen wollte. ";
                    // The table is wrapped in a bold element. IsBodyHtml makes mail clients render
                    // the markup.
                    mail.Body = mail.Body + "<b>" + getTable() + "</b>";
                    mail.IsBodyHtml = true;

                    // The host comes from application settings. Port 587 with EnableSsl sends
                    // using STARTTLS.
                    SmtpClient smtp = new SmtpClient();
                    smtp.Host = Properties.Settings.Default.SmtpHost;
                    smtp.Port = 587;
                    smtp.Credentials = new NetworkCredential("timetable.sender@example.com", "YOUR_SMTP_PASSWORD");
                    smtp.EnableSsl = true;
                    // Send blocks the UI until the server accepts the message or the call fails.
                    smtp.Send(mail);
                    MessageBox.Show("Email wurde erfolgreich gesendet");
                    // Cleared only after a successful send, so a failed attempt keeps the address
                    // for a retry.
                    txtMail.Text = "";
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error: " + ex.Message);
                }
            }
        }

        //Bahnhof in der Nähe anzeigen
        private void btnNearestStation_Click(object sender, EventArgs e)
        {
            // Each click creates a new watcher; it is disposed after the first position it reports.
            GeoCoordinateWatcher watcher = new GeoCoordinateWatcher();
            watcher.PositionChanged += watcher_PositionChanged;
            // Start returns without waiting for a position fix. The position arrives later through
            // watcher_PositionChanged.
            watcher.Start();
        }

        private void watcher_PositionChanged(object sender, GeoPositionChangedEventArgs<GeoCoordinate> e)
        {
            // The coordinates are read before the sender is disposed on the next line.
            var lat = e.Position.Location.Latitude;
            var lon = e.Position.Location.Longitude;
            ((GeoCoordinateWatcher)sender).Dispose();
            location = true;
            // Converted like the station coordinates: text in the current culture with ","
            // replaced by ".", so "47,37" becomes "47.37".
            gmap(Convert.ToString(lat).Replace(',', '.'), Convert.ToString(lon).Replace(',', '.'));
            form2.loadMap(url);
        }
    }
}
