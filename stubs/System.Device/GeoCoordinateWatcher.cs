// Stand-in for the computer's location device (System.Device.Location), which Mono lacks.
// Start() takes the position from the environment variable GEO_POSITION ("latitude,longitude"
// with decimal dots) and reports it once; without it, like a device without a fix, it reports
// nothing.
using System;
using System.Globalization;

namespace System.Device.Location
{
    public class GeoCoordinateWatcher : IDisposable
    {
        public event EventHandler<GeoPositionChangedEventArgs<GeoCoordinate>> PositionChanged;

        public void Start()
        {
            string position = Environment.GetEnvironmentVariable("GEO_POSITION");
            if (string.IsNullOrEmpty(position) || PositionChanged == null)
            {
                return;
            }
            string[] parts = position.Split(',');
            GeoCoordinate location = new GeoCoordinate(double.Parse(parts[0], CultureInfo.InvariantCulture), double.Parse(parts[1], CultureInfo.InvariantCulture));
            PositionChanged(this, new GeoPositionChangedEventArgs<GeoCoordinate>(new GeoPosition<GeoCoordinate>(location)));
        }

        // Ends the watcher: it reports nothing after this.
        public void Dispose()
        {
            PositionChanged = null;
        }
    }

    public class GeoCoordinate
    {
        public GeoCoordinate(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; private set; }
        public double Longitude { get; private set; }
    }

    public class GeoPosition<T>
    {
        public GeoPosition(T location)
        {
            Location = location;
        }

        public T Location { get; private set; }
    }

    public class GeoPositionChangedEventArgs<T> : EventArgs
    {
        public GeoPositionChangedEventArgs(GeoPosition<T> position)
        {
            Position = position;
        }

        public GeoPosition<T> Position { get; private set; }
    }
}
