// A replacement of the RadioReference audio API (http://api.radioreference.com/audio/), which can't be had here.
// It answers the two questions the app asks, a=feed (the feed of that feedId) and a=feeds&top=N (the N online
// feeds with the most listeners, most first), from its own feed list, ApiFeeds.xml, and listens on 127.0.0.1
// only. The app's URLs stay as written: the http_proxy setting points them here.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;

namespace RadioReference
{
    public static class RadioReferenceApi
    {
        // Starts the replacement on url (http://127.0.0.1:PORT; port 0 takes a free one)
        public static WebApplication Start(string url)
        {
            XElement feeds = XElement.Load(Path.Combine(AppContext.BaseDirectory, "ApiFeeds.xml"));
            var builder = WebApplication.CreateSlimBuilder();
            builder.WebHost.UseUrls(url);
            var api = builder.Build();
            api.MapGet("/audio/", (string a, string feedId, int? top) =>
            {
                var answer = a == "feed"
                    ? feeds.Elements("feed").Where(feed => (string)feed.Attribute("id") == feedId)
                    : feeds.Elements("feed").Where(feed => (string)feed.Attribute("status") == "1")
                        .OrderByDescending(feed => (int)feed.Attribute("listeners"))
                        .Take(top ?? int.MaxValue);
                return Results.Text(new XElement("response", new XElement("feeds", answer)).ToString(), "text/xml");
            });
            api.Start();
            return api;
        }

        public static void Main(string[] args)
        {
            var api = Start(args.Length > 0 ? args[0] : "http://127.0.0.1:5080");
            api.WaitForShutdown();
        }
    }
}
