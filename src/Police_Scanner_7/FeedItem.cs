namespace Police_Scanner_7
{
    // A feed of a list: its description and its RadioReference feed id
    public class FeedItem
    {
        /// <summary>
        /// Both properties stay null until set; nothing here checks them.
        /// </summary>
        public string Name { get; set; }

        public string FeedId { get; set; }
    }
}
