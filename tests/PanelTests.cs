/*
 * Exercises the scanner panel after a normal start against the API replacement: its code lookup,
 * the menu that switches between map and lookup, and the feedback link. Each test gets a fresh
 * launch with cleared storage and waits until the start's load shows feed 763, so panel state
 * never carries over from one test to the next.
 */
using Xunit;

namespace Police_Scanner_7.Tests
{
    // The scanner panel's code lookup, its menu, and the feedback mail; each starts once the start's load is done
    public class PanelTests : PhoneTests
    {
        public PanelTests()
        {
            Launch(Api);
            UntilLoaded("763");
        }

        [Fact]
        public void Codes_are_put_above_the_earlier_ones_and_all_codes_show_the_list_and_the_map()
        {
            // Each lookup goes through textBox1 and button2, and two codes are looked up so the
            // order of the shown results can be checked.
            Do("tap codes", "type textBox1 10-4", "tap button2", "type textBox1 10-8", "tap button2");
            Assert.Equal("10-8\nIn service/available for assignment.\n10-4\nMessage received, understood\n", Text("textBlock1"));

            // an unknown code leaves the looked up ones as they are
            Output.GetStringBuilder().Clear();
            Do("type textBox1 10-99x", "tap button2");
            Assert.StartsWith("[message box] \nEntered code is not in this database!!!", Output.ToString());
            Assert.StartsWith("10-8\n", Text("textBlock1"));

            // Clearing the output lets the StartsWith check see only the list that the next tap
            // shows.
            Output.GetStringBuilder().Clear();
            Do("tap hyperlinkButton1");
            Assert.StartsWith("[message box] \n10-7A Out of service at home.", Output.ToString());
            Assert.True(Shown("map1"));
            // After the full list the panel is back on the map, with the lookup controls hidden.
            Assert.False(Shown("button2") || Shown("textBox1") || Shown("hyperlinkButton1"));
        }

        [Fact]
        public void Menu_switches_the_scanner_panel_between_map_and_code_lookup()
        {
            Do("tap codes");
            Assert.False(Shown("map1"));
            Assert.True(Shown("button2") && Shown("textBox1") && Shown("hyperlinkButton1") && Shown("textBlock1"));
            Do("tap map");
            Assert.True(Shown("map1"));
            Assert.False(Shown("button2") || Shown("textBox1") || Shown("hyperlinkButton1") || Shown("textBlock1"));
        }

        [Fact]
        public void Feedback_opens_the_mail_composer_to_support()
        {
            Do("tap hyperlinkButton2");
            Assert.Contains("[mail] to: support@mail.example\nsubject: Police Scanner - Suggestions or Bugs\n", Output.ToString());
        }
    }
}
