using Xunit;

namespace Police_Scanner_7.Tests
{
    // The app with a server that answers its requests with no XML: no feed or top ten is saved
    public class NotXmlTests : PhoneTests
    {
        public NotXmlTests()
        {
            Launch(NotXml);
        }

        [Fact]
        public void Answers_that_are_not_xml_show_the_error_and_a_feed_loads_once_the_api_answers()
        {
            Until(() => Output.ToString().Contains("OccurrredSystem.Xml.XmlException"));
            // The output is cleared so the next wait matches the top ten's error, not the start's.
            Output.GetStringBuilder().Clear();
            Do("tap hyperlinkButton3");
            Until(() => Output.ToString().Contains("OccurrredSystem.Xml.XmlException"));
            Assert.Empty(Items("listBoxTopTen"));
            PickedFeedLoadsOnceTheApiAnswers();
        }
    }
}
