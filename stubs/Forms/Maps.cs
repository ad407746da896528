// Stands in for Xamarin.Forms.Maps (package Xamarin.Forms.Maps): Map, MapSpan and Position only.
// Nothing is drawn.
namespace Xamarin.Forms.Maps
{
    public struct Position
    {
        public Position(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }
        public double Longitude { get; }
    }

    public class MapSpan
    {
        public MapSpan(Position center, double latitudeDegrees, double longitudeDegrees)
        {
        }
    }

    public class Map : View
    {
        public Map(MapSpan region)
        {
        }
    }
}
