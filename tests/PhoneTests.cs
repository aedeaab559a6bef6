using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Controls;
using Microsoft.AspNetCore.Builder;
using Microsoft.Phone.Controls.Maps;
using PhoneHost;
using RadioReference;
using Xunit;

// The app's frame, its isolated storage and the process's proxy are one for all tests
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Police_Scanner_7.Tests
{
    // Drives Police Scanner 7 as the phone does: launched by the phone host, typed commands, the UI thread's work
    // run until what a test waits for has shown; the API replacement answers on a free loopback port
    public abstract class PhoneTests
    {
        private static readonly WebApplication Api = RadioReferenceApi.Start("http://127.0.0.1:0");

        protected readonly StringWriter Output = new StringWriter();

        protected Phone Phone;

        // Launches the app with its isolated storage cleared, the API reachable through the proxy or not
        protected void Launch(bool api)
        {
            var store = IsolatedStorageFile.GetUserStoreForApplication();
            foreach (var name in store.GetFileNames())
            {
                store.DeleteFile(name);
            }
            WebRequest.DefaultWebProxy = new WebProxy(api ? Api.Urls.First() : ClosedPort());
            Phone = new Phone(Output);

            // the start's favorites are loaded, so no work of this page touches the storage of the next test
            Until(() => Find<ListBox>("listBoxF").ItemsSource != null);
        }

        private static string ClosedPort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return "http://127.0.0.1:" + port;
        }

        protected void Do(params string[] commands)
        {
            foreach (var command in commands)
            {
                Phone.Do(command);
            }
        }

        // Runs the app's queued work until the condition holds, or fails after a while
        protected void Until(Func<bool> condition)
        {
            var deadline = DateTime.Now.AddSeconds(20);
            while (!condition() && DateTime.Now < deadline)
            {
                Phone.Frame.Dispatcher.RunNext(TimeSpan.FromMilliseconds(20));
            }
            Assert.True(condition(), Output.ToString());
        }

        protected void UntilLoaded(string feedId)
        {
            Until(() => Text("feedidtxt") == feedId);
        }

        // Opens a state's feeds through the stations lists: country, then state
        protected void OpenState(string country, string state)
        {
            Do("select listBox1 " + country);
            Until(() => Shown("listBox2"));
            Do("select listBox2 " + state);
            Until(() => Shown("listBox4"));
        }

        protected void Pick(string country, string state, string feed)
        {
            OpenState(country, state);
            Do("select listBox4 " + feed);
        }

        protected T Find<T>(string name)
        {
            return (T)Phone.Page.FindName(name);
        }

        protected string Text(string name)
        {
            return Find<TextBlock>(name).Text;
        }

        protected List<object> Items(string name)
        {
            return Find<ListBox>(name).Items;
        }

        protected bool Shown(string name)
        {
            return Find<UIElement>(name).Visibility == Visibility.Visible;
        }

        // The map is centred on the county, with the siren pin there
        protected static void AssertCentred(Map map, double latitude, double longitude)
        {
            Assert.Equal(latitude, map.Center.Latitude);
            Assert.Equal(longitude, map.Center.Longitude);
            var pin = Assert.Single(Assert.IsType<MapLayer>(Assert.Single(map.Children)).Positions);
            Assert.Equal("siren.png", Assert.IsType<Image>(pin.Key).Source.UriSource.ToString());
            Assert.Equal(latitude, pin.Value.Latitude);
            Assert.Equal(longitude, pin.Value.Longitude);
        }
    }
}
