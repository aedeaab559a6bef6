using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Controls;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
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
        /// <summary>
        /// This is static, so one API replacement serves every test class. Port 0 takes a free
        /// port, which Reach reads back from Urls.
        /// </summary>
        protected static readonly WebApplication Api = RadioReferenceApi.Start("http://127.0.0.1:0");

        // A server that answers every request with a text that is not XML
        protected static readonly WebApplication NotXml = StartNotXml();

        /// <summary>
        /// Everything the phone prints goes here, and Until puts it in its failure message.
        /// </summary>
        protected readonly StringWriter Output = new StringWriter();

        protected Phone Phone;

        // Launches the app with its isolated storage cleared, the server reachable through the proxy, or none
        protected void Launch(WebApplication server)
        {
            // Deleting every file means no file saved by an earlier test is read at launch.
            var store = IsolatedStorageFile.GetUserStoreForApplication();
            foreach (var name in store.GetFileNames())
            {
                store.DeleteFile(name);
            }
            // The proxy is set before Start because the start's load already makes requests.
            Reach(server);
            Start();
        }

        // Starts the app on the phone, once the app that ran before has done its work
        protected void Start()
        {
            // The earlier app's queued work finishes first, so it cannot write storage after the
            // new app has read it.
            Phone?.Settle(TimeSpan.FromSeconds(0.5));
            Phone = new Phone(Output);

            // the start's favorites are loaded, so no work of this page touches the storage of the next test
            Until(() => Find<ListBox>("listBoxF").ItemsSource != null);
        }

        // Points the app's requests at the server through the proxy, or at a closed port
        protected static void Reach(WebApplication server)
        {
            // Urls.First() gives the address the server bound once port 0 was resolved.
            WebRequest.DefaultWebProxy = new WebProxy(server != null ? server.Urls.First() : ClosedPort());
        }

        private static WebApplication StartNotXml()
        {
            var builder = WebApplication.CreateSlimBuilder();
            builder.WebHost.UseUrls("http://127.0.0.1:0");
            var server = builder.Build();
            server.Run(context => context.Response.WriteAsync("not xml"));
            server.Start();
            return server;
        }

        private static string ClosedPort()
        {
            // Binding port 0 and stopping at once gives a port nothing listens on, so requests
            // through this proxy fail to connect.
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
            // The condition gets 20 seconds. The check after the loop fails with all the output so
            // far.
            var deadline = DateTime.Now.AddSeconds(20);
            while (!condition() && DateTime.Now < deadline)
            {
                // Each step waits at most 20 ms for work, so the condition is checked often even
                // when nothing is queued.
                Phone.Frame.Dispatcher.RunNext(TimeSpan.FromMilliseconds(20));
            }
            Assert.True(condition(), Output.ToString());
        }

        protected void UntilLoaded(string feedId)
        {
            Until(() => Text("feedidtxt") == feedId);
        }

        // Once the API answers, a feed picked from the stations loads under its own id
        protected void PickedFeedLoadsOnceTheApiAnswers()
        {
            Reach(Api);
            Pick("Australia", "New South Wales", "Sydney Police");
            UntilLoaded("3001");
            Assert.Equal("Sydney Police", Text("descrtxt"));
        }

        // Runs the steps with the phone set to a region whose decimal separator is a comma
        protected static void InCommaRegion(Action steps)
        {
            var region = CultureInfo.CurrentCulture;
            // de-DE writes 41,84 and reads a dot as a group separator.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                steps();
            }
            finally
            {
                // The culture is restored in finally, so a failing step does not leave de-DE for
                // later tests.
                CultureInfo.CurrentCulture = region;
            }
        }

        // Opens a state's feeds through the stations lists: country, then state
        protected void OpenState(string country, string state)
        {
            Do("select listBox1 " + country);
            // The next select needs listBox2 shown, since Phone.Do does not select in a hidden
            // list.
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
            // An unknown name gives null, so Text, Items and Shown then throw
            // NullReferenceException.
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
            // Single fails if a second layer or pin was added.
            var pin = Assert.Single(Assert.IsType<MapLayer>(Assert.Single(map.Children)).Positions);
            Assert.Equal("siren.png", Assert.IsType<Image>(pin.Key).Source.UriSource.ToString());
            Assert.Equal(latitude, pin.Value.Latitude);
            Assert.Equal(longitude, pin.Value.Longitude);
        }
    }
}
