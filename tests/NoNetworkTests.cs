/*
 * Checks how the app behaves when it starts with its requests sent to a closed port: the failed
 * start load, play and map taps with no feed loaded, and the top ten. xUnit builds a new instance
 * for each test, so the launch and wait in the constructor run before every test. Two tests then
 * point the proxy at the API and check that a picked feed still loads.
 */
using Microsoft.Web.Media.SmoothStreaming;
using Xunit;

namespace Police_Scanner_7.Tests
{
    // The app started with no API reachable; each test starts once the start's load has failed
    public class NoNetworkTests : PhoneTests
    {
        public NoNetworkTests()
        {
            Launch(null);
            // Waiting here means every test begins with the start's load already failed.
            Until(() => Output.ToString().Contains("You are not able to reach the streaming feed"));
        }

        [Fact]
        public void Start_shows_the_network_message_and_lists_the_countries()
        {
            Assert.Contains("You are not able to reach the streaming feed", Output.ToString());
            Assert.Equal(new object[] { "United States", "Canada", "Australia" }, Items("listBox1"));
            Assert.Equal("feed id:", Text("feedidtxt"));
            PickedFeedLoadsOnceTheApiAnswers();
        }

        [Fact]
        public void Play_before_any_feed_asks_to_load_one()
        {
            Do("tap play");
            Assert.Contains("Please load feed first.", Output.ToString());
            // No stream source has been set, so nothing plays.
            Assert.Null(Find<SmoothStreamingMediaElement>("mySmooth").Source);
            Assert.False(Shown("streamingtxt"));
        }

        [Fact]
        public void Full_screen_map_without_coordinates_says_so_and_stays()
        {
            Do("tap full screen map");
            Assert.Contains("No Coordinates for this feed", Output.ToString());
            Assert.IsType<PanoramaPage1>(Phone.Page);
        }

        [Fact]
        public void Top_ten_says_no_network()
        {
            Do("tap hyperlinkButton3");
            Until(() => Text("descrtxt") == "No Network");
            Assert.Empty(Items("listBoxTopTen"));
            PickedFeedLoadsOnceTheApiAnswers();
        }
    }
}
