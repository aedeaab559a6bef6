/*
 * Shows the county of the feed saved in the app's isolated storage as feed.xml on a full-screen
 * map. The constructor reads lat and lon from county elements whose type attribute is "County". If
 * it found a latitude, it centres the map there at zoom 2 and pins a siren image on that spot.
 */
using System;
using System.Globalization;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Xml.Linq;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Controls.Maps;

namespace Police_Scanner_7
{
    // The full screen map of the loaded feed's county
    public partial class Page1 : PhoneApplicationPage
    {
        /// <summary>
        /// These stay empty when feed.xml has no County element, and then the map is left unset.
        /// </summary>
        private string Lat = "";
        private string Lon = "";

        // Constructor
        public Page1()
        {
            InitializeComponent();
            IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication();

            // read the county of the feed that the main page saved
            using (var isoStream = store.OpenFile("feed.xml", FileMode.Open, System.IO.FileAccess.Read))
            {
                XElement root = System.Xml.Linq.XElement.Load(isoStream);
                var counties = from elem in root.DescendantsAndSelf()
                               where elem.Name == "county"
                                     && (string)elem.Attribute("type") == "County"
                               select elem;

                // Each match overwrites both values, so with several County elements the last one
                // in document order gives the centre.
                foreach (var county in counties)
                {
                    Lat = (string)county.Attribute("lat");
                    Lon = (string)county.Attribute("lon");
                }
            }

            if (Lat != "")
            {
                // centre the map on the county with the siren pin
                map1.ZoomLevel = 2;
                // The invariant culture reads a dot-decimal string such as "41.84" as 41.84 even
                // in a region that writes decimal commas.
                map1.Center = new System.Device.Location.GeoCoordinate(Convert.ToDouble(Lat, CultureInfo.InvariantCulture), Convert.ToDouble(Lon, CultureInfo.InvariantCulture));
                MapLayer layer = new MapLayer();
                Image image = new Image();
                image.Source = new BitmapImage(new Uri("siren.png", UriKind.Relative));
                image.Opacity = .80;
                image.Stretch = System.Windows.Media.Stretch.None;
                Microsoft.Phone.Controls.Maps.Platform.Location location = new Microsoft.Phone.Controls.Maps.Platform.Location
                {
                    Latitude = Convert.ToDouble(Lat, CultureInfo.InvariantCulture),
                    Longitude = Convert.ToDouble(Lon, CultureInfo.InvariantCulture)
                };

                layer.AddChild(image, location, PositionOrigin.Center);
                map1.Children.Add(layer);
            }
        }
    }
}
