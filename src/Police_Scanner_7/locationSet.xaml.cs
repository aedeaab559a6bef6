/*
 * Backs a phone page with no logic of its own; constructing it only loads its XAML-declared
 * controls.
 */
using System.IO.IsolatedStorage;
using Microsoft.Phone.Controls;
using System.Runtime.Serialization.Json;
using System.Device.Location;
using System.Windows.Controls;
using System.Windows.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using System.Windows;
using System.Net.NetworkInformation;
using Microsoft.Phone.Shell;

namespace Police_Scanner_7
{
    public partial class locationSet : PhoneApplicationPage
    {

        public locationSet()
        {
            // Builds the controls from the page's XAML, so any named-element access must come
            // after this call.
            InitializeComponent();
        }

    }
}
