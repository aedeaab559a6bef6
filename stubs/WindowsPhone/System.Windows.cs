// Stand-in of the Silverlight for Windows Phone 7.1 core (System.Windows): the application, its UI thread's
// dispatcher, message boxes and the element base classes, as property bags and events with no drawing.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Threading;

namespace System.Windows
{
    public class Application
    {
        internal readonly Dispatcher dispatcher = new Dispatcher();

        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        // Filled from the Application.ApplicationLifetimeObjects of App.xaml
        public IList ApplicationLifetimeObjects { get; } = new List<object>();

        // Creates the elements of the embedded .xaml that the uri ("/Assembly;component/Page.xaml") names into component
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            Xaml.Load(component, Xaml.Read(component.GetType().Assembly, resourceLocator.OriginalString.Split(";component/")[1]));
        }
    }

    public enum Visibility
    {
        Visible,
        Collapsed
    }

    public enum MessageBoxButton
    {
        OK,
        OKCancel
    }

    public enum MessageBoxResult
    {
        OK,
        Cancel
    }

    public static class MessageBox
    {
        // The phone shows each message box (text, caption); the user's only answer here is OK
        public static event Action<string, string> Shown;

        public static MessageBoxResult Show(string messageBoxText)
        {
            return Show(messageBoxText, "", MessageBoxButton.OK);
        }

        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            Shown?.Invoke(messageBoxText, caption);
            return MessageBoxResult.OK;
        }
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class UIElement
    {
        public Visibility Visibility { get; set; }

        public double Opacity { get; set; } = 1;

        // Elements belong to the UI thread of the application that created them
        public Dispatcher Dispatcher { get; } = Application.Current.dispatcher;

        public event System.Windows.Input.MouseEventHandler MouseEnter;
    }

    public class FrameworkElement : UIElement
    {
        // The names that LoadComponent gave the elements of this element's XAML
        internal readonly Dictionary<string, object> names = new Dictionary<string, object>();

        public object FindName(string name)
        {
            object element;
            names.TryGetValue(name, out element);
            return element;
        }
    }
}

namespace System.Windows.Threading
{
    // The UI thread's queue: BeginInvoke queues work to it, and the host (or a test) runs it
    public class Dispatcher
    {
        private readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        public void BeginInvoke(Action a)
        {
            queue.Add(a);
        }

        // Runs the next queued work, waiting for it up to wait; false when none came
        public bool RunNext(TimeSpan wait)
        {
            Action a;
            if (!queue.TryTake(out a, wait))
            {
                return false;
            }
            a();
            return true;
        }
    }
}

namespace System.Windows.Navigation
{
    public class NavigationService
    {
        private readonly Microsoft.Phone.Controls.PhoneApplicationFrame frame;

        internal NavigationService(Microsoft.Phone.Controls.PhoneApplicationFrame frame)
        {
            this.frame = frame;
        }

        public bool Navigate(Uri source)
        {
            return frame.Navigate(source);
        }
    }
}

namespace System.Windows.Media
{
    public enum Stretch
    {
        None
    }
}

namespace System.Windows.Media.Imaging
{
    public class BitmapImage
    {
        public BitmapImage(Uri uriSource)
        {
            UriSource = uriSource;
        }

        public Uri UriSource { get; private set; }
    }
}

namespace System.Device.Location
{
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
}
