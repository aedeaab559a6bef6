// Stand-in of the Windows Phone 7.1 SDK's phone parts (Microsoft.Phone.*): the page and its frame, the panorama,
// the application service, the app bar, the mail composer, the Bing map and the smooth streaming player. No
// drawing, no maps and no sound: each keeps what the app sets, so the phone host can show it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Device.Location;
using System.Reflection;
using System.Windows;
using System.Windows.Navigation;
using Microsoft.Phone.Shell;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : FrameworkElement
    {
        public NavigationService NavigationService { get; internal set; }

        public ApplicationBar ApplicationBar { get; set; }
    }

    public class PhoneApplicationFrame : FrameworkElement
    {
        private readonly Stack<object> backStack = new Stack<object>();

        // The page shown
        public object Content { get; private set; }

        public bool CanGoBack
        {
            get { return backStack.Count > 0; }
        }

        // Shows the page whose x:Class the app's "/Page.xaml" names
        public bool Navigate(Uri source)
        {
            Assembly assembly = Application.Current.GetType().Assembly;
            string className = (string)Xaml.Read(assembly, source.OriginalString.TrimStart('/')).Attribute(Xaml.X + "Class");
            var page = (PhoneApplicationPage)Activator.CreateInstance(assembly.GetType(className));
            page.NavigationService = new NavigationService(this);
            if (Content != null)
            {
                backStack.Push(Content);
            }
            Content = page;
            return true;
        }

        public void GoBack()
        {
            Content = backStack.Pop();
        }
    }

    public class Panorama : FrameworkElement
    {
        public object Title { get; set; }

        public object DefaultItem { get; set; }
    }

    public class PanoramaItem : FrameworkElement
    {
        public object Header { get; set; }
    }
}

namespace Microsoft.Phone.Shell
{
    public enum IdleDetectionMode
    {
        Enabled,
        Disabled
    }

    public class PhoneApplicationService
    {
        // Created by App.xaml
        public PhoneApplicationService()
        {
            Current = this;
        }

        public static PhoneApplicationService Current { get; private set; }

        public IdleDetectionMode ApplicationIdleDetectionMode { get; set; }
    }

    public class ApplicationBar
    {
        public IList Buttons { get; } = new List<object>();

        public IList MenuItems { get; } = new List<object>();
    }

    public class ApplicationBarMenuItem
    {
        public string Text { get; set; }

        public event EventHandler Click;

        // A tap on the item
        public void PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }
    }

    public class ApplicationBarIconButton : ApplicationBarMenuItem
    {
    }
}

namespace Microsoft.Phone.Tasks
{
    public class EmailComposeTask
    {
        // The phone opens its mail composer with the task
        public static event Action<EmailComposeTask> Shown;

        public string To { get; set; }

        public string Subject { get; set; }

        public string Body { get; set; }

        public void Show()
        {
            Shown?.Invoke(this);
        }
    }
}

namespace Microsoft.Phone.Controls.Maps
{
    public enum PositionOrigin
    {
        Center
    }

    public class Map : FrameworkElement
    {
        public double ZoomLevel { get; set; }

        public GeoCoordinate Center { get; set; }

        public List<UIElement> Children { get; } = new List<UIElement>();
    }

    public class MapLayer : FrameworkElement
    {
        // The elements of the layer, each at its location on the map
        public Dictionary<UIElement, Platform.Location> Positions { get; } = new Dictionary<UIElement, Platform.Location>();

        public void AddChild(UIElement element, Platform.Location location, PositionOrigin origin)
        {
            Positions.Add(element, location);
        }
    }
}

namespace Microsoft.Phone.Controls.Maps.Platform
{
    public class Location
    {
        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }
}

namespace Microsoft.Web.Media.SmoothStreaming
{
    // A plain player: setting a Source opens it and raises MediaOpened; CurrentState says what it does with it
    public class SmoothStreamingMediaElement : FrameworkElement
    {
        private Uri source;

        public Uri Source
        {
            get { return source; }
            set
            {
                source = value;
                CurrentState = "Opening";
                Dispatcher.BeginInvoke(() =>
                {
                    CurrentState = "Stopped";
                    MediaOpened?.Invoke(this, new RoutedEventArgs());
                });
            }
        }

        public string CurrentState { get; private set; } = "Closed";

        public event RoutedEventHandler MediaOpened;

        public void Play()
        {
            CurrentState = "Playing";
        }

        public void Pause()
        {
            CurrentState = "Paused";
        }

        public void Stop()
        {
            CurrentState = "Stopped";
        }
    }
}
