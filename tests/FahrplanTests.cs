/*
 * Drives the Fahrplan window the way a user would and checks what it shows. xUnit builds a new
 * FahrplanTests, and so a new shown form, for every test and disposes it afterwards. Each test
 * finds controls by name, raises their protected On… methods by reflection, and reads private
 * fields such as form2 and url2. Message boxes are caught by a WinForms timer that ticks inside
 * the box's modal loop, reads its text and closes it so that the clicked action can return;
 * timetable answers come from Transport's fixed timetable, positions from GEO_POSITION, and mails
 * go to MailServer.exe run under mono.
 */
using System;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using Xunit;
using FahrplanForm = Fahrplan.Fahrplan;

namespace Fahrplan.Tests
{
    public class FahrplanTests : IDisposable
    {
        /// <summary>
        /// Reaches the form's private instance fields and its protected instance On… methods
        /// through reflection.
        /// </summary>
        private const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly FahrplanForm form = new FahrplanForm();

        public FahrplanTests()
        {
            // Showing matters: a child control's Visible is true only while all its parents are
            // visible, so the list and map checks below need an open form.
            form.Show();
        }

        public void Dispose()
        {
            // Disposes the map window held in form2 as well as the form, so no window from one
            // test stays open into the next.
            Map().Dispose();
            form.Dispose();
        }

        /// <summary>
        /// Main blocks in its message loop, and the timer started before it can only tick inside
        /// that loop; so the new window is checked there, and the Beenden click must end the loop
        /// for Invoke to return.
        /// </summary>
        [Fact]
        public void StartOpensTheWindowAndBeendenEndsTheProgram()
        {
            FahrplanForm shown = null;
            bool picture = false;
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                // Stopped first so that the tick runs only once.
                timer.Stop();
                // The test's own form is also in OpenForms, but it opened earlier, so Last() gives
                // the window that Main opened.
                shown = Application.OpenForms.OfType<FahrplanForm>().Last();
                picture = Find<Panel>(shown, "panel2").BackgroundImage != null;
                Find<Button>(shown, "btnBeenden").PerformClick();
            };
            timer.Start();
            typeof(FahrplanForm).Assembly.GetType("Fahrplan.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);

            Assert.NotSame(form, shown);
            Assert.Equal("Fahrplan", shown.Text);
            Assert.True(picture);
            // IsDisposed shows that Beenden closed the window rather than hiding it.
            Assert.True(shown.IsDisposed);
        }

        /// <summary>
        /// Setting the text alone fills the suggestion lists. "luz" matches both Luzern stations,
        /// and "ZÜR" matches "Zürich HB" because the station search ignores case.
        /// </summary>
        [Fact]
        public void TypingFillsTheFieldsListAndEmptyingItHidesIt()
        {
            Find<TextBox>(form, "txtVon").Text = "luz";
            Assert.Equal(new[] { "Luzern", "Luzern Verkehrshaus" }, Find<ListBox>(form, "lsbSucheVon").Items.Cast<string>());
            Assert.True(Find<ListBox>(form, "lsbSucheVon").Visible);

            Find<TextBox>(form, "txtNach").Text = "ZÜR";
            Assert.Equal(new[] { "Zürich HB" }, Find<ListBox>(form, "lsbSucheNach").Items.Cast<string>());
            Assert.True(Find<ListBox>(form, "lsbSucheNach").Visible);

            Find<TextBox>(form, "txtNach").Text = "";
            Assert.False(Find<ListBox>(form, "lsbSucheNach").Visible);
        }

        [Fact]
        public void PickingPutsTheSuggestionIntoItsField()
        {
            TextBox von = Find<TextBox>(form, "txtVon"), nach = Find<TextBox>(form, "txtNach");
            ListBox vonList = Find<ListBox>(form, "lsbSucheVon"), nachList = Find<ListBox>(form, "lsbSucheNach");
            von.Text = "xyz";
            nach.Text = "xyz";
            // "xyz" matches no station, so Up has nothing to select and both lists stay at -1.
            Raise(von, "OnKeyDown", new KeyEventArgs(Keys.Up));
            Raise(nach, "OnKeyDown", new KeyEventArgs(Keys.Up));
            Assert.Equal(new[] { -1, -1 }, new[] { vonList.SelectedIndex, nachList.SelectedIndex });

            von.Text = "ber";
            // With nothing selected, a double-click leaves the text as typed. Up in the field then
            // selects Bern, the only match, and Enter in the list takes it and hides the list.
            Raise(vonList, "OnDoubleClick", EventArgs.Empty);
            Assert.Equal("ber", von.Text);
            Raise(von, "OnKeyDown", new KeyEventArgs(Keys.Up));
            Assert.Equal(0, vonList.SelectedIndex);
            Raise(vonList, "OnKeyDown", new KeyEventArgs(Keys.Enter));
            Assert.Equal("Bern", von.Text);
            Assert.False(vonList.Visible);

            // On the Nach side, Down in the field leaves the list unselected, while Up selects the
            // first entry, which a double-click then takes.
            nach.Text = "zür";
            Raise(nach, "OnKeyDown", new KeyEventArgs(Keys.Down));
            Assert.Equal(-1, nachList.SelectedIndex);
            Raise(nachList, "OnDoubleClick", EventArgs.Empty);
            Assert.Equal("zür", nach.Text);
            Raise(nach, "OnKeyDown", new KeyEventArgs(Keys.Up));
            Assert.Equal(0, nachList.SelectedIndex);
            Raise(nachList, "OnDoubleClick", EventArgs.Empty);
            Assert.Equal("Zürich HB", nach.Text);
            Assert.False(nachList.Visible);
        }

        /// <summary>
        /// Typing the two names opens their lists. Clicking the picture in panel2 swaps the fields
        /// and must leave both lists hidden.
        /// </summary>
        [Fact]
        public void ClickingThePictureSwapsVonAndNach()
        {
            Find<TextBox>(form, "txtVon").Text = "Luzern";
            Find<TextBox>(form, "txtNach").Text = "Bern";
            Raise(Find<Panel>(form, "panel2"), "OnClick", EventArgs.Empty);
            Assert.Equal("Bern", Find<TextBox>(form, "txtVon").Text);
            Assert.Equal("Luzern", Find<TextBox>(form, "txtNach").Text);
            Assert.False(Find<ListBox>(form, "lsbSucheVon").Visible || Find<ListBox>(form, "lsbSucheNach").Visible);
        }

        [Fact]
        public void ClickingThePanelHidesBothLists()
        {
            Find<TextBox>(form, "txtVon").Text = "Luzern";
            Find<TextBox>(form, "txtNach").Text = "Bern";
            // A left click inside panel1, at x 5 and y 400.
            Raise(Find<Panel>(form, "panel1"), "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 400, 0));
            Assert.False(Find<ListBox>(form, "lsbSucheVon").Visible || Find<ListBox>(form, "lsbSucheNach").Visible);
        }

        [Fact]
        public void VerbindungenShowsTheNextConnectionsFromTheChosenTime()
        {
            Find<TextBox>(form, "txtVon").Text = "Luzern";
            // Only Von is filled, so the click answers with a message and not a table.
            Assert.Equal("Bitte geben Sie zwei Orte ein!", Message(Find<Button>(form, "btnVerbindungenAnzeigen").PerformClick));

            // Only IR 27 serves this: it leaves Luzern at minute 10 each hour and reaches Zürich
            // HB 45 minutes later. Runs from 06:10 to 13:10 are tried, those before 08:00 are
            // dropped, and the first four, 08:10 to 11:10, are kept.
            ShowConnections("Luzern", "Zürich", new DateTime(2026, 12, 14, 8, 0, 0));
            DataTable table = Grid();
            Assert.Equal(new[] { "Datum", "Von", "Abfahrt", "Nach", "Ankunft", "Gleis" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(4, table.Rows.Count);
            // The times are compared as ordinal text. Each departure must be at or after the one
            // before, starting from the asked 08:00, and each arrival must come after its
            // departure.
            string previous = "08:00";
            foreach (DataRow row in table.Rows)
            {
                Assert.Equal(new object[] { "14.12.2026", "Luzern", "Zürich HB" }, new[] { row["Datum"], row["Von"], row["Nach"] });
                Assert.True(string.CompareOrdinal((string)row["Abfahrt"], previous) >= 0, "Abfahrt " + row["Abfahrt"]);
                Assert.True(string.CompareOrdinal((string)row["Ankunft"], (string)row["Abfahrt"]) > 0, "Ankunft " + row["Ankunft"]);
                previous = (string)row["Abfahrt"];
            }
        }

        [Fact]
        public void AbfahrtsplanShowsTheDeparturesAtVon()
        {
            Button board = Find<Button>(form, "btnAbfahrtsplan");
            Assert.Equal("Bitte geben Sie einen Ort ein!", Message(board.PerformClick));
            Find<TextBox>(form, "txtVon").Text = "xyz";
            // "xyz" matches no station, and the form reports that with this message.
            Assert.StartsWith("Konnte keine verbindung herstellen", Message(board.PerformClick));

            // Zug lies inside both IR 27 lines and is the last stop of neither, so every departure
            // there is an IR 27 towards Zürich HB or towards Luzern.
            Find<TextBox>(form, "txtVon").Text = "Zug";
            board.PerformClick();
            DataTable table = Grid();
            Assert.Equal(new[] { "Zeit", "Nach", "Linie" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.NotEmpty(table.Rows);
            foreach (DataRow row in table.Rows)
            {
                Assert.Matches(@"^\d\d:\d\d$", (string)row["Zeit"]);
                Assert.Contains((string)row["Nach"], new[] { "Zürich HB", "Luzern" });
                Assert.Equal("IR 27", row["Linie"]);
            }
        }

        [Fact]
        public void GetTableHoldsWhicheverTableIsShown()
        {
            ShowConnections("Luzern", "Bern", DateTime.Now);
            string html = form.getTable();
            Assert.StartsWith("<table border='1' cellpadding='0' cellspacing='0'><tr><th>Datum</th><th>Von</th><th>Abfahrt</th><th>Nach</th><th>Ankunft</th><th>Gleis</th></tr>", html);
            DataRow first = Grid().Rows[0];
            // The first grid row must appear as one HTML row, with its cells in column order.
            Assert.Contains("<tr>" + string.Concat(first.ItemArray.Select(v => "<td>" + v + "</td>")) + "</tr>", html);
            Assert.EndsWith("</table>", html);

            // txtVon still holds "Luzern", so the board replaces the connections, and getTable
            // then gives the board's headers.
            Find<Button>(form, "btnAbfahrtsplan").PerformClick();
            Assert.StartsWith("<table border='1' cellpadding='0' cellspacing='0'><tr><th>Zeit</th><th>Nach</th><th>Linie</th></tr>", form.getTable());
        }

        [Fact]
        public void MapsShowsTheVonStationAndSchliessenHidesIt()
        {
            Button maps = Find<Button>(form, "btnMaps");
            Assert.Equal("Bitte geben Sie einen Ort ein!", Message(maps.PerformClick));
            // A failed click must leave the map window hidden.
            Assert.False(Map().Visible);
            Find<TextBox>(form, "txtVon").Text = "xyz";
            Assert.StartsWith("Konnte keine verbindung herstellen", Message(maps.PerformClick));

            Find<TextBox>(form, "txtVon").Text = "Bern";
            maps.PerformClick();
            Assert.True(Map().Visible);
            // The URL carries the station's latitude and then its longitude from its Coordinate,
            // here Bern's 46.948825 and 7.439122.
            Assert.Equal("https://www.google.ch/maps/place/46.948825,7.439122", MapUrl());

            // Schliessen only hides the map window, so the next click reuses the same Form2.
            Find<Button>(Map(), "btnHide").PerformClick();
            Assert.False(Map().Visible);
            Form2 first = Map();
            Find<TextBox>(form, "txtVon").Text = "Luzern";
            maps.PerformClick();
            Assert.Same(first, Map());
            Assert.True(Map().Visible);
            Assert.Equal("https://www.google.ch/maps/place/47.050168,8.310229", MapUrl());

            // Close disposes the shown window, so the next click must create a new Form2.
            Map().Close();
            maps.PerformClick();
            Assert.NotSame(first, Map());
            Assert.True(Map().Visible);
        }

        [Fact]
        public void NearbyStationsShowsTheStopsNearTheReportedPosition()
        {
            try
            {
                // With GEO_POSITION unset, the watcher reports no position and the map stays
                // hidden.
                Environment.SetEnvironmentVariable("GEO_POSITION", null);
                Find<Button>(form, "btnNearestStation").PerformClick();
                Assert.False(Map().Visible);

                // The URL keeps the reported numbers as given and searches for transit stops near
                // them at zoom 15.
                Environment.SetEnvironmentVariable("GEO_POSITION", "47.0502,8.3102");
                Find<Button>(form, "btnNearestStation").PerformClick();
                Assert.True(Map().Visible);
                Assert.Equal("https://www.google.com/maps/search/transit+stop+near/@47.0502,8.3102,15z/data=!3m1!4b1", MapUrl());
            }
            finally
            {
                // Environment variables belong to the whole process. Clearing it even when an
                // assertion fails keeps later tests from seeing a position.
                Environment.SetEnvironmentVariable("GEO_POSITION", null);
            }
        }

        [Fact]
        public void MailSendsTheShownTableToTheTypedAddress()
        {
            Button send = Find<Button>(form, "btnMail");
            TextBox address = Find<TextBox>(form, "txtMail");
            Assert.Equal("Bitte geben Sie eine Email-Adresse ein!", Message(send.PerformClick));
            ShowConnections("Luzern", "Basel", DateTime.Now);
            address.Text = "reisende@example.com";
            // With no mail server running yet, sending fails with an error message and the typed
            // address is kept.
            Assert.StartsWith("Error: ", Message(send.PerformClick));
            Assert.Equal("reisende@example.com", address.Text);

            string folder = Path.GetDirectoryName(typeof(FahrplanTests).Assembly.Location);
            // MailServer.exe lies in the test assembly's folder, which is its base directory, so
            // the localhost.pem that it writes there is the one read below.
            ProcessStartInfo start = new ProcessStartInfo("mono", Path.Combine(folder, "MailServer.exe")) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process server = Process.Start(start))
            {
                try
                {
                    // The server prints this line only after its certificate exists and its
                    // listener has started, so reading it waits until mails can be sent.
                    Assert.StartsWith("Mail server listening", server.StandardOutput.ReadLine());
                    string trusted = new X509Certificate2(Path.Combine(folder, "localhost.pem")).GetCertHashString();
                    // The TLS check for the mail connection goes through this callback, which
                    // accepts only the server's own certificate, compared by hash.
                    ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => certificate.GetCertHashString() == trusted;
                    // Points the form's SmtpHost setting at localhost. The value changes in memory
                    // only, since nothing calls Save.
                    Type settings = typeof(FahrplanForm).Assembly.GetType("Fahrplan.Properties.Settings");
                    ((SettingsBase)settings.GetProperty("Default").GetValue(null))["SmtpHost"] = "localhost";
                    Assert.Equal("Email wurde erfolgreich gesendet", Message(send.PerformClick));
                    // A successful send empties the address field.
                    Assert.Equal("", address.Text);

                    // The sender address comes from the form. The server then prints each header
                    // line, a blank line, the body and a closing ".".
                    Assert.Equal("Mail from <timetable.sender@example.com> to <reisende@example.com>:", server.StandardOutput.ReadLine());
                    StringBuilder headers = new StringBuilder();
                    string line;
                    while ((line = server.StandardOutput.ReadLine()) != "")
                    {
                        headers.AppendLine(line);
                    }
                    // Body lines are joined without line breaks because a base64 body comes split
                    // over several lines and decodes only as one string.
                    StringBuilder body = new StringBuilder();
                    while ((line = server.StandardOutput.ReadLine()) != ".")
                    {
                        body.Append(line);
                    }
                    Assert.Contains("Subject: Fahrplan", headers.ToString());
                    Assert.Contains("Content-Type: text/html", headers.ToString());
                    string html = headers.ToString().Contains("Content-Transfer-Encoding: base64") ? Encoding.UTF8.GetString(Convert.FromBase64String(body.ToString())) : body.ToString();
                    Assert.Equal("Hallo, hier ein Fahrplan, den ich mit dir teilen wollte. <b>" + form.getTable() + "</b>", html);
                }
                finally
                {
                    // Both steps run even on failure: the callback applies to the whole process,
                    // and the server's accept loop never ends on its own.
                    ServicePointManager.ServerCertificateValidationCallback = null;
                    server.Kill();
                }
            }
        }

        /// <summary>
        /// Fills both fields, gives the day picker and the time picker the same value, and clicks
        /// Verbindungen anzeigen.
        /// </summary>
        private void ShowConnections(string von, string nach, DateTime time)
        {
            Find<TextBox>(form, "txtVon").Text = von;
            Find<TextBox>(form, "txtNach").Text = nach;
            Find<DateTimePicker>(form, "dtpDay").Value = time;
            Find<DateTimePicker>(form, "dtpTime").Value = time;
            Find<Button>(form, "btnVerbindungenAnzeigen").PerformClick();
        }

        private DataTable Grid()
        {
            // The cast throws unless the grid is bound to a DataTable.
            return (DataTable)Find<DataGridView>(form, "dgvAusgabe").DataSource;
        }

        private Form2 Map()
        {
            // Read on every call because the form replaces form2 with a new Form2 once the old one
            // is closed.
            return (Form2)typeof(FahrplanForm).GetField("form2", Hidden).GetValue(form);
        }

        // The URL that the map window was given; Mono's WebBrowser has no engine to show it.
        private string MapUrl()
        {
            return (string)typeof(Form2).GetField("url2", Hidden).GetValue(Map());
        }

        private static T Find<T>(Form owner, string name) where T : Control
        {
            // Searches nested controls too; Single throws unless exactly one control has the name.
            return (T)owner.Controls.Find(name, true).Single();
        }

        // Raises a control's event as the user's mouse or keyboard would.
        private static void Raise(Control control, string method, EventArgs e)
        {
            // The method is looked up by the exact runtime type of e, which must match the On…
            // method's parameter, as KeyEventArgs does for OnKeyDown.
            control.GetType().GetMethod(method, Hidden, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }

        // Runs the action and returns the text of the message box that it shows, closing it.
        private static string Message(Action action)
        {
            string text = null;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                // The box runs its own modal message loop on this thread, and that loop lets this
                // timer tick while action is still waiting. MessageBoxForm and msgbox_text are
                // Mono's own names.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box != null)
                {
                    timer.Stop();
                    text = (string)box.GetType().GetField("msgbox_text", Hidden).GetValue(box);
                    box.Close();
                }
            };
            timer.Start();
            action();
            // If the action showed no box, the timer is stopped here and null is returned.
            timer.Stop();
            return text;
        }
    }
}
