// The phone: a console stand-in for the Windows Phone 7.1 handset that runs Police Scanner 7. It launches App,
// navigates its frame to the manifest's start page with the app's folder as current directory, runs the UI
// thread's queued work and prints the page; it takes typed commands, one a line, from the keyboard or a pipe:
//   tap NAME                a shown button or hyperlink by x:Name, or an app bar button or menu item by its text
//   select LISTBOX ITEM     type TEXTBOX TEXT     back     quit (end of input quits too)
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Controls.Maps;
using Microsoft.Phone.Shell;
using Microsoft.Phone.Tasks;
using Microsoft.Web.Media.SmoothStreaming;
using Police_Scanner_7;

namespace PhoneHost
{
    public class Phone
    {
        private readonly TextWriter output;

        public Phone(TextWriter output)
        {
            this.output = output;
            MessageBox.Shown += (text, caption) => output.WriteLine("[message box] " + caption + "\n" + text);
            EmailComposeTask.Shown += mail => output.WriteLine("[mail] to: " + mail.To + "\nsubject: " + mail.Subject + "\n" + mail.Body);

            // Launch the app from its folder on its manifest's start page
            Directory.SetCurrentDirectory(Path.GetDirectoryName(typeof(App).Assembly.Location));
            Frame = new App().RootFrame;
            string start = (string)XElement.Load(Path.Combine("Properties", "WMAppManifest.xml")).Descendants("DefaultTask").First().Attribute("NavigationPage");
            Frame.Navigate(new Uri("/" + start, UriKind.Relative));
        }

        public PhoneApplicationFrame Frame { get; private set; }

        public PhoneApplicationPage Page
        {
            get { return (PhoneApplicationPage)Frame.Content; }
        }

        // Does one command; false when the app ends
        public bool Do(string command)
        {
            string[] words = command.Trim().Split(' ', 3);
            string rest = string.Join(" ", words.Skip(1));
            string last = words.Length > 2 ? words[2] : "";
            var element = Page.FindName(words.Length > 1 ? words[1] : "") as UIElement;
            bool shown = element != null && element.Visibility == Visibility.Visible;
            switch (words[0])
            {
                case "tap":
                    var button = Page.FindName(rest) as ButtonBase;
                    var item = Page.ApplicationBar?.Buttons.Cast<ApplicationBarMenuItem>().Concat(Page.ApplicationBar.MenuItems.Cast<ApplicationBarMenuItem>()).FirstOrDefault(i => i.Text == rest);
                    if (button != null && button.Visibility == Visibility.Visible)
                    {
                        button.PerformClick();
                    }
                    else if (item != null)
                    {
                        item.PerformClick();
                    }
                    else
                    {
                        output.WriteLine("nothing to tap named " + rest);
                    }
                    return true;
                case "select":
                    var list = element as ListBox;
                    if (shown && list != null && list.Items.Contains(last))
                    {
                        list.SelectedItem = last;
                    }
                    else
                    {
                        output.WriteLine("no item " + last + " shown in " + words.ElementAtOrDefault(1));
                    }
                    return true;
                case "type":
                    var box = element as TextBox;
                    if (shown && box != null)
                    {
                        box.Text = last;
                    }
                    else
                    {
                        output.WriteLine("no text box " + words.ElementAtOrDefault(1) + " shown");
                    }
                    return true;
                case "back":
                    if (!Frame.CanGoBack)
                    {
                        return false;
                    }
                    Frame.GoBack();
                    return true;
                case "quit":
                    return false;
                default:
                    output.WriteLine("commands: tap NAME, select LISTBOX ITEM, type TEXTBOX TEXT, back, quit");
                    return true;
            }
        }

        // Runs the app's queued work until none has come for a while
        public void Settle(TimeSpan quiet)
        {
            // Queued work runs only here, one item at a time, until none arrives within quiet. A
            // real phone's UI thread runs BeginInvoke work by itself, without a host loop asking.
            while (Frame.Dispatcher.RunNext(quiet))
            {
            }
        }

        // Prints each shown named element with what it shows, then the app bar
        public void Print()
        {
            output.WriteLine("== " + Page.GetType().Name + " ==");
            foreach (var field in Page.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => typeof(UIElement).IsAssignableFrom(f.FieldType)))
            {
                var element = (UIElement)field.GetValue(Page);
                string text = element switch
                {
                    TextBlock block => block.Text,
                    TextBox box => "[" + box.Text + "]",
                    ButtonBase button => "(" + button.Content + ")" + (button.Opacity < 1 ? " opacity " + button.Opacity : ""),
                    ListBox list => string.Join(" | ", list.Items.Select(i => Equals(i, list.SelectedItem) ? "> " + i : i)),
                    ProgressBar => "busy",
                    Panorama panorama => panorama.Title as string,
                    PanoramaItem panoramaItem => panoramaItem.Header as string,
                    Map map => map.Center == null ? "" : "centre " + map.Center.Latitude + ", " + map.Center.Longitude + " zoom " + map.ZoomLevel
                        + string.Concat(map.Children.OfType<MapLayer>().SelectMany(l => l.Positions).Select(p => "; pin " + (p.Key as Image)?.Source?.UriSource + " at " + p.Value.Latitude + ", " + p.Value.Longitude)),
                    SmoothStreamingMediaElement player => player.Source == null ? "" : player.CurrentState + " " + player.Source,
                    _ => ""
                };
                if (element != null && element.Visibility == Visibility.Visible && text != "")
                {
                    output.WriteLine(field.Name + ": " + text);
                }
            }
            if (Page.ApplicationBar != null)
            {
                output.WriteLine("app bar: " + string.Join("  ", Page.ApplicationBar.Buttons.Cast<ApplicationBarMenuItem>().Select(b => "[" + b.Text + "]"))
                    + "  menu: " + string.Join(", ", Page.ApplicationBar.MenuItems.Cast<ApplicationBarMenuItem>().Select(m => m.Text)));
            }
        }

        public static void Main()
        {
            var quiet = TimeSpan.FromSeconds(1);
            var phone = new Phone(Console.Out);
            phone.Settle(quiet);
            phone.Print();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                Console.WriteLine("> " + line);
                if (!phone.Do(line))
                {
                    break;
                }
                phone.Settle(quiet);
                phone.Print();
            }
        }
    }
}
