// Stand-in for the SwissTransport library and the public timetable web service behind it,
// which cannot be had here. Every answer is computed from the small timetable held below.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace SwissTransport
{
    public class Transport
    {
        private static readonly Station[] stations =
        {
            NewStation("8505000", "Luzern", 47.050168, 8.310229),
            NewStation("8505013", "Luzern Verkehrshaus", 47.052722, 8.336084),
            NewStation("8502204", "Zug", 47.173637, 8.515231),
            NewStation("8503000", "Zürich HB", 47.378177, 8.540192),
            NewStation("8500218", "Olten", 47.351936, 7.907707),
            NewStation("8500010", "Basel SBB", 47.547412, 7.589563),
            NewStation("8507000", "Bern", 46.948825, 7.439122)
        };

        // Each line leaves its first stop every hour at the given minute; its stops follow with
        // their minutes after that departure.
        private static readonly Line[] lines =
        {
            new Line("IR", "27", "3", 10, "Luzern", 0, "Zug", 23, "Zürich HB", 45),
            new Line("IR", "27", "8", 35, "Zürich HB", 0, "Zug", 22, "Luzern", 45),
            new Line("IR", "26", "5", 5, "Luzern", 0, "Olten", 38, "Basel SBB", 60),
            new Line("IC", "8", "31", 2, "Zürich HB", 0, "Olten", 31, "Bern", 56),
            new Line("RE", "40", "7", 35, "Luzern", 0, "Bern", 60),
            new Line("S", "3", "14", 20, "Luzern", 0, "Luzern Verkehrshaus", 4)
        };

        private const int BoardSize = 10;

        public Stations GetStations(string query)
        {
            Stations result = new Stations();
            result.StationList = stations.Where(s => s.Name.IndexOf(query, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
            return result;
        }

        public Connections GetConnections(string fromStation, string toStation, string date, string time)
        {
            Station from = GetStations(fromStation).StationList.FirstOrDefault();
            Station to = GetStations(toStation).StationList.FirstOrDefault();
            DateTime start = DateTime.ParseExact(date + " " + time, "yyyy-MM-dd HH:mm", CultureInfo.InvariantCulture);
            List<Connection> found = new List<Connection>();
            foreach (Line line in lines)
            {
                int a = line.IndexOf(from);
                int b = line.IndexOf(to);
                if (a < 0 || b <= a)
                {
                    continue;
                }
                foreach (DateTime run in Runs(line, a, start))
                {
                    Connection connection = new Connection();
                    connection.From = new ConnectionPoint { Station = from, Platform = line.Platform, Departure = Format(run.AddMinutes(line.Minutes[a])) };
                    connection.To = new ConnectionPoint { Station = to, Platform = line.Platform, Arrival = Format(run.AddMinutes(line.Minutes[b])) };
                    found.Add(connection);
                }
            }
            Connections result = new Connections();
            result.ConnectionList = found.OrderBy(c => c.From.Departure, StringComparer.Ordinal).Take(4).ToList();
            return result;
        }

        public StationBoardRoot GetStationBoard(string station, string id)
        {
            // Only the id picks the station; the station argument is ignored, while the library
            // sends both to the web service.
            Station at = stations.FirstOrDefault(s => s.Id == id);
            DateTime now = DateTime.Now;
            List<StationBoard> found = new List<StationBoard>();
            foreach (Line line in lines)
            {
                int a = line.IndexOf(at);
                if (a < 0 || a == line.Stops.Length - 1)
                {
                    continue;
                }
                foreach (DateTime run in Runs(line, a, now))
                {
                    StationBoard entry = new StationBoard { To = line.Stops.Last(), Category = line.Category, Number = line.Number };
                    entry.Stop = new Stop { Departure = run.AddMinutes(line.Minutes[a]) };
                    found.Add(entry);
                }
            }
            StationBoardRoot result = new StationBoardRoot();
            result.Entries = found.OrderBy(e => e.Stop.Departure).Take(BoardSize).ToList();
            return result;
        }

        // The runs of a line, by their start at its first stop, that reach the stop at index
        // stop from the given time on, for the next few hours.
        private static IEnumerable<DateTime> Runs(Line line, int stop, DateTime from)
        {
            DateTime hour = from.Date.AddHours(from.Hour);
            // Only runs from two hours before to five hours after the asked hour are tried, so
            // later departures never come back, whereas the web service finds the next runs
            // however late they leave.
            for (int i = -2; i < 6; i++)
            {
                DateTime run = hour.AddHours(i).AddMinutes(line.Minute);
                if (run.AddMinutes(line.Minutes[stop]) >= from)
                {
                    yield return run;
                }
            }
        }

        // As the web service writes times: "yyyy-MM-ddTHH:mm:ss+0100".
        private static string Format(DateTime time)
        {
            return time.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture) + time.ToString("zzz").Replace(":", "");
        }

        private static Station NewStation(string id, string name, double latitude, double longitude)
        {
            return new Station { Id = id, Name = name, Coordinate = new Coordinate { XCoordinate = latitude, YCoordinate = longitude } };
        }

        private class Line
        {
            public readonly string Category, Number, Platform;
            public readonly int Minute;
            public readonly string[] Stops;
            public readonly int[] Minutes;

            public Line(string category, string number, string platform, int minute, params object[] stops)
            {
                Category = category;
                Number = number;
                Platform = platform;
                Minute = minute;
                Stops = stops.Where((s, i) => i % 2 == 0).Cast<string>().ToArray();
                Minutes = stops.Where((s, i) => i % 2 == 1).Cast<int>().ToArray();
            }

            public int IndexOf(Station station)
            {
                return station == null ? -1 : Array.IndexOf(Stops, station.Name);
            }
        }
    }

    public class Stations
    {
        public List<Station> StationList { get; set; }
    }

    public class Station
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public Coordinate Coordinate { get; set; }
    }

    public class Coordinate
    {
        // Latitude.
        public double XCoordinate { get; set; }
        // Longitude.
        public double YCoordinate { get; set; }
    }

    public class Connections
    {
        public List<Connection> ConnectionList { get; set; }
    }

    public class Connection
    {
        public ConnectionPoint From { get; set; }
        public ConnectionPoint To { get; set; }
    }

    public class ConnectionPoint
    {
        public Station Station { get; set; }
        public string Departure { get; set; }
        public string Arrival { get; set; }
        public string Platform { get; set; }
    }

    public class StationBoardRoot
    {
        public List<StationBoard> Entries { get; set; }
    }

    public class StationBoard
    {
        public Stop Stop { get; set; }
        public string To { get; set; }
        public string Category { get; set; }
        public string Number { get; set; }
    }

    public class Stop
    {
        public DateTime Departure { get; set; }
    }
}
