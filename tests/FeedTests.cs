/*
 * xUnit tests that drive the app through the phone host while the API replacement answers its feed
 * questions. They cover browsing by country and state, loading a feed, the top ten, favorites,
 * playback and the full-screen map. Each test types the same commands a user would send to the
 * host, then waits until the page shows the expected state before asserting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Windows.Controls;
using System.Xml.Linq;
using Microsoft.Phone.Controls.Maps;
using Microsoft.Web.Media.SmoothStreaming;
using Xunit;

namespace Police_Scanner_7.Tests
{
    // The feed jobs, with the API replacement answering; each starts once the last feed (feed.xml, 763) is loaded
    public class FeedTests : PhoneTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test begins from a fresh launch with
        /// feed 763 (Cook County) loaded. The asserts that expect that feed rely on this.
        /// </summary>
        public FeedTests()
        {
            Launch(Api);
            UntilLoaded("763");
        }

        [Fact]
        public void Start_lists_the_countries_and_loads_again_the_last_feed_and_the_favorites()
        {
            Assert.Equal(new object[] { "United States", "Canada", "Australia" }, Items("listBox1"));
            Pick("Canada", "Ontario", "Toronto Police Service");
            UntilLoaded("2001");
            // button3 adds the loaded feed to the favorites. Waiting for one entry makes sure the
            // add is done before the restart.
            Do("tap button3");
            Until(() => Items("listBoxF").Count == 1);

            // the app starts again
            Start();
            // After the restart the last loaded feed is 2001 rather than the launch's 763. The
            // listener count shows its details were fetched again.
            UntilLoaded("2001");
            Until(() => Items("listBoxF").Contains("Toronto Police Service"));
            Assert.Equal("640 listeners", Text("listenerstxt"));
        }

        [Fact]
        public void Browse_stations_by_country_then_state_and_back()
        {
            OpenState("United States", "Illinois");
            Assert.Equal(new object[] { "California", "Connecticutt", "Countrywide", "Illinois", "New York" }, Items("listBox2"));
            // With a state open, the country and state lists are both hidden and only the feed
            // list listBox4 remains.
            Assert.False(Shown("listBox1") || Shown("listBox2"));
            Assert.Equal(new object[] { "Cook County Sheriff and Chicago Police", "Springfield Police and Fire" }, Items("listBox4"));

            // back to the countries
            Do("tap button4");
            Assert.True(Shown("listBox1"));
            // button4 is itself hidden at the countries, so it shows only while a state's feeds
            // are listed.
            Assert.False(Shown("listBox2") || Shown("listBox4") || Shown("button4"));

            // Connecticutt lists the online feeds of its own file; Countrywide every feed of the country
            Assert.Equal(new object[] { "Hartford Police", "New Haven Fire" }, Feeds("United States", "Connecticutt"));
            // Countrywide gives eight feeds from several states, in alphabetical order, against
            // the two of Connecticutt alone.
            Assert.Equal(new object[] { "Cook County Sheriff and Chicago Police", "Hartford Police", "Los Angeles County Fire", "Nassau County Police", "New York City Fire Dispatch", "San Francisco Police", "Springfield Police and Fire", "US Coast Guard Atlantic" }, Feeds("United States", "Countrywide"));
        }

        private List<object> Feeds(string country, string state)
        {
            // This returns to the countries first, so OpenState always starts from the country
            // list.
            Do("tap button4");
            OpenState(country, state);
            return Items("listBox4");
        }

        [Fact]
        public void Loading_a_feed_shows_its_details_and_its_county_on_the_map()
        {
            Pick("United States", "Illinois", "Springfield Police and Fire");
            UntilLoaded("1001");
            Assert.Equal("58 listeners", Text("listenerstxt"));
            Assert.Equal("16 kbps", Text("bitratetxt"));
            Assert.Equal("Springfield Police and Fire", Text("descrtxt"));
            Assert.Equal("Public Safety", Text("genretxt"));
            Assert.True(Shown("button3"));
            // An opacity of .30 marks the loaded feed as not a favorite; the favorites test shows
            // 1 once it is one.
            Assert.Equal(.30, Find<Button>("button3").Opacity);
            AssertCentred(Find<Map>("map1"), 39.76, -89.66);

            // the feed's coordinates are written with a dot, whatever the phone's region
            InCommaRegion(() =>
            {
                Do("select listBox4 Cook County Sheriff and Chicago Police");
                UntilLoaded("763");
                AssertCentred(Find<Map>("map1"), 41.84, -87.82);
            });

            // with the network lost, a picked feed says so and the loaded one stays
            Reach(null);
            Do("select listBox4 Springfield Police and Fire");
            Until(() => Output.ToString().Contains("You are not able to reach the streaming feed"));
            // A short settle lets any late work run before the check that 763 is still the loaded
            // feed.
            Phone.Settle(TimeSpan.FromSeconds(0.5));
            Assert.Equal("763", Text("feedidtxt"));
        }

        [Fact]
        public void Top_ten_lists_the_feeds_with_most_listeners_and_loads_the_one_picked()
        {
            Do("tap hyperlinkButton3");
            Until(() => Items("listBoxTopTen").Count > 0);
            // This is the replacement's a=feeds&top answer: online feeds ordered by listeners,
            // most first, ten of them.
            Assert.Equal(new object[] { "New York City Fire Dispatch", "Toronto Police Service", "Los Angeles County Fire", "Cook County Sheriff and Chicago Police", "San Francisco Police", "Vancouver Police", "Hartford Police", "Sydney Police", "Nassau County Police", "New Haven Fire" }, Items("listBoxTopTen"));
            Assert.False(Shown("hyperlinkButton3"));
            Do("select listBoxTopTen Sydney Police");
            UntilLoaded("3001");
            Assert.Equal("Sydney Police", Text("descrtxt"));

            // the app starts again with no network: no top ten is listed
            Reach(null);
            Start();
            Do("tap hyperlinkButton3");
            // Without a network the details area shows "No Network" instead of fetching the list.
            Until(() => Text("descrtxt") == "No Network");
            Phone.Settle(TimeSpan.FromSeconds(0.5));
            Assert.Empty(Items("listBoxTopTen"));
        }

        [Fact]
        public void Favorites_are_added_and_removed_by_button_and_menu_and_load_when_picked()
        {
            // 763 is loaded at start, so this tap makes it the only favorite.
            Do("tap button3");
            Until(() => Items("listBoxF").Contains("Cook County Sheriff and Chicago Police"));
            Assert.Equal(1, Find<Button>("button3").Opacity);
            Assert.Equal(new[] { "763" }, SavedFavorites());
            // This taps the app bar menu item by its text. The same item adds or removes the
            // loaded feed.
            Do("tap add/remove favorite");
            Until(() => Items("listBoxF").Count == 0);
            Assert.Equal(.30, Find<Button>("button3").Opacity);
            Assert.Empty(SavedFavorites());

            // added again by the menu, then picked while another feed is loaded
            Do("tap add/remove favorite");
            Until(() => Items("listBoxF").Count == 1);
            Pick("Australia", "New South Wales", "Sydney Police");
            UntilLoaded("3001");
            // Sydney is not a favorite, so the button fades again. Picking the favorite restores
            // full opacity.
            Assert.Equal(.30, Find<Button>("button3").Opacity);
            Do("select listBoxF Cook County Sheriff and Chicago Police");
            UntilLoaded("763");
            Assert.Equal(1, Find<Button>("button3").Opacity);
        }

        private string[] SavedFavorites()
        {
            // the app's own reload of its favorites is done, so the file is free
            Phone.Settle(TimeSpan.FromSeconds(0.5));
            using (var file = IsolatedStorageFile.GetUserStoreForApplication().OpenFile("Favorites.xml", FileMode.Open))
            {
                // Only entries with status 1 count as saved. An empty result means no active
                // favorite, not necessarily an empty file.
                return XElement.Load(file).Descendants("feed").Where(f => (string)f.Attribute("status") == "1").Select(f => (string)f.Attribute("id")).ToArray();
            }
        }

        [Fact]
        public void Play_streams_the_loaded_feed_and_stop_stops_it()
        {
            var player = Find<SmoothStreamingMediaElement>("mySmooth");
            Do("tap play");
            // The source is set as soon as play is tapped. Playing comes only after the queued
            // open has run, hence the wait.
            Assert.Equal("http://relay.radioreference.com/cook_police.mp3", player.Source.ToString());
            Until(() => player.CurrentState == "Playing");
            Assert.True(Shown("streamingtxt"));
            Do("tap stop");
            // Stop takes effect at once, so no wait is needed here.
            Assert.Equal("Stopped", player.CurrentState);
            Assert.False(Shown("streamingtxt"));
        }

        [Fact]
        public void Full_screen_map_opens_on_the_loaded_feeds_county_and_back_returns()
        {
            // This is the app bar menu item that navigates to Page1.
            Do("tap full screen map");
            Assert.IsType<Page1>(Phone.Page);
            AssertCentred(Find<Map>("map1"), 41.84, -87.82);
            Do("back");
            Assert.IsType<PanoramaPage1>(Phone.Page);

            // again with the phone's region writing numbers with a decimal comma
            InCommaRegion(() => Do("tap full screen map"));
            AssertCentred(Find<Map>("map1"), 41.84, -87.82);
        }
    }
}
