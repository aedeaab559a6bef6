using System.Windows;
using Microsoft.Phone.Controls;

namespace Police_Scanner_7
{
    public partial class App : Application
    {
        // The frame that shows the app's pages
        public PhoneApplicationFrame RootFrame { get; private set; }

        // Constructor
        public App()
        {
            InitializeComponent();
            // Every page is shown in this frame, and navigation and the current page are read
            // through it.
            RootFrame = new PhoneApplicationFrame();
        }
    }
}
