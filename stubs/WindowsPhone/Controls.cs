// Stand-in of the Silverlight for Windows Phone 7.1 controls (System.Windows.Controls, Shapes, Input): the
// buttons, lists, text and image elements that the app's pages name, with their properties and events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Imaging;

namespace System.Windows.Controls
{
    public class ButtonBase : FrameworkElement
    {
        public object Content { get; set; }

        public event RoutedEventHandler Click;

        // A tap on the button
        public void PerformClick()
        {
            Click?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class Button : ButtonBase
    {
    }

    public class HyperlinkButton : ButtonBase
    {
    }

    public class SelectionChangedEventArgs : RoutedEventArgs
    {
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    public class ListBox : FrameworkElement
    {
        private IEnumerable itemsSource;
        private object selectedItem;

        public List<object> Items { get; } = new List<object>();

        // Items then shows the source's items, and the selection is cleared
        public IEnumerable ItemsSource
        {
            get { return itemsSource; }
            set
            {
                itemsSource = value;
                Items.Clear();
                // A null source throws here, though Silverlight accepts null and empties the list;
                // items are copied once, so later changes to an observable source are not
                // followed.
                Items.AddRange(value.Cast<object>());
                SelectedItem = null;
            }
        }

        public object SelectedItem
        {
            get { return selectedItem; }
            set
            {
                if (!Equals(selectedItem, value))
                {
                    selectedItem = value;
                    // The arguments carry no added or removed items, unlike Silverlight's
                    // SelectionChangedEventArgs.
                    SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
                }
            }
        }

        public event SelectionChangedEventHandler SelectionChanged;
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; } = "";
    }

    public class TextBox : FrameworkElement
    {
        public string Text { get; set; } = "";
    }

    public class ProgressBar : FrameworkElement
    {
        public bool IsEnabled { get; set; }

        public bool IsIndeterminate { get; set; }
    }

    public class Image : FrameworkElement
    {
        public BitmapImage Source { get; set; }

        public System.Windows.Media.Stretch Stretch { get; set; }
    }

    public class Grid : FrameworkElement
    {
    }

    public class StackPanel : FrameworkElement
    {
    }

    public class ScrollViewer : FrameworkElement
    {
    }
}

namespace System.Windows.Shapes
{
    public class Rectangle : FrameworkElement
    {
    }
}

namespace System.Windows.Input
{
    public class MouseEventArgs : RoutedEventArgs
    {
    }

    public delegate void MouseEventHandler(object sender, MouseEventArgs e);
}
