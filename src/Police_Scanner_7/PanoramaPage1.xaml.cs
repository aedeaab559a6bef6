/*
 * Runs the scanner's main panorama page: on first run it copies the bundled XML files into
 * isolated storage, then it restores the last location choice and feed id and asks the remote feed
 * API for that feed's details. LoadFeed and Top10feeds each start a web request. The request's
 * callback (RespCallback or TopTen) writes the XML reply to storage and signals the shared
 * fileDownloaded event, while a thread-pool worker waits on that event, parses the saved file and
 * posts the control updates through the Dispatcher. Browsing goes from a country list to a state
 * list to a feed list, and each list is backed by a description-to-FeedItem dictionary whose Keys
 * are its items. Favorites live in Favorites.xml and are toggled by two matching handlers; every
 * access to the stored files locks on the store object. A large switch and three message boxes
 * give the meanings of radio codes.
 */
using System;
using System.Linq;
using System.Net;
using Microsoft.Phone.Controls;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Globalization;
using System.IO.IsolatedStorage;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Microsoft.Phone.Controls.Maps;
using Microsoft.Web.Media.SmoothStreaming;
using Microsoft.Phone.Shell;
using Microsoft.Phone.Tasks;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework;

namespace Police_Scanner_7
{
    public partial class PanoramaPage1 : PhoneApplicationPage
    {
        /// <summary>
        /// Id requested at start when the stored feed.xml has no feed element with status "1".
        /// Otherwise the constructor replaces it, and the feed, top-ten and favorite list handlers
        /// overwrite it before each LoadFeed call. LoadFeed's UI callback also writes it into
        /// feedidtxt.
        /// </summary>
        private string feedId = "763";
        /// <summary>
        /// Listeners, Descr, Genre, Mount and Bitrate are filled by LoadFeed's worker from the last
        /// matching attribute in the saved feed.xml, and its dispatched callback then copies them
        /// into the text blocks. Each loop assigns only when a matching element exists, so a value
        /// left from the previous feed survives when the new reply lacks it.
        /// </summary>
        private string Listeners = "";
        private string Descr = "";
        private string Genre = "";
        private string Mount = "";
        /// <summary>
        /// Read in listBox4_SelectionChanged, where the values "0" and "" make the page show
        /// OFFLINE and zero listeners right after a feed is chosen.
        /// </summary>
        private string Status = "";
        private string Bitrate = "";
        /// <summary>
        /// Lat and Lon hold county coordinates as strings and are parsed with the invariant
        /// culture. LoadFeed and BingMap_Click both treat an empty Lat as "this feed has no map
        /// position".
        /// </summary>
        private string Lat = "";
        private string Lon = "";
        /// <summary>
        /// Receives the description of the feed last shown by LoadFeed's UI callback.
        /// </summary>
        private string currentfeed = "";
        /// <summary>
        /// Starts as "yes" and is replaced during construction by the locat attribute of the last
        /// status "1" feed element in location.xml.
        /// </summary>
        private string useloc = "yes";
        /// <summary>
        /// Maps each description shown in listBox4 to its FeedItem. listBox4's ItemsSource is this
        /// dictionary's Keys, so the selected string can be looked up directly. It is rebuilt on
        /// every state selection in listBox2_SelectionChanged.
        /// </summary>
        private Dictionary<string, FeedItem> FeedNameToId;
        /// <summary>
        /// Backs listBoxTopTen in the same way. It is filled by the worker in Top10feeds after
        /// TopTen.xml has been saved.
        /// </summary>
        private Dictionary<string, FeedItem> TopTenNameToId;
        /// <summary>
        /// Backs listBoxF. It is rebuilt by Favorites and by both add/remove handlers after each
        /// change to Favorites.xml.
        /// </summary>
        private Dictionary<string, FeedItem> FavoriteNameToId;
        /// <summary>
        /// Starts unsignaled. RespCallback and TopTen call Set once per finished request, whether
        /// it succeeded or failed. Each Set lets one worker blocked in LoadFeed or Top10feeds
        /// through, and then the event resets itself. The two request kinds share this single
        /// event.
        /// </summary>
        private AutoResetEvent fileDownloaded = new AutoResetEvent(false);
        /// <summary>
        /// The callbacks write this just before calling Set, so the worker released by that Set
        /// reads the outcome of the request that woke it. When it is true, the worker returns
        /// without opening the stored file.
        /// </summary>
        private bool downloadFailed = false;
        /// <summary>
        /// User-scoped isolated storage for the app. The same instance is the lock object for every
        /// read and write of the XML files on this page, whether on the UI thread, in thread-pool
        /// workers or in web response callbacks.
        /// </summary>
        private IsolatedStorageFile store;

        // Constructor
        public PanoramaPage1()
        {
            // Must run first so that listBox1, the map, the media element and the other named
            // controls exist before the constructor fills or changes them.
            InitializeComponent();
            store = IsolatedStorageFile.GetUserStoreForApplication();

            // The bundled AllFeeds.xml, loaded by relative name, holds county elements whose
            // countryName attribute fills the first browsing list. listBox1_SelectionChanged and
            // listBox2_SelectionChanged read the same file again.
            XElement root = XElement.Load("AllFeeds.xml");
            // The query is lazy and runs while the loop below enumerates it, yielding one country
            // name per county element, duplicates included.
            var countries = from elem in root.DescendantsAndSelf()
                            where elem.Name == "county"
                            select (string)elem.Attribute("countryName");

            foreach (var country in countries)
            {
                // The Contains check keeps each country once, in first-seen document order. For
                // example, counties with countries A, B, A give the list items A, B.
                if (!this.listBox1.Items.Contains(country))
                {
                    this.listBox1.Items.Add(country);
                }
            }

            // read previous location
            lock (store)
            {
                // On first run the store has no location.xml, so the bundled copy is read and
                // written into storage. Later runs open the stored copy instead. The else branch
                // parses that copy and discards the result, so a malformed stored file throws
                // here, inside the constructor.
                if (!store.FileExists("location.xml"))
                {
                    var appData = XElement.Load("location.xml");
                    using (var file = store.OpenFile("location.xml", FileMode.Create))
                    {
                        appData.Save(file);
                    };
                }
                else using (var file = store.OpenFile("location.xml", FileMode.Open))
                    {
                        var appData = XElement.Load(file);
                    };
            }
            // A separate read-only pass takes the locat attribute from feed elements with status
            // "1". The loop leaves useloc at the last match, or at "yes" when nothing matches.
            lock (store)
            using (var isoStream = store.OpenFile("location.xml", FileMode.Open, System.IO.FileAccess.Read))
            {
                root = System.Xml.Linq.XElement.Load(isoStream);
                var locat = from elem in root.DescendantsAndSelf()
                            where elem.Name == "feed"
                                    && (string)elem.Attribute("status") == "1"
                            select (string)elem.Attribute("locat");

                foreach (var value in locat)
                {
                    useloc = value;
                }
            }

            // read previous item
            lock (store)
            {
                // The same seed-or-open step for feed.xml. RespCallback later overwrites this file
                // with each downloaded feed reply, so after the first load it holds the latest
                // reply rather than the bundled one.
                if (!store.FileExists("feed.xml"))
                {
                    var appData = XElement.Load("feed.xml");
                    using (var file = store.OpenFile("feed.xml", FileMode.Create))
                    {
                        appData.Save(file);
                    };
                }
                else using (var file = store.OpenFile("feed.xml", FileMode.Open))
                    {
                        var appData = XElement.Load(file);
                    };
            }
            // Reads the id of the last status "1" feed element in the stored reply, so the page
            // reopens on the feed whose reply was saved most recently. If none matches, the field
            // default stays.
            lock (store)
            using (var isoStream = store.OpenFile("feed.xml", FileMode.Open, System.IO.FileAccess.Read)) // Loads recent feeds from XML into memory
            {
                root = System.Xml.Linq.XElement.Load(isoStream);
                var idFeed = from elem in root.DescendantsAndSelf()
                             where elem.Name == "feed"
                             && (string)elem.Attribute("status") == "1"
                             select (string)elem.Attribute("id");

                foreach (var value in idFeed)
                {
                    feedId = value;
                }

                // LoadFeed only starts the request and queues a waiting worker, so it returns at
                // once. The lock and this read stream are released before RespCallback needs the
                // store to rewrite feed.xml. Any exception LoadFeed lets escape becomes a message
                // box instead of stopping page construction.
                try
                {
                    LoadFeed(feedId);
                }
                catch (Exception)
                {
                    MessageBox.Show("Network problem, try again");
                }
            }

            // Keep the app running under the lock screen
            PhoneApplicationService.Current.ApplicationIdleDetectionMode = IdleDetectionMode.Disabled;

            //Load favorites
            Favorites();

            //Hide favorites button
            hyperlinkButton4.Visibility = System.Windows.Visibility.Collapsed;
        }

        // Load top ten list from rr
        private void Top10feeds()
        {
            try
            {
                // Asks the API for the ten top feeds as XML. The response arrives on a callback
                // thread in TopTen, not here.
                var uri = new Uri("http://api.radioreference.com/audio/?a=feeds&top=10&type=xml&key=YOUR_API_KEY");
                var req = (HttpWebRequest)WebRequest.Create(uri);
                // The request object is passed as the async state so that TopTen can call
                // EndGetResponse on the same instance.
                req.BeginGetResponse(TopTen, req);
            }
            catch (System.Net.WebException)
            {
                // Only a WebException thrown while creating or starting the request lands here.
                // Failures reported later in the exchange are handled in TopTen.
                MessageBox.Show("Network Error, please check that you are connected to you data network.");
            }


            // The worker blocks on fileDownloaded until a callback signals, so the parse never
            // runs before TopTen.xml has been written or the download has been marked failed. The
            // event is shared with LoadFeed, and each Set releases exactly one waiting worker,
            // whichever request the signal came from.
            System.Threading.ThreadPool.QueueUserWorkItem((unusedState) =>
            {
                fileDownloaded.WaitOne();
                // After a failed download the stored TopTen.xml, if any, is left alone and the
                // top-ten list keeps its current items.
                if (downloadFailed)
                {
                    return;
                }
                try
                {
                    XElement root;

                    // Holding the lock keeps a callback from truncating the file with
                    // FileMode.Create while it is being read here.
                    lock (store)
                    using (var isoStream = store.OpenFile("TopTen.xml", FileMode.Open, System.IO.FileAccess.Read))
                    {
                        root = System.Xml.Linq.XElement.Load(isoStream);
                        // Builds description-to-FeedItem pairs from active feeds in document
                        // order. ToDictionary throws on a repeated or missing descr, and the empty
                        // catch below swallows that, along with any file or parse error, leaving
                        // the list unchanged.
                        var feeds = root.DescendantsAndSelf()
                        .Where(elem => elem.Name == "feed" && (string)elem.Attribute("status") == "1")
                        .Select(elem => new { elem, descr = (string)elem.Attribute("descr") })
                        .Select(e => new FeedItem { Name = e.descr, FeedId = (string)e.elem.Attribute("id") })
                        .ToDictionary(item => item.Name);

                        TopTenNameToId = feeds;
                        // ItemsSource may only be set on the UI thread, so the assignment is
                        // posted through the Dispatcher from this pool thread.
                        base.Dispatcher.BeginInvoke(() =>
                        {
                            this.listBoxTopTen.ItemsSource = TopTenNameToId.Keys;
                        });
                    } // end lock
                } // end try
                catch (Exception)
                {
                }
            });
        }

        // Loads favorites from the local xml into memory
        private void Favorites()
        {
            // Runs on the thread pool, so callers return before the dictionary is rebuilt.
            // button3_Click_1, AddRemove_Click and hyperlinkButton4_Click call this and carry on
            // at once, and the first two then read Favorites.xml themselves under the same lock.
            System.Threading.ThreadPool.QueueUserWorkItem((state) =>
            {
                XElement Favs;

                lock (store)
                {
                    // Seeds storage from the bundled Favorites.xml on first use. After that, only
                    // the stored copy is read, and the add/remove handlers write to it.
                    if (!store.FileExists("Favorites.xml"))
                    {
                        Favs = XElement.Load("Favorites.xml");
                        using (var file = store.OpenFile("Favorites.xml", FileMode.Create))
                        {
                            Favs.Save(file);
                        };
                    }
                    else using (var file = store.OpenFile("Favorites.xml", FileMode.Open))
                        {
                            Favs = XElement.Load(file);
                        };
                }

                // Active favorites sorted by description, so the list shows alphabetically: descr
                // values "b" and "a" appear as a, then b. A repeated or missing description makes
                // ToDictionary throw, and nothing in this work item catches it.
                FavoriteNameToId = Favs.DescendantsAndSelf()
                        .Where(elem => elem.Name == "feed" && (string)elem.Attribute("status") == "1")
                        .Select(elem => new { elem, descr = (string)elem.Attribute("descr") })
                        .OrderBy(e => e.descr)
                        .Select(e => new FeedItem { Name = e.descr, FeedId = (string)e.elem.Attribute("id") })
                        .ToDictionary(item => item.Name);

                // The list binding is posted to the UI thread because this code runs on a pool
                // thread.
                base.Dispatcher.BeginInvoke(() =>
                {
                    this.listBoxF.ItemsSource = FavoriteNameToId.Keys;
                });
            });
        }

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {

        }

        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void PhoneApplicationPage_Loaded_1(object sender, RoutedEventArgs e)
        {

        }

        private void PhoneApplicationPage_Loaded_2(object sender, RoutedEventArgs e)
        {

        }

        private void appbar_button1_Click(object sender, EventArgs e)
        {
            // Stops only while the streaming indicator is visible, which Play_Click turns on after
            // setting the source. Hiding the indicator afterwards makes a second press do nothing.
            if (streamingtxt.Visibility == System.Windows.Visibility.Visible)
            {
                mySmooth.Stop();
                streamingtxt.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        //Capture response from load feed
        private void RespCallback(IAsyncResult asyncResult)
        {
            try
            {
                // This is the same request object LoadFeed passed as state to BeginGetResponse.
                var req = (HttpWebRequest)asyncResult.AsyncState;

                // EndGetResponse throws WebException for network failures and error statuses, and
                // the outer catch handles it. A successful response is disposed when the using
                // block ends.
                using (var resp = (HttpWebResponse)req.EndGetResponse(asyncResult))
                {
                    try
                    {
                        using (Stream stream = resp.GetResponseStream())
                        {
                            // The whole reply is parsed before storage is touched. Malformed XML
                            // therefore raises XmlException while the stored feed.xml still holds
                            // the previous reply.
                            XDocument doc = XDocument.Load(stream);


                            // FileMode.Create truncates any old file. The lock keeps the
                            // constructor and LoadFeed's worker from reading a half-written file.
                            lock (store)
                            using (var isoStream = store.OpenFile("feed.xml", FileMode.Create))
                            {
                                doc.Save(isoStream);
                            }

                            // The flag is set first and Set second. The released worker reads
                            // downloadFailed only after waking, so this order guarantees it sees
                            // this request's outcome.
                            downloadFailed = false;
                            fileDownloaded.Set();  // signal that the file is done
                        }
                    }
                    catch (XmlException ex)
                    {
                        // A parse failure still signals, so a worker blocked in WaitOne returns
                        // instead of staying parked until some later request finishes.
                        downloadFailed = true;
                        fileDownloaded.Set();  // signal that no file came, so the waiting load ends
                        // This callback does not run on the UI thread, and MessageBox needs that
                        // thread, so the message is posted through the Dispatcher. The message
                        // includes the exception text.
                        base.Dispatcher.BeginInvoke(() =>
                        {
                            MessageBox.Show("Occurrred" + ex.ToString());
                        });
                    }
                }
            }
            catch (WebException)
            {
                // A network failure marks the download failed and signals, so the waiting LoadFeed
                // worker returns without reparsing the old feed.xml.
                downloadFailed = true;
                fileDownloaded.Set();  // signal that no file came, so the waiting load ends

                // Posted to the UI thread for the same reason as above. Nothing on this page
                // closes the app after the message is shown.
                base.Dispatcher.BeginInvoke(() =>
                {
                    MessageBox.Show("You are not able to reach the streaming feed, Police Scanner will close, please check you network connection and try again.");
                });

            }
        }

        //Capture response from load Top Ten feeds
        private void TopTen(IAsyncResult asyncResult)
        {

            try
            {

                // The request passed as state from Top10feeds.
                var req = (HttpWebRequest)asyncResult.AsyncState;

                using (var resp = (HttpWebResponse)req.EndGetResponse(asyncResult))
                {
                    try
                    {
                        using (Stream stream = resp.GetResponseStream())
                        {
                            // Parsed before writing, so an XmlException leaves the old TopTen.xml
                            // in place.
                            XDocument doc = XDocument.Load(stream);


                            // Saved as TopTen.xml, the file the Top10feeds worker reads once it is
                            // signaled.
                            lock (store)
                            using (var isoStream = store.OpenFile("TopTen.xml", FileMode.Create))
                            {
                                doc.Save(isoStream);
                            }


                            // Same flag-then-Set order as in RespCallback, so the released worker
                            // reads the right outcome.
                            downloadFailed = false;
                            fileDownloaded.Set();  // signal that the file is done
                        }
                    }
                    catch (XmlException ex)
                    {
                        // A parse failure still releases the waiter; the worker then returns
                        // without reading the file.
                        downloadFailed = true;
                        fileDownloaded.Set();  // signal that no file came, so the waiting load ends
                        base.Dispatcher.BeginInvoke(() =>
                        {
                            MessageBox.Show("Occurrred" + ex.ToString());
                        });
                    }
                }

                // Reached after success and also after the XmlException caught above, because that
                // catch does not leave the outer try. In both cases the status text shows "Ready".
                // Only a WebException shows "No Network" instead.
                base.Dispatcher.BeginInvoke(() =>
                {
                    descrtxt.Text = "Ready";
                });
            }
            catch (WebException)
            {
                // A network failure is signaled the same way, so no worker stays blocked on this
                // request.
                downloadFailed = true;
                fileDownloaded.Set();  // signal that no file came, so the waiting load ends

                base.Dispatcher.BeginInvoke(() =>
                {
                    descrtxt.Text = "No Network";
                });

            }
        }

        private void ListBox_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {

        }

        // Loads active feeds according to the selected state or country
        private void listBox2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            XElement root;
            // SelectedItem is null when the selection is cleared, for example by button4_Click_1.
            // Returning then keeps that reset from reloading a feed list.
            if (listBox2.SelectedItem == null)
                return;

            // This handler loads and filters the XML on the UI thread. The callback queued at the
            // end runs after the handler returns and hides the bar again.
            progressBar1.Visibility = System.Windows.Visibility.Visible;
            progressBar1.IsEnabled = true;
            progressBar1.IsIndeterminate = true;

            // This one state name is served from its own bundled file, named after the selected
            // text plus ".xml". Its feed elements are filtered on status "1" and sorted like the
            // others.
            if ((string)listBox2.SelectedItem == "Connecticutt")
            {
                root = System.Xml.Linq.XElement.Load(string.Format("{0}.xml", listBox2.SelectedItem));
                FeedNameToId = root.DescendantsAndSelf()
                      .Where(elem => elem.Name == "feed"
                          && (string)elem.Attribute("status") == "1")
                      .Select(elem => new { elem, descr = (string)elem.Attribute("descr") })
                      .OrderBy(x => x.descr)
                      .Select(x => new FeedItem { Name = x.descr, FeedId = (string)x.elem.Attribute("id") })
                      .ToDictionary(item => item.Name);
            }
            else
                if ((string)listBox2.SelectedItem == "Countrywide")
                {
                    root = System.Xml.Linq.XElement.Load("AllFeeds.xml");
                    // Sorted by description. A repeated description makes ToDictionary throw, and
                    // this handler has no catch around it.
                    FeedNameToId = root.Descendants("feed")
                            .Where(elem => (string)elem.Descendants("county").Attributes("countryName").FirstOrDefault() == (string)listBox1.SelectedItem)
                            .Select(elem => new { elem, descr = (string)elem.Attribute("descr") })
                            .OrderBy(x => x.descr)
                            .Select(x => new FeedItem { Name = x.descr, FeedId = (string)x.elem.Attribute("id") })
                                .ToDictionary(item => item.Name);
                }
                else
                {
                    // For every other entry, a feed is kept when the stateName of its first county
                    // descendant equals the selected text. A feed without county children yields
                    // null and never matches. These two branches do not filter on status.
                    root = System.Xml.Linq.XElement.Load("AllFeeds.xml");
                    FeedNameToId = root.Descendants("feed")
                          .Where(elem => (string)elem.Descendants("county").Attributes("stateName").FirstOrDefault() == (string)listBox2.SelectedItem)
                          .Select(elem => new { elem, descr = (string)elem.Attribute("descr") })
                          .OrderBy(x => x.descr)
                          .Select(x => new FeedItem { Name = x.descr, FeedId = (string)x.elem.Attribute("id") })
                              .ToDictionary(item => item.Name);
                }
            // Swaps the browsing lists for the feed list and hides the progress bar. The user
            // returns through button4_Click_1.
            base.Dispatcher.BeginInvoke(() =>
            {
                listBox4.ItemsSource = this.FeedNameToId.Keys;
                listBox4.Visibility = System.Windows.Visibility.Visible;
                listBox1.Visibility = System.Windows.Visibility.Collapsed;
                listBox2.Visibility = System.Windows.Visibility.Collapsed;
                progressBar1.Visibility = System.Windows.Visibility.Collapsed;
                progressBar1.IsEnabled = false;
                progressBar1.IsIndeterminate = false;
            });
        }

        // Loads states according to action at listbox1
        private void listBox1_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {

            // A cleared selection, as made by button4_Click_1, returns before any work starts.
            if (listBox1.SelectedItem == null)
                return;

            progressBar1.Visibility = System.Windows.Visibility.Visible;
            progressBar1.IsEnabled = true;
            progressBar1.IsIndeterminate = true;

            // Read here on the UI thread, because the worker below must not touch the control.
            string countryName = (string)listBox1.SelectedItem;

            // The XML is parsed on the thread pool so the page stays responsive. The results come
            // back through the Dispatcher.
            System.Threading.ThreadPool.QueueUserWorkItem((state) =>
            {
                XElement root = System.Xml.Linq.XElement.Load("AllFeeds.xml");

                // Sorted state names of the counties in the chosen country, with duplicates
                // dropped. Distinct keeps first occurrences in their sorted order, so B, A, B
                // becomes A, B. A county without stateName adds a null entry.
                string[] stateNames = root.DescendantsAndSelf()
                .Where(elem => elem.Name == "county" && (string)elem.Attribute("countryName") == countryName)
                                .Select(elem => new { elem, stateName = (string)elem.Attribute("stateName") })
                                .Select(x => x.stateName)
                                .OrderBy(stateName => stateName)
                                .Distinct()
                                .ToArray();

                base.Dispatcher.BeginInvoke(() =>
                {
                    // this.Visibility is the page's own visibility, which is Visible while the
                    // page is shown, so this line shows listBox2.
                    this.listBox2.Visibility = this.Visibility;
                    this.listBox2.ItemsSource = stateNames;
                    this.listBox1.Visibility = System.Windows.Visibility.Collapsed;
                    // button4 is shown together with the state list; button4_Click_1 hides it
                    // again when going back to the country list.
                    button4.Visibility = System.Windows.Visibility.Visible;

                    progressBar1.Visibility = System.Windows.Visibility.Collapsed;
                    progressBar1.IsEnabled = false;
                    progressBar1.IsIndeterminate = false;

                });
            });
        }

        private void Foo(object state)
        {
        }

        // This is the feed loader
        private void LoadFeed(string feedId)
        {
            try
            {

                // Selects PanoramaPageDefault as the panorama's default item, bringing that
                // section into view whenever a feed starts loading.
                PanoramaPageDefault.DefaultItem = PanoramaPageDefault;

                // Hides the streaming indicator while the displayed feed is replaced. The media
                // element's current source is not stopped here.
                streamingtxt.Visibility = System.Windows.Visibility.Collapsed;

                // feedId is appended to the query without escaping. Its values come from the
                // dictionaries or from the stored XML.
                var uri = new Uri("http://api.radioreference.com/audio/?a=feed&feedId=" + feedId + "&type=xml&key=YOUR_API_KEY");
                var req = (HttpWebRequest)WebRequest.Create(uri);
                // RespCallback receives the reply on another thread and saves it as feed.xml
                // before signaling.
                req.BeginGetResponse(RespCallback, req);

            }
            catch (Exception)
            {
                // Catches failures while creating or starting the request. The worker below is
                // queued in either case.
                MessageBox.Show("You are having data problems...");
            }

            // The worker waits for a callback's signal, so feed.xml holds the new reply before it
            // is parsed.
            System.Threading.ThreadPool.QueueUserWorkItem((unusedState) =>
            {
                fileDownloaded.WaitOne();
                // On failure, the fields and controls keep the previous feed's values.
                if (downloadFailed)
                {
                    return;
                }

                XElement root;
                // The read happens under the lock so a callback cannot truncate the file during
                // it. After the using block the parsed tree is held in memory and the file is
                // released.
                lock (store)
                using (var isoStream = store.OpenFile("feed.xml", FileMode.Open, System.IO.FileAccess.Read))
                {
                    root = System.Xml.Linq.XElement.Load(isoStream);
                }

                // Each of these queries selects feed elements with status "1", and its loop keeps
                // the last value. With one such element the field takes that feed's attribute;
                // with none it keeps its earlier value.
                var mount = from elem in root.DescendantsAndSelf()
                            where elem.Name == "feed"
                                 && (string)elem.Attribute("status") == "1"
                            select (string)elem.Attribute("mount");

                foreach (var value in mount)
                {
                    Mount = value;
                }


                var listeners = from elem in root.DescendantsAndSelf()
                                where elem.Name == "feed"
                                     && (string)elem.Attribute("status") == "1"
                                select (string)elem.Attribute("listeners");

                foreach (var value in listeners)
                {
                    Listeners = value;
                }

                var desc = from elem in root.DescendantsAndSelf()
                           where elem.Name == "feed"
                                 && (string)elem.Attribute("status") == "1"
                           select (string)elem.Attribute("descr");

                foreach (var value in desc)
                {
                    Descr = value;
                }


                var genre = from elem in root.DescendantsAndSelf()
                            where elem.Name == "feed"
                                 && (string)elem.Attribute("status") == "1"
                            select (string)elem.Attribute("genre");

                foreach (var value in genre)
                {
                    Genre = value;
                }


                // Coordinates come from county elements of type "County", not from the feed
                // element. With two such counties, the second one's lat and lon win.
                var lat = from elem in root.DescendantsAndSelf()
                          where elem.Name == "county"
                                && (string)elem.Attribute("type") == "County"
                          select (string)elem.Attribute("lat");

                foreach (var value in lat)
                {
                    Lat = value;
                }

                var lon = from elem in root.DescendantsAndSelf()
                          where elem.Name == "county"
                                && (string)elem.Attribute("type") == "County"
                          select (string)elem.Attribute("lon");

                foreach (var value in lon)
                {
                    Lon = value;
                }


                var bitrate = from elem in root.DescendantsAndSelf()
                              where elem.Name == "feed"
                                 && (string)elem.Attribute("status") == "1"
                              select (string)elem.Attribute("bitrate");

                foreach (var value in bitrate)
                {
                    Bitrate = value;
                }


                // Same filter and attribute as the mount query above, so Mount is written again
                // with the same value.
                var streamMount = from elem in root.DescendantsAndSelf()
                                  where elem.Name == "feed"
                                  && (string)elem.Attribute("status") == "1"
                                  select (string)elem.Attribute("mount");

                foreach (var value in streamMount)
                {
                    Mount = value;
                }

                // All control updates run on the UI thread. For example, Listeners "12" shows "12
                // listeners" and Bitrate "16" shows "16 kbps".
                base.Dispatcher.BeginInvoke(() =>
                {
                    listenerstxt.Text = Listeners + " listeners";
                    bitratetxt.Text = Bitrate + " kbps";
                    descrtxt.Text = Descr;
                    // After this assignment feedidtxt no longer shows its initial "feed id:" text.
                    // Play_Click tests for that text to decide whether a feed has loaded.
                    feedidtxt.Text = feedId;
                    genretxt.Text = Genre;
                    currentfeed = Descr;

                    // Copies the page's Visible state to the favorites button, so it appears once
                    // a feed is loaded.
                    button3.Visibility = this.Visibility;

                    // Full opacity marks the feed as already a favorite and 0.30 marks it as not
                    // one. The add/remove handlers set the same two values, and the test compares
                    // description text only.
                    if (listBoxF.Items.Contains(Descr))
                    {
                        button3.Opacity = 1;
                    }
                    else
                    {
                        button3.Opacity = .30;
                    }

                    // An empty Lat skips the map update, so the earlier pin and centre stay.
                    if (Lat != "")
                    {
                        //set device map to act preety
                        map1.ZoomLevel = 2;
                        // Earlier layers are removed first so that only one siren pin is shown.
                        map1.Children.Clear();
                        // The invariant culture makes the dot the decimal separator whatever the
                        // phone's locale, so "41.5" parses as 41.5 even where a comma is normal. A
                        // non-numeric string throws here on the UI thread.
                        map1.Center = new System.Device.Location.GeoCoordinate(Convert.ToDouble(Lat, CultureInfo.InvariantCulture), Convert.ToDouble(Lon, CultureInfo.InvariantCulture));
                        MapLayer layer = new MapLayer();
                        Image image = new Image();
                        image.Source = new BitmapImage(new Uri("siren.png", UriKind.Relative));

                        // The pin is slightly transparent, and Stretch.None keeps the image at its
                        // own pixel size at every zoom level.
                        image.Opacity = .80;
                        image.Stretch = System.Windows.Media.Stretch.None;
                        Microsoft.Phone.Controls.Maps.Platform.Location location = new Microsoft.Phone.Controls.Maps.Platform.Location
                        {
                            Latitude = Convert.ToDouble(Lat, CultureInfo.InvariantCulture),
                            Longitude = Convert.ToDouble(Lon, CultureInfo.InvariantCulture)
                        };

                        // PositionOrigin.Center puts the middle of the image on the coordinate
                        // rather than its top-left corner.
                        layer.AddChild(image, location, PositionOrigin.Center);
                        map1.Children.Add(layer);
                    }

                });
            });

        }

        // Capture event from load feed from list box and calls for loadFeed
        private void listBox4_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (listBox4.SelectedItem == null)
                return;

            // Clearing the other lists fires their handlers with a null selection, and those
            // handlers return early. It also lets the same entry in those lists be chosen again
            // later and raise SelectionChanged.
            listBoxF.SelectedItem = null;
            listBoxTopTen.SelectedItem = null;

            // The keys of FeedNameToId are exactly this list's items, so the indexer finds the
            // selected string.
            feedId = FeedNameToId[(string)listBox4.SelectedItem].FeedId;

            // Returns right away. The feed's real description and listener count arrive later
            // through the Dispatcher.
            LoadFeed(feedId);

            // These checks run before the download finishes. The texts read OFFLINE and 0 until
            // LoadFeed's UI callback, after a successful download, writes the new values over
            // them.
            if (Status == "0")
            {
                Descr = "OFFLINE";
                Listeners = "0";
                descrtxt.Text = Descr;
                listenerstxt.Text = Listeners;
            }

            if (Status == "")
            {
                Descr = "OFFLINE";
                Listeners = "0";
                descrtxt.Text = Descr;
                listenerstxt.Text = Listeners;
            }
        }

        //Pause/Stop listening
        private void Button_Click_On(object sender, RoutedEventArgs e)
        {
            // Pause keeps the source, so button4_Click's Play resumes the same stream. The
            // indicator is hidden as for Stop.
            mySmooth.Pause();
            streamingtxt.Visibility = System.Windows.Visibility.Collapsed;
        }

        private void descrtxt_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {

        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {

        }

        //Top ten list events
        private void listBoxTopTen_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (listBoxTopTen.SelectedItem == null)
                return;

            // Clears the other two lists; their handlers see null and return without loading
            // anything.
            listBoxF.SelectedItem = null;
            listBox4.SelectedItem = null;

            // The keys of TopTenNameToId are this list's items, so the selected text is always a
            // key.
            feedId = TopTenNameToId[(string)listBoxTopTen.SelectedItem].FeedId;

            LoadFeed(feedId);

        }

        //Display codes
        private void button3_Click(object sender, RoutedEventArgs e)
        {
            // Shows one fixed reference text. The same text is the default message of the lookup
            // switch and the message in hyperlinkButton1_Click, so keeping the three alike means
            // editing all three.
            MessageBox.Show("10-7A Out of service at home." +
                "\n10-7B Out of service - personal." +
                "\n10-7od Out of service - off duty" +
                "\n10-8 In service/available for" + '\n' +
                " assignment." +
                "\n10-9 Repeat last transmission." +
                "\n10-10 Off duty." +
                "\n10-10A Off duty at home." +
                "\n10-11 Identify this frequency." +
                "\n10-12 Visitors are present (be discrete)." +
                "\n10-13 Advise weather and road conditions." +
                "\n10-14 Citizen holding suspect." +
                "\n10-15 Prisoner in custody." +
                "\n10-16 Pick up prisoner." +
                "\n10-17 Request for gasoline." +
                "\n10-18 Equipment exchange." +
                "\n10-19 Return/returning to the station." +
                "\n10-20 Location?" +
                "\n10-21 Telephone:______" +
                "\n10-21a Advise home that I will return at ______." +
                "\n10-21b Phone your home" +
                "\n10-21r Phone radio dispatch" +
                "\n10-22 Disregard the last assignment." +
                "\n10-22c Leave area if all secure." +
                "\n10-23 Standby." +
                "\n10-24 Request car-to-car transmission." +
                "\n10-25 Do you have contact with _______?" +
                "\n10-26 Clear." +
                "\n10-27 Driver's license check." +
                "\n10-28 Vehicle registration request." +
                "\n10-29 Check warrants.[vehicle] (PIN,SVS)" +
                "\n10-29a Check wants/warrants [subject] (PIN)" +
                "\n10-29c Check complete [subject]" +
                "\n10-29f The subject is wanted for a felony." +
                "\n10-29h aution - severe hazard potential." +
                "\n10-29r Check wants/record [subject PIN,CJIC)" +
                "\n10-29m The subject is wanted for a misdemeanor." +
                "\n10-29v The vehicle wanted in " + '\n' +
                "onnection W/crime." +
                "\n10-30 Does not conform to regulations." +
                "\n10-32 Drowning." +
                "\n10-33 Alarm sounding." +
                "\n10-34 Assist at office." +
                "\n10-35 Time check." +
                "\n10-36 Confidential information." +
                "\n10-37 Identify the operator." +
                "\n10-39 Can ______ come to the radio?" +
                "\n10-40 Is ______ available for a telephone call?" +
                "\n10-42 Check on the welfare of/at " + '\n' +
                "10-43 Call a doctor." +
                "\n10-45 What is the condition of the patient?" +
                "\n10-45A Condition of patient is good." +
                "\n10-45B Condition of patient is serious." +
                "\n10-45C Condition of patient is critical." +
                "\n10-45D Patient is deceased." +
                "\n10-46 Sick person [ambulance enroute]" +
                "\n10-48 Ambulance transfer call" +
                "\n10-49 Proceed to/Enroute to ______." +
                "\n10-50 under influence of narcotics/Take a report." +
                "\n10-51 Subject is drunk." +
                "\n10-52 Resuscitator is needed." +
                "\n10-53 Person down." +
                "\n10-54 Possible dead body." +
                "\n10-55 Coroner's case." +
                "\n10-56 Suicide." +
                "\n10-56A Suicide attempt." +
                "\n10-57 Firearm discharged." +
                "\n10-58 Garbage complaint" +
                "\n10-59 Security check./Malicious mischief" +
                "\n10-60 Lock out." +
                "\n10-61 Miscellaneous public service." +
                "\n10-62 Meet a citizen." +
                "\n10-62A Take a report from a citizen." +
                "\n10-62B Civil standby." +
                "\n10-63 Prepare to copy." +
                "\n10-64 Found property." +
                "\n10-65 Missing person" +
                "\n10-66 Suspicious person." +
                "\n10-67 Person calling for help." +
                "\n10-68 Call for police made via telephone." +
                "\n10-70 Prowler." +
                "\n10-71 Shooting." +
                "\n10-72 Knifing." +
                "\n10-73 How do you receive?" +
                "\n10-79 Bomb threat." +
                "\n10-80 Explosion." +
                "\n10-86 Any traffic?" +
                "\n10-87 Meet the officer at ______." +
                "\n10-88 Fill with the officer/Assume your post." +
                "\n10-91 Animal." +
                "\n10-91a Stray." +
                "\n10-91b Noisy animal." +
                "\n10-91c Injured animal." +
                "\n10-91d Dead animal." +
                "\n10-91e Animal bite." +
                "\n10-91g Animal pickup." +
                "\n10-91h Stray horse" +
                "\n10-91j Pickup/collect ______." +
                "\n10-91L Leash law violation." +
                "\n10-91V Vicious animal." +
                "\n10-95 pedestrian/ Requesting an I.D./Techunit." +
                "\n10-96 Out of vehicle-ped. send backup" +
                "\n10-97 Arrived at the scene." +
                "\n10-98 Available for assignment." +
                "\n10-99 Open police garage door." +
    "\n10-100 Civil disturbance - Mutual aid standby." +
                "\n10-101 Civil disturbance - Mutual aid request." +
                "\n" +
                "\n*************" +
                "\n11-00 Codes" +
                "\n*************" +
                "\n" +
                "\n11-10 Take a report." +
                "\n11-24 Abandoned automobile." +
                "\n11-25 Traffic hazard." +
                "\n11-26 Abandoned bicycle." +
                "\n11-27 10-27 with the driver being held." +
                "\n11-28 10-28 with the driver being held." +
                "\n11-40 Advise if an ambulance is needed." +
                "\n11-41 An ambulance is needed." +
                "\n11-42 No ambulance is needed." +
                "\n11-48 Furnish transportation." +
                "\n11-51 Escort." +
                "\n11-52 Funeral detail." +
                "\n11-54 Suspicious vehicle." +
                "\n11-55 Officer is being followed by automobile." +
                "\n11-56 Officer is being followed by auto containing dangerous persons." +
                "\n11-57 An unidentified auto appeared at the scene of the assignment." +
                "\n11-58 Radio traffic is being monitored. Phone all non-routine messages." +
                "\n11-59 Give intensive attention to high hazard/business areas." +
                "\n11-60 Attack in a high hazard area." +
                "\n11-65 Signal light is out." +
                "\n11-66 Defective traffic light." +
                "\n11-71 Fire." +
                "\n11-78 Aircraft accident." +
                "\n11-79 Accident - ambulance dispatched." +
                "\n11-80 Accident - major injuries." +
                "\n11-81 Accident - minor injuries." +
                "\n11-82 Accident - no injuries." +
                "\n11-83 Accident - no details." +
                "\n11-84 Direct traffic." +
                "\n11-85 Tow truck required." +
                "\n11-94 Pedestrian stop." +
                "\n11-95 Routine traffic stop." +
                "\n11-96 Checking a suspicious vehicle." +
                "\n11-97 Time/security check on patrol vehicles." +
                "\n11-98 Meet:______" +
                "\n11-99 Officer needs help." +
                "\n" +
                "\n******************" +
                "\n900 Series Codes" +
                "\n******************" +
                "\n" +
                "\n904 Fire." +
                "\n904A Automobile fire." +
                "\n904B Building fire." +
                "\n904G Grass fire." +
                "\n909 Traffic problem; police needed." +
                "\n910 Can handle this detail." +
                "\n925 Suspicious vehicle." +
                "\n932 Turn on _______ mobile relay at _______." +
                "\n933 Turn off mobile relay." +
                "\n949 Burning inspection at _______." +
                "\n950 Control burn in progress/about to begin/ended." +
                "\n951 Need fire investigator." +
                "\n952 Report on conditions." +
                "\n953 Investigate smoke." +
                "\n953A Investigate gas.n/954 Off the air at the scene of the fire." +
                "\n955 Fire is under control." +
                "\n956 Assignment not finished." +
                "\n957 Delayed response of __ minutes." +
                "\n980 Restrict calls to emergency only." +
                "\n981 Resume normal traffic." +
                "\n1000 Plane crash" +
                "\n3000 Road block" +
                "\n" +
                "\n*************" +
                "\nOther Codes" +
                "\n*************" +
                "\n" +
                "\nCode 1 Do so at your convenience." +
                "\nCode 2 Urgent." +
                "\nCode 3 Emergency/lights and siren." +
                "\nCode 4 No further assistance is needed." +
                "\nCode 5 Stakeout." +
                "\nCode 6 Responding from a long distance." +
                "\nCode 7 Mealtime." +
                "\nCode 8 Request cover/backup." +
                "\nCode 9 Set up a roadblock." +
                "\nCode 10 Bomb threat" +
                "\nCode 12 Notify news media" +
                "\nCode 20 Officer needs assistance" +
                "\nCode 22 Restricted radio traffic" +
                "\nCode 30 Officer needs HELP - EMERGENCY!" +
                "\nCode 33 Mobile emergency - clear this radio channel." +
                "\nCode 43 TAC forces committed. AID Public Safety Assistance ");
        }

        private void mySmooth_MediaOpened(object sender, RoutedEventArgs e)
        {
            // Play_Click only sets Source. Playback starts here once the element reports that the
            // stream has opened.
            this.mySmooth.Play();
        }

        //Codes details

        private void button2_Click_1(object sender, RoutedEventArgs e)
        {
            // Exact, case-sensitive match on the typed text. Extra spaces or other casing fall to
            // default unless a variant label exists, as for 10-7A and 10-7a.
            switch (textBox1.Text)
            {
                case "10-0":
                    // Each hit puts the code and its meaning in front of the existing text, so the
                    // newest lookup is on top. For example, an empty textBlock1 and input "10-0"
                    // give "10-0", a newline, "Caution" and a final newline; a later "10-1" puts
                    // its two lines above those.
                    textBlock1.Text = textBox1.Text + "\nCaution\n" + textBlock1.Text;
                    break;
                case "10-1":
                    textBlock1.Text = textBox1.Text + "\nReception poor\n" + textBlock1.Text;
                    break;
                case "10-2":
                    textBlock1.Text = textBox1.Text + "\nReception good\n" + textBlock1.Text;
                    break;
                case "10-3":
                    textBlock1.Text = textBox1.Text + "\nStop transmition\n" + textBlock1.Text;
                    break;
                case "10-5":
                    textBlock1.Text = textBox1.Text + "\nRepeat message\n" + textBlock1.Text;
                    break;
                case "10-6":
                    textBlock1.Text = textBox1.Text + "\nChange channel\n" + textBlock1.Text;
                    break;
                case "10-4":
                    textBlock1.Text = textBox1.Text + "\nMessage received, understood\n" + textBlock1.Text;
                    break;
                // Stacked labels share one body, so either casing of the suffix gives the same
                // meaning.
                case "10-7A":
                case "10-7a":
                    textBlock1.Text = textBox1.Text + "\nOut of service at home.\n" + textBlock1.Text;
                    break;
                case "10-7B":
                case "10-7b":
                    textBlock1.Text = textBox1.Text + "\nOut of service - personal. \n" + textBlock1.Text;
                    break;
                case "10-7od":
                case "10-7OD":
                    textBlock1.Text = textBox1.Text + "\nOut of service - off duty\n" + textBlock1.Text;
                    break;
                case "10-8":
                    textBlock1.Text = textBox1.Text + "\nIn service/available for assignment.\n" + textBlock1.Text;
                    break;
                case "10-9":
                    textBlock1.Text = textBox1.Text + "\nRepeat last transmission.\n" + textBlock1.Text;
                    break;
                case "10-10":
                    textBlock1.Text = textBox1.Text + "\nOff duty.\n" + textBlock1.Text;
                    break;
                case "10-10A":
                case "10-10a":
                    textBlock1.Text = textBox1.Text + "\nOff duty at home.\n" + textBlock1.Text;
                    break;
                case "10-11":
                    textBlock1.Text = textBox1.Text + "\nIdentify this frequency. \n" + textBlock1.Text;
                    break;
                case "10-12":
                    textBlock1.Text = textBox1.Text + "\nVisitors are present (be discrete). \n" + textBlock1.Text;
                    break;
                case "10-13":
                    textBlock1.Text = textBox1.Text + "\nAdvise weather and road conditions. \n" + textBlock1.Text;
                    break;
                case "10-14":
                    textBlock1.Text = textBox1.Text + "\nCitizen holding suspect.\n" + textBlock1.Text;
                    break;
                case "10-15":
                    textBlock1.Text = textBox1.Text + "\nPrisoner in custody.\n" + textBlock1.Text;
                    break;
                case "10-16":
                    textBlock1.Text = textBox1.Text + "\nPick up prisoner. \n" + textBlock1.Text;
                    break;
                case "10-17":
                    textBlock1.Text = textBox1.Text + "\nRequest for gasoline.\n" + textBlock1.Text;
                    break;
                case "10-18":
                    textBlock1.Text = textBox1.Text + "\nEquipment exchange.\n" + textBlock1.Text;
                    break;
                case "10-19":
                    textBlock1.Text = textBox1.Text + "\nReturn/returning to the station.\n" + textBlock1.Text;
                    break;
                case "10-20":
                    textBlock1.Text = textBox1.Text + "\nLocation.\n" + textBlock1.Text;
                    break;
                case "10-21":
                    textBlock1.Text = textBox1.Text + "\nTelephone:______ \n" + textBlock1.Text;
                    break;
                case "10-21a":
                    textBlock1.Text = textBox1.Text + "\nAdvise home that I will return at ______. \n" + textBlock1.Text;
                    break;
                case "10-21b":
                    textBlock1.Text = textBox1.Text + "\nPhone your home \n" + textBlock1.Text;
                    break;
                case "10-21r":
                    textBlock1.Text = textBox1.Text + "\nPhone radio dispatch \n" + textBlock1.Text;
                    break;
                case "10-22":
                    textBlock1.Text = textBox1.Text + "\nDisregard the last assignment. \n" + textBlock1.Text;
                    break;
                case "10-22c":
                    textBlock1.Text = textBox1.Text + "\nLeave area if all secure. \n" + textBlock1.Text;
                    break;
                case "10-23":
                    textBlock1.Text = textBox1.Text + "\nStandby. \n" + textBlock1.Text;
                    break;
                case "10-24":
                    textBlock1.Text = textBox1.Text + "\nRequest car-to-car transmission.\n" + textBlock1.Text;
                    break;
                case "10-25":
                    textBlock1.Text = textBox1.Text + "\nDo you have contact with _______? \n" + textBlock1.Text;
                    break;
                case "10-26":
                    textBlock1.Text = textBox1.Text + "\nClear. \n" + textBlock1.Text;
                    break;
                case "10-27":
                    textBlock1.Text = textBox1.Text + "\nDriver's license check.\n" + textBlock1.Text;
                    break;
                case "10-29":
                    textBlock1.Text = textBox1.Text + "\nCheck wants/warrants.[vehicle] (PIN,SVS).\n" + textBlock1.Text;
                    break;
                case "10-29a":
                    textBlock1.Text = textBox1.Text + "\nCheck wants/warrants [subject] (PIN).\n" + textBlock1.Text;
                    break;
                case "10-29c":
                    textBlock1.Text = textBox1.Text + "\nCheck complete [subject] \n" + textBlock1.Text;
                    break;
                case "10-29f":
                    textBlock1.Text = textBox1.Text + "\nThe subject is wanted for a felony.\n" + textBlock1.Text;
                    break;
                case "10-29h":
                    textBlock1.Text = textBox1.Text + "\nCaution - severe hazard potential.\n" + textBlock1.Text;
                    break;
                case "10-29r":
                    textBlock1.Text = textBox1.Text + "\nCheck wants/record [subject PIN,CJIC).\n" + textBlock1.Text;
                    break;
                case "10-29m":
                    textBlock1.Text = textBox1.Text + "\nThe subject is wanted for a misdemeanor.\n" + textBlock1.Text;
                    break;
                case "10-29v":
                    textBlock1.Text = textBox1.Text + "\nThe vehicle wanted in connection W/crime.\n" + textBlock1.Text;
                    break;
                case "10-30":
                    textBlock1.Text = textBox1.Text + "\nDoes not conform to regulations.\n" + textBlock1.Text;
                    break;
                case "10-32":
                    textBlock1.Text = textBox1.Text + "\nDrowning.\n" + textBlock1.Text;
                    break;
                case "10-33":
                    textBlock1.Text = textBox1.Text + "\nAlarm sounding.\n" + textBlock1.Text;
                    break;
                case "10-34":
                    textBlock1.Text = textBox1.Text + "\nAssist at office.\n" + textBlock1.Text;
                    break;
                case "10-35":
                    textBlock1.Text = textBox1.Text + "\nTime check. \n" + textBlock1.Text;
                    break;
                case "10-36":
                    textBlock1.Text = textBox1.Text + "\nConfidential information. \n" + textBlock1.Text;
                    break;
                case "10-37":
                    textBlock1.Text = textBox1.Text + "\nIdentify the operator. \n" + textBlock1.Text;
                    break;
                case "10-39":
                    textBlock1.Text = textBox1.Text + "\nCan ______ come to the radio?\n" + textBlock1.Text;
                    break;
                case "10-40":
                    textBlock1.Text = textBox1.Text + "\nIs ______ available for a telephone call? \n" + textBlock1.Text;
                    break;
                case "10-42":
                    textBlock1.Text = textBox1.Text + "\nCheck on the welfare of/at ______. \n" + textBlock1.Text;
                    break;
                case "10-43":
                    textBlock1.Text = textBox1.Text + "\nCall a doctor. \n" + textBlock1.Text;
                    break;
                case "10-45":
                    textBlock1.Text = textBox1.Text + "\nWhat is the condition of the patient?\n" + textBlock1.Text;
                    break;
                case "10-45A":
                    textBlock1.Text = textBox1.Text + "\nCondition of patient is good.\n" + textBlock1.Text;
                    break;
                case "10-45B":
                    textBlock1.Text = textBox1.Text + "\nCondition of patient is serious.\n" + textBlock1.Text;
                    break;
                case "10-45C":
                    textBlock1.Text = textBox1.Text + "\nCondition of patient is critical.\n" + textBlock1.Text;
                    break;
                case "10-45D":
                    textBlock1.Text = textBox1.Text + "\nPatient is deceased.\n" + textBlock1.Text;
                    break;
                case "10-46":
                    textBlock1.Text = textBox1.Text + "\nSick person [ambulance enroute] \n" + textBlock1.Text;
                    break;
                case "10-48":
                    textBlock1.Text = textBox1.Text + "\nAmbulance transfer call\n" + textBlock1.Text;
                    break;
                case "10-49":
                    textBlock1.Text = textBox1.Text + "\nProceed to/Enroute to ______.\n" + textBlock1.Text;
                    break;
                case "10-50":
                    textBlock1.Text = textBox1.Text + "\nunder influence of narcotics/Take a report.\n" + textBlock1.Text;
                    break;
                case "10-51":
                    textBlock1.Text = textBox1.Text + "\nSubject is drunk.\n" + textBlock1.Text;
                    break;
                case "10-52":
                    textBlock1.Text = textBox1.Text + "\nResuscitator is needed.\n" + textBlock1.Text;
                    break;
                case "10-53":
                    textBlock1.Text = textBox1.Text + "\nPerson down.\n" + textBlock1.Text;
                    break;
                case "10-54":
                    textBlock1.Text = textBox1.Text + "\nPossible dead body.\n" + textBlock1.Text;
                    break;
                case "10-55":
                    textBlock1.Text = textBox1.Text + "\nCoroner's case.\n" + textBlock1.Text;
                    break;
                case "10-56":
                    textBlock1.Text = textBox1.Text + "\nSuicide.\n" + textBlock1.Text;
                    break;
                case "10-57":
                    textBlock1.Text = textBox1.Text + "\nFirearm discharged. \n" + textBlock1.Text;
                    break;
                case "10-58":
                    textBlock1.Text = textBox1.Text + "\nGarbage complaint \n" + textBlock1.Text;
                    break;
                case "10-59":
                    textBlock1.Text = textBox1.Text + "\nSecurity check./Malicious mischief\n" + textBlock1.Text;
                    break;
                case "10-60":
                    textBlock1.Text = textBox1.Text + "\nLock out.\n" + textBlock1.Text;
                    break;
                case "10-61":
                    textBlock1.Text = textBox1.Text + "\nMiscellaneous public service. \n" + textBlock1.Text;
                    break;
                case "10-62":
                    textBlock1.Text = textBox1.Text + "\nMeet a citizen.\n" + textBlock1.Text;
                    break;
                case "10-62A":
                    textBlock1.Text = textBox1.Text + "\nTake a report from a citizen.\n" + textBlock1.Text;
                    break;
                case "10-62B":
                    textBlock1.Text = textBox1.Text + "\nTake a report from a citizen.\n" + textBlock1.Text;
                    break;
                case "10-63":
                    textBlock1.Text = textBox1.Text + "\nPrepare to copy.\n" + textBlock1.Text;
                    break;
                case "10-64":
                    textBlock1.Text = textBox1.Text + "\nFound property. \n" + textBlock1.Text;
                    break;
                case "10-65":
                    textBlock1.Text = textBox1.Text + "\nMissing person \n" + textBlock1.Text;
                    break;
                case "10-66":
                    textBlock1.Text = textBox1.Text + "\nMissing person \n" + textBlock1.Text;
                    break;
                case "10-67":
                    textBlock1.Text = textBox1.Text + "\nPerson calling for help.\n" + textBlock1.Text;
                    break;
                case "10-68":
                    textBlock1.Text = textBox1.Text + "\nCall for police made via telephone.\n" + textBlock1.Text;
                    break;
                case "10-70":
                    textBlock1.Text = textBox1.Text + "\nProwler. \n" + textBlock1.Text;
                    break;
                case "10-71":
                    textBlock1.Text = textBox1.Text + "\nShooting.\n" + textBlock1.Text;
                    break;
                case "10-72":
                    textBlock1.Text = textBox1.Text + "\nKnifing.\n" + textBlock1.Text;
                    break;
                case "10-73":
                    textBlock1.Text = textBox1.Text + "\nHow do you receive? \n" + textBlock1.Text;
                    break;
                case "10-79":
                    textBlock1.Text = textBox1.Text + "\nBomb threat. \n" + textBlock1.Text;
                    break;
                case "10-80":
                    textBlock1.Text = textBox1.Text + "\nExplosion.\n" + textBlock1.Text;
                    break;
                case "10-86":
                    textBlock1.Text = textBox1.Text + "\nAny traffic? \n" + textBlock1.Text;
                    break;
                case "10-87":
                    textBlock1.Text = textBox1.Text + "\nMeet the officer at ______. \n" + textBlock1.Text;
                    break;
                case "10-88":
                    textBlock1.Text = textBox1.Text + "\nFill with the officer/Assume your post. \n" + textBlock1.Text;
                    break;
                case "10-91":
                    textBlock1.Text = textBox1.Text + "\nFill with the officer/Assume your post. \n" + textBlock1.Text;
                    break;
                case "10-91a":
                    textBlock1.Text = textBox1.Text + "\nStray. \n" + textBlock1.Text;
                    break;
                // The label is matched exactly as written, so only input spelled the same way
                // reaches this case.
                case "10-9b1":
                    textBlock1.Text = textBox1.Text + "\nNoisy animal.\n" + textBlock1.Text;
                    break;
                case "10-91c":
                    textBlock1.Text = textBox1.Text + "\nInjured animal.\n" + textBlock1.Text;
                    break;
                case "10-91d":
                    textBlock1.Text = textBox1.Text + "\nDead animal.\n" + textBlock1.Text;
                    break;
                case "10-91e":
                    textBlock1.Text = textBox1.Text + "\nAnimal bite.\n" + textBlock1.Text;
                    break;
                case "10-91g":
                    textBlock1.Text = textBox1.Text + "\nAnimal pickup.\n" + textBlock1.Text;
                    break;
                case "10-91h":
                    textBlock1.Text = textBox1.Text + "\nStray horse \n" + textBlock1.Text;
                    break;
                case "10-91j":
                    textBlock1.Text = textBox1.Text + "\nPickup/collect ______.\n" + textBlock1.Text;
                    break;
                case "10-91L":
                    textBlock1.Text = textBox1.Text + "\nLeash law violation.\n" + textBlock1.Text;
                    break;
                case "10-91V":
                    textBlock1.Text = textBox1.Text + "\nVicious animal.\n" + textBlock1.Text;
                    break;
                case "10-95":
                    textBlock1.Text = textBox1.Text + "\npedestrian/ Requesting an I.D./Techunit.\n" + textBlock1.Text;
                    break;
                case "10-96":
                    textBlock1.Text = textBox1.Text + "\nOut of vehicle-ped. send backup.\n" + textBlock1.Text;
                    break;
                case "10-97":
                    textBlock1.Text = textBox1.Text + "\nArrived at the scene. \n" + textBlock1.Text;
                    break;
                case "10-98":
                    textBlock1.Text = textBox1.Text + "\nAvailable for assignment.\n" + textBlock1.Text;
                    break;
                case "10-99":
                    textBlock1.Text = textBox1.Text + "\nOpen police garage door.\n" + textBlock1.Text;
                    break;
                case "10-100":
                    textBlock1.Text = textBox1.Text + "\nCivil disturbance - Mutual aid standby.\n" + textBlock1.Text;
                    break;
                case "10-101":
                    textBlock1.Text = textBox1.Text + "\nCivil disturbance - Mutual aid request.\n" + textBlock1.Text;
                    break;
                case "11-10":
                    textBlock1.Text = textBox1.Text + "\nTake a report.\n" + textBlock1.Text;
                    break;
                case "11-24":
                    textBlock1.Text = textBox1.Text + "\nAbandoned automobile.\n" + textBlock1.Text;
                    break;
                case "11-25":
                    textBlock1.Text = textBox1.Text + "\nTraffic hazard.\n" + textBlock1.Text;
                    break;
                case "11-26":
                    textBlock1.Text = textBox1.Text + "\nAbandoned bicycle..\n" + textBlock1.Text;
                    break;
                // These labels contain a space, so only the full text "11-27 10-27" matches.
                // Typing "11-27" alone goes to default.
                case "11-27 10-27":
                    textBlock1.Text = textBox1.Text + "\nwith the driver being held.\n" + textBlock1.Text;
                    break;
                case "11-28 10-28":
                    textBlock1.Text = textBox1.Text + "\nwith the driver being held.\n" + textBlock1.Text;
                    break;
                case "11-40":
                    textBlock1.Text = textBox1.Text + "\nAdvise if an ambulance is needed.\n" + textBlock1.Text;
                    break;
                case "11-41":
                    textBlock1.Text = textBox1.Text + "\nAn ambulance is needed.\n" + textBlock1.Text;
                    break;
                case "11-42":
                    textBlock1.Text = textBox1.Text + "\nNo ambulance is needed. \n" + textBlock1.Text;
                    break;
                case "11-48":
                    textBlock1.Text = textBox1.Text + "\nFurnish transportation.\n" + textBlock1.Text;
                    break;
                case "11-51":
                    textBlock1.Text = textBox1.Text + "\nEscort.\n" + textBlock1.Text;
                    break;
                case "11-52":
                    textBlock1.Text = textBox1.Text + "\nFuneral detail.\n" + textBlock1.Text;
                    break;
                case "11-54":
                    textBlock1.Text = textBox1.Text + "\nSuspicious vehicle.\n" + textBlock1.Text;
                    break;
                case "11-55":
                    textBlock1.Text = textBox1.Text + "\nOfficer is being followed by automobile.\n" + textBlock1.Text;
                    break;
                case "11-56":
                    textBlock1.Text = textBox1.Text + "\nOfficer is being followed by auto containing dangerous persons.\n" + textBlock1.Text;
                    break;
                case "11-57":
                    textBlock1.Text = textBox1.Text + "\nAn unidentified auto appeared at the scene of the assignment.\n" + textBlock1.Text;
                    break;
                case "11-58":
                    textBlock1.Text = textBox1.Text + "\nRadio traffic is being monitored. Phone all non-routine messages.\n" + textBlock1.Text;
                    break;
                case "11-59":
                    textBlock1.Text = textBox1.Text + "\nGive intensive attention to high hazard/business areas.\n" + textBlock1.Text;
                    break;
                case "11-60":
                    textBlock1.Text = textBox1.Text + "\nAttack in a high hazard area.\n" + textBlock1.Text;
                    break;
                case "11-65":
                    textBlock1.Text = textBox1.Text + "\nSignal light is out.\n" + textBlock1.Text;
                    break;
                case "11-66":
                    textBlock1.Text = textBox1.Text + "\nDefective traffic light.\n" + textBlock1.Text;
                    break;
                case "11-71":
                    textBlock1.Text = textBox1.Text + "\nFire.\n" + textBlock1.Text;
                    break;
                case "11-78":
                    textBlock1.Text = textBox1.Text + "\nAircraft accident.\n" + textBlock1.Text;
                    break;
                case "11-79":
                    textBlock1.Text = textBox1.Text + "\nAccident - ambulance dispatched.\n" + textBlock1.Text;
                    break;
                case "11-80":
                    textBlock1.Text = textBox1.Text + "\nAccident - major injuries.\n" + textBlock1.Text;
                    break;
                case "11-81":
                    textBlock1.Text = textBox1.Text + "\nAccident - minor injuries.\n" + textBlock1.Text;
                    break;
                case "11-82":
                    textBlock1.Text = textBox1.Text + "\nAccident - no injuries.\n" + textBlock1.Text;
                    break;
                case "11-83":
                    textBlock1.Text = textBox1.Text + "\nAccident - no details.\n" + textBlock1.Text;
                    break;
                case "11-84":
                    textBlock1.Text = textBox1.Text + "\nDirect traffic.\n" + textBlock1.Text;
                    break;
                case "11-85":
                    textBlock1.Text = textBox1.Text + "\nTow truck required.\n" + textBlock1.Text;
                    break;
                case "11-94":
                    textBlock1.Text = textBox1.Text + "\nPedestrian stop.\n" + textBlock1.Text;
                    break;
                case "11-95":
                    textBlock1.Text = textBox1.Text + "\nRoutine traffic stop.\n" + textBlock1.Text;
                    break;
                case "11-96":
                    textBlock1.Text = textBox1.Text + "\nChecking a suspicious vehicle. \n" + textBlock1.Text;
                    break;
                case "11-97":
                    textBlock1.Text = textBox1.Text + "\nTime/security check on patrol vehicles.\n" + textBlock1.Text;
                    break;
                case "11-98":
                    textBlock1.Text = textBox1.Text + "\nMeet: _______.\n" + textBlock1.Text;
                    break;
                case "11-99":
                    textBlock1.Text = textBox1.Text + "\nOfficer needs help.\n" + textBlock1.Text;
                    break;
                // From here on, number-only codes such as "187" are looked up the same way, by
                // exact string.
                case "187":
                    textBlock1.Text = textBox1.Text + "\nHomicide\n" + textBlock1.Text;
                    break;
                case "207":
                    textBlock1.Text = textBox1.Text + "\nKidnaping\n" + textBlock1.Text;
                    break;
                case "207A":
                    textBlock1.Text = textBox1.Text + "\nKidnaping attempt\n" + textBlock1.Text;
                    break;
                case "211":
                    textBlock1.Text = textBox1.Text + "\nRobbery\n" + textBlock1.Text;
                    break;
                case "211a":
                    textBlock1.Text = textBox1.Text + "\nRobbery Alarm\n" + textBlock1.Text;
                    break;
                case "211s":
                    textBlock1.Text = textBox1.Text + "\nRobbery Alarm, Silent\n" + textBlock1.Text;
                    break;
                case "217":
                    textBlock1.Text = textBox1.Text + "\nAssault with intent to murder\n" + textBlock1.Text;
                    break;
                case "240":
                    textBlock1.Text = textBox1.Text + "\nAssault\n" + textBlock1.Text;
                    break;
                case "242":
                    textBlock1.Text = textBox1.Text + "\nBattery\n" + textBlock1.Text;
                    break;
                case "245":
                    textBlock1.Text = textBox1.Text + "\nAssault with a deadly weapon\n" + textBlock1.Text;
                    break;
                case "246":
                    textBlock1.Text = textBox1.Text + "\nShooting at inhabited dwelling\n" + textBlock1.Text;
                    break;
                case "261":
                    textBlock1.Text = textBox1.Text + "\nRape\n" + textBlock1.Text;
                    break;
                case "261a":
                    textBlock1.Text = textBox1.Text + "\nAttempted rape\n" + textBlock1.Text;
                    break;
                case "273a":
                    textBlock1.Text = textBox1.Text + "\nChild Neglect\n" + textBlock1.Text;
                    break;
                case "273d":
                    textBlock1.Text = textBox1.Text + "\nWife beating- Felony\n" + textBlock1.Text;
                    break;
                case "288":
                    textBlock1.Text = textBox1.Text + "\nLewd conduct\n" + textBlock1.Text;
                    break;
                case "311":
                    textBlock1.Text = textBox1.Text + "\nIndecent exposure\n" + textBlock1.Text;
                    break;
                case "314":
                    textBlock1.Text = textBox1.Text + "\nIndecent exposure\n" + textBlock1.Text;
                    break;
                case "374b":
                    textBlock1.Text = textBox1.Text + "\nIlegal dumping\n" + textBlock1.Text;
                    break;
                case "390":
                    textBlock1.Text = textBox1.Text + "\nDunk\n" + textBlock1.Text;
                    break;
                case "390d":
                    textBlock1.Text = textBox1.Text + "\nDunk, unconsious\n" + textBlock1.Text;
                    break;
                case "415":
                    textBlock1.Text = textBox1.Text + "\nDisturbance\n" + textBlock1.Text;
                    break;
                case "417":
                    textBlock1.Text = textBox1.Text + "\nPerson with a gun\n" + textBlock1.Text;
                    break;
                case "417a":
                    textBlock1.Text = textBox1.Text + "\nPerson with a knife\n" + textBlock1.Text;
                    break;
                case "459":
                    textBlock1.Text = textBox1.Text + "\nBulgraly\n" + textBlock1.Text;
                    break;
                case "459a":
                    textBlock1.Text = textBox1.Text + "\nBulglary alarm\n" + textBlock1.Text;
                    break;
                case "459s":
                    textBlock1.Text = textBox1.Text + "\nBulglary alarm, silent\n" + textBlock1.Text;
                    break;
                case "470":
                    textBlock1.Text = textBox1.Text + "\nFurgery\n" + textBlock1.Text;
                    break;
                case "480":
                    textBlock1.Text = textBox1.Text + "\nHit and run - Felony\n" + textBlock1.Text;
                    break;
                case "481":
                    textBlock1.Text = textBox1.Text + "\nHit and run - Misdemeanor\n" + textBlock1.Text;
                    break;
                case "484":
                    textBlock1.Text = textBox1.Text + "\nPetty theft\n" + textBlock1.Text;
                    break;
                case "487":
                    textBlock1.Text = textBox1.Text + "\nGrand theft\n" + textBlock1.Text;
                    break;
                case "488":
                    textBlock1.Text = textBox1.Text + "\nPetty theft\n" + textBlock1.Text;
                    break;
                case "502":
                    textBlock1.Text = textBox1.Text + "\nDrunk driving\n" + textBlock1.Text;
                    break;
                case "503":
                    textBlock1.Text = textBox1.Text + "\nAuto theft\n" + textBlock1.Text;
                    break;
                case "504":
                    textBlock1.Text = textBox1.Text + "\nTampering with a vehicle\n" + textBlock1.Text;
                    break;
                case "505":
                    textBlock1.Text = textBox1.Text + "\nReckless driving\n" + textBlock1.Text;
                    break;
                case "507":
                    textBlock1.Text = textBox1.Text + "\nPublic nuisance\n" + textBlock1.Text;
                    break;
                case "510":
                    textBlock1.Text = textBox1.Text + "\nSpeeding or racing vehicles\n" + textBlock1.Text;
                    break;
                case "586":
                    textBlock1.Text = textBox1.Text + "\nIllegal parking\n" + textBlock1.Text;
                    break;
                case "594":
                    textBlock1.Text = textBox1.Text + "\nMalicious mischief\n" + textBlock1.Text;
                    break;
                case "595":
                    textBlock1.Text = textBox1.Text + "\nRunaway car\n" + textBlock1.Text;
                    break;
                case "604":
                    textBlock1.Text = textBox1.Text + "\nThrowing missiles\n" + textBlock1.Text;
                    break;
                case "647":
                    textBlock1.Text = textBox1.Text + "\nLewd conduct\n" + textBlock1.Text;
                    break;
                case "653m":
                    textBlock1.Text = textBox1.Text + "\nThreatening phone calls\n" + textBlock1.Text;
                    break;
                case "904":
                    textBlock1.Text = textBox1.Text + "\nFire.\n" + textBlock1.Text;
                    break;
                case "904A":
                    textBlock1.Text = textBox1.Text + "\nAutomobile fire.\n" + textBlock1.Text;
                    break;
                case "904B":
                    textBlock1.Text = textBox1.Text + "\nBuilding fire.\n" + textBlock1.Text;
                    break;
                case "904G":
                    textBlock1.Text = textBox1.Text + "\nGrass fire.\n" + textBlock1.Text;
                    break;
                case "909":
                    textBlock1.Text = textBox1.Text + "\nTraffic problem; police needed.\n" + textBlock1.Text;
                    break;
                case "910":
                    textBlock1.Text = textBox1.Text + "\nCan handle this detail.\n" + textBlock1.Text;
                    break;
                case "925":
                    textBlock1.Text = textBox1.Text + "\nSuspicious vehicle.\n" + textBlock1.Text;
                    break;
                case "932":
                    textBlock1.Text = textBox1.Text + "\nTurn on _______ mobile relay at _______.\n" + textBlock1.Text;
                    break;
                case "933":
                    textBlock1.Text = textBox1.Text + "\nTurn off mobile relay.\n" + textBlock1.Text;
                    break;
                case "949":
                    textBlock1.Text = textBox1.Text + "\nBurning inspection at _______.\n" + textBlock1.Text;
                    break;
                case "950":
                    textBlock1.Text = textBox1.Text + "\nControl burn in progress/about to begin/ended.\n" + textBlock1.Text;
                    break;
                case "951":
                    textBlock1.Text = textBox1.Text + "\nNeed fire investigator.\n" + textBlock1.Text;
                    break;
                case "952":
                    textBlock1.Text = textBox1.Text + "\nReport on conditions.\n" + textBlock1.Text;
                    break;
                case "953":
                    textBlock1.Text = textBox1.Text + "\nInvestigate smoke.\n" + textBlock1.Text;
                    break;
                case "953A":
                    textBlock1.Text = textBox1.Text + "\nInvestigate gas.\n" + textBlock1.Text;
                    break;
                case "954":
                    textBlock1.Text = textBox1.Text + "\nOff the air at the scene of the fire.\n" + textBlock1.Text;
                    break;
                case "955":
                    textBlock1.Text = textBox1.Text + "\nFire is under control.\n" + textBlock1.Text;
                    break;
                case "956":
                    textBlock1.Text = textBox1.Text + "\nAssignment not finished.\n" + textBlock1.Text;
                    break;
                case "957":
                    textBlock1.Text = textBox1.Text + "\nDelayed response of __ minutes.\n" + textBlock1.Text;
                    break;
                case "980":
                    textBlock1.Text = textBox1.Text + "\nRestrict calls to emergency only.\n" + textBlock1.Text;
                    break;
                case "981":
                    textBlock1.Text = textBox1.Text + "\nResume normal traffic.\n" + textBlock1.Text;
                    break;
                case "1000":
                    textBlock1.Text = textBox1.Text + "\nPlane crash.\n" + textBlock1.Text;
                    break;
                case "3000":
                    textBlock1.Text = textBox1.Text + "\nRoad block.\n" + textBlock1.Text;
                    break;
                // Bare digits "1" to "43" match the Code entries of the reference text without the
                // word Code. The "Code 10" to "Code 50" labels further down are separate entries
                // with other meanings.
                case "1":
                    textBlock1.Text = textBox1.Text + "\nDo so at your convenience. \n" + textBlock1.Text;
                    break;
                case "2":
                    textBlock1.Text = textBox1.Text + "\nUrgent.\n" + textBlock1.Text;
                    break;
                case "3":
                    textBlock1.Text = textBox1.Text + "\nEmergency/lights and siren.\n" + textBlock1.Text;
                    break;
                case "4":
                    textBlock1.Text = textBox1.Text + "\nNo further assistance is needed.\n" + textBlock1.Text;
                    break;
                case "5":
                    textBlock1.Text = textBox1.Text + "\nStakeout.\n" + textBlock1.Text;
                    break;
                case "6":
                    textBlock1.Text = textBox1.Text + "\nResponding from a long distance.\n" + textBlock1.Text;
                    break;
                case "7":
                    textBlock1.Text = textBox1.Text + "\nMealtime.\n" + textBlock1.Text;
                    break;
                case "8":
                    textBlock1.Text = textBox1.Text + "\nRequest cover/backup.\n" + textBlock1.Text;
                    break;
                case "9":
                    textBlock1.Text = textBox1.Text + "\nSet up a roadblock.\n" + textBlock1.Text;
                    break;
                case "10":
                    textBlock1.Text = textBox1.Text + "\nBomb threat \n" + textBlock1.Text;
                    break;
                case "12":
                    textBlock1.Text = textBox1.Text + "\nNotify news media.\n" + textBlock1.Text;
                    break;
                case "20":
                    textBlock1.Text = textBox1.Text + "\nOfficer needs assistance.\n" + textBlock1.Text;
                    break;
                case "22":
                    textBlock1.Text = textBox1.Text + "\nRestricted radio traffic.\n" + textBlock1.Text;
                    break;
                case "30":
                    textBlock1.Text = textBox1.Text + "\nOfficer needs HELP - EMERGENCY!\n" + textBlock1.Text;
                    break;
                case "33":
                    textBlock1.Text = textBox1.Text + "\nMobile emergency - clear this radio channel.\n" + textBlock1.Text;
                    break;
                case "43":
                    textBlock1.Text = textBox1.Text + "\nTAC forces committed.\n" + textBlock1.Text;
                    break;
                case "AID":
                    textBlock1.Text = textBox1.Text + "\nPublic Safety Assistance.\n" + textBlock1.Text;
                    break;
                // Phonetic words map to a single letter. For example, "Adam" prepends "Adam", a
                // newline and "A". Only this exact capitalisation matches.
                case "Adam":
                    textBlock1.Text = textBox1.Text + "\nA\n" + textBlock1.Text;
                    break;
                case "Boy":
                    textBlock1.Text = textBox1.Text + "\nB\n" + textBlock1.Text;
                    break;
                case "Charles":
                    textBlock1.Text = textBox1.Text + "\nC\n" + textBlock1.Text;
                    break;
                case "David":
                    textBlock1.Text = textBox1.Text + "\nD\n" + textBlock1.Text;
                    break;
                case "Edward":
                    textBlock1.Text = textBox1.Text + "\nE\n" + textBlock1.Text;
                    break;
                case "Frank":
                    textBlock1.Text = textBox1.Text + "\nF\n" + textBlock1.Text;
                    break;
                case "George":
                    textBlock1.Text = textBox1.Text + "\nG\n" + textBlock1.Text;
                    break;
                case "Henry":
                    textBlock1.Text = textBox1.Text + "\nH\n" + textBlock1.Text;
                    break;
                case "Ida":
                    textBlock1.Text = textBox1.Text + "\nI\n" + textBlock1.Text;
                    break;
                case "John":
                    textBlock1.Text = textBox1.Text + "\nJ\n" + textBlock1.Text;
                    break;
                case "King":
                    textBlock1.Text = textBox1.Text + "\nK\n" + textBlock1.Text;
                    break;
                case "Lincoln":
                    textBlock1.Text = textBox1.Text + "\nL\n" + textBlock1.Text;
                    break;
                case "Mary":
                    textBlock1.Text = textBox1.Text + "\nM\n" + textBlock1.Text;
                    break;
                case "Nora":
                    textBlock1.Text = textBox1.Text + "\nN\n" + textBlock1.Text;
                    break;
                case "Ocean":
                    textBlock1.Text = textBox1.Text + "\nO\n" + textBlock1.Text;
                    break;
                case "Paul":
                    textBlock1.Text = textBox1.Text + "\nP\n" + textBlock1.Text;
                    break;
                case "Queen":
                    textBlock1.Text = textBox1.Text + "\nQ\n" + textBlock1.Text;
                    break;
                case "Robert":
                    textBlock1.Text = textBox1.Text + "\nR\n" + textBlock1.Text;
                    break;
                case "Sam":
                    textBlock1.Text = textBox1.Text + "\nS\n" + textBlock1.Text;
                    break;
                case "Tom":
                    textBlock1.Text = textBox1.Text + "\nT\n" + textBlock1.Text;
                    break;
                case "Union":
                    textBlock1.Text = textBox1.Text + "\nU\n" + textBlock1.Text;
                    break;
                case "Victor":
                    textBlock1.Text = textBox1.Text + "\nV\n" + textBlock1.Text;
                    break;
                case "William":
                    textBlock1.Text = textBox1.Text + "\nW\n" + textBlock1.Text;
                    break;
                case "X-ray":
                    textBlock1.Text = textBox1.Text + "\nX\n" + textBlock1.Text;
                    break;
                case "Yellow":
                    textBlock1.Text = textBox1.Text + "\nY\n" + textBlock1.Text;
                    break;
                case "Zebra":
                    textBlock1.Text = textBox1.Text + "\nZ\n" + textBlock1.Text;
                    break;
                // Labels beginning with "Code" need the word, the space and lower-case colour or
                // number as written.
                case "Code blue":
                    textBlock1.Text = textBox1.Text + "\nBus/Cab in trouble\n" + textBlock1.Text;
                    break;
                case "Code red":
                    textBlock1.Text = textBox1.Text + "\nVarda Alarm activated\n" + textBlock1.Text;
                    break;
                case "Code purple":
                    // This entry prepends the code followed by an empty description line.
                    textBlock1.Text = textBox1.Text + "\n\n" + textBlock1.Text;
                    break;
                case "Code 10":
                    textBlock1.Text = textBox1.Text + "\nCritica Trauma case\n" + textBlock1.Text;
                    break;
                case "Code 20":
                    textBlock1.Text = textBox1.Text + "\nAcute Traima case\n" + textBlock1.Text;
                    break;
                case "Code 30":
                    textBlock1.Text = textBox1.Text + "\nTrauma case\n" + textBlock1.Text;
                    break;
                case "Code 40":
                    textBlock1.Text = textBox1.Text + "\nSerious case\n" + textBlock1.Text;
                    break;
                case "Code 50":
                    textBlock1.Text = textBox1.Text + "\nBasic transport\n" + textBlock1.Text;
                    break;
                case "Code n":
                    textBlock1.Text = textBox1.Text + "\nNewsworthy event\n" + textBlock1.Text;
                    break;
                case "5150":
                    textBlock1.Text = textBox1.Text + "\nMental case\n" + textBlock1.Text;
                    break;
                // An unknown code leaves textBlock1 unchanged and shows the full reference list,
                // after the not-found line and three blank lines.
                default:
                    MessageBox.Show("Entered code is not in this database!!!" +
  "\n" +
  "\n" +
  "\n" +
  "\n10-7A Out of service at home." +
  "\n10-7B Out of service - personal." +
  "\n10-7od Out of service - off duty" +
  "\n10-8 In service/available for" + '\n' +
  " assignment." +
  "\n10-9 Repeat last transmission." +
  "\n10-10 Off duty." +
  "\n10-10A Off duty at home." +
  "\n10-11 Identify this frequency." +
  "\n10-12 Visitors are present (be discrete)." +
  "\n10-13 Advise weather and road conditions." +
  "\n10-14 Citizen holding suspect." +
  "\n10-15 Prisoner in custody." +
  "\n10-16 Pick up prisoner." +
  "\n10-17 Request for gasoline." +
  "\n10-18 Equipment exchange." +
  "\n10-19 Return/returning to the station." +
  "\n10-20 Location?" +
  "\n10-21 Telephone:______" +
  "\n10-21a Advise home that I will return at ______." +
  "\n10-21b Phone your home" +
  "\n10-21r Phone radio dispatch" +
  "\n10-22 Disregard the last assignment." +
  "\n10-22c Leave area if all secure." +
  "\n10-23 Standby." +
  "\n10-24 Request car-to-car transmission." +
  "\n10-25 Do you have contact with _______?" +
  "\n10-26 Clear." +
  "\n10-27 Driver's license check." +
  "\n10-28 Vehicle registration request." +
  "\n10-29 Check warrants.[vehicle] (PIN,SVS)" +
  "\n10-29a Check wants/warrants [subject] (PIN)" +
  "\n10-29c Check complete [subject]" +
  "\n10-29f The subject is wanted for a felony." +
  "\n10-29h aution - severe hazard potential." +
  "\n10-29r Check wants/record [subject PIN,CJIC)" +
  "\n10-29m The subject is wanted for a misdemeanor." +
  "\n10-29v The vehicle wanted in " + '\n' +
  "onnection W/crime." +
  "\n10-30 Does not conform to regulations." +
  "\n10-32 Drowning." +
  "\n10-33 Alarm sounding." +
  "\n10-34 Assist at office." +
  "\n10-35 Time check." +
  "\n10-36 Confidential information." +
  "\n10-37 Identify the operator." +
  "\n10-39 Can ______ come to the radio?" +
  "\n10-40 Is ______ available for a telephone call?" +
  "\n10-42 Check on the welfare of/at " + '\n' +
  "10-43 Call a doctor." +
  "\n10-45 What is the condition of the patient?" +
  "\n10-45A Condition of patient is good." +
  "\n10-45B Condition of patient is serious." +
  "\n10-45C Condition of patient is critical." +
  "\n10-45D Patient is deceased." +
  "\n10-46 Sick person [ambulance enroute]" +
  "\n10-48 Ambulance transfer call" +
  "\n10-49 Proceed to/Enroute to ______." +
  "\n10-50 under influence of narcotics/Take a report." +
  "\n10-51 Subject is drunk." +
  "\n10-52 Resuscitator is needed." +
  "\n10-53 Person down." +
  "\n10-54 Possible dead body." +
  "\n10-55 Coroner's case." +
  "\n10-56 Suicide." +
  "\n10-56A Suicide attempt." +
  "\n10-57 Firearm discharged." +
  "\n10-58 Garbage complaint" +
  "\n10-59 Security check./Malicious mischief" +
  "\n10-60 Lock out." +
  "\n10-61 Miscellaneous public service." +
  "\n10-62 Meet a citizen." +
  "\n10-62A Take a report from a citizen." +
  "\n10-62B Civil standby." +
  "\n10-63 Prepare to copy." +
  "\n10-64 Found property." +
  "\n10-65 Missing person" +
  "\n10-66 Suspicious person." +
  "\n10-67 Person calling for help." +
  "\n10-68 Call for police made via telephone." +
  "\n10-70 Prowler." +
  "\n10-71 Shooting." +
  "\n10-72 Knifing." +
  "\n10-73 How do you receive?" +
  "\n10-79 Bomb threat." +
  "\n10-80 Explosion." +
  "\n10-86 Any traffic?" +
  "\n10-87 Meet the officer at ______." +
  "\n10-88 Fill with the officer/Assume your post." +
  "\n10-91 Animal." +
  "\n10-91a Stray." +
  "\n10-91b Noisy animal." +
  "\n10-91c Injured animal." +
  "\n10-91d Dead animal." +
  "\n10-91e Animal bite." +
  "\n10-91g Animal pickup." +
  "\n10-91h Stray horse" +
  "\n10-91j Pickup/collect ______." +
  "\n10-91L Leash law violation." +
  "\n10-91V Vicious animal." +
  "\n10-95 pedestrian/ Requesting an I.D./Techunit." +
  "\n10-96 Out of vehicle-ped. send backup" +
  "\n10-97 Arrived at the scene." +
  "\n10-98 Available for assignment." +
  "\n10-99 Open police garage door." +
"\n10-100 Civil disturbance - Mutual aid standby." +
  "\n10-101 Civil disturbance - Mutual aid request." +
  "\n" +
  "\n*************" +
  "\n11-00 Codes" +
  "\n*************" +
  "\n" +
  "\n11-10 Take a report." +
  "\n11-24 Abandoned automobile." +
  "\n11-25 Traffic hazard." +
  "\n11-26 Abandoned bicycle." +
  "\n11-27 10-27 with the driver being held." +
  "\n11-28 10-28 with the driver being held." +
  "\n11-40 Advise if an ambulance is needed." +
  "\n11-41 An ambulance is needed." +
  "\n11-42 No ambulance is needed." +
  "\n11-48 Furnish transportation." +
  "\n11-51 Escort." +
  "\n11-52 Funeral detail." +
  "\n11-54 Suspicious vehicle." +
  "\n11-55 Officer is being followed by automobile." +
  "\n11-56 Officer is being followed by auto containing dangerous persons." +
  "\n11-57 An unidentified auto appeared at the scene of the assignment." +
  "\n11-58 Radio traffic is being monitored. Phone all non-routine messages." +
  "\n11-59 Give intensive attention to high hazard/business areas." +
  "\n11-60 Attack in a high hazard area." +
  "\n11-65 Signal light is out." +
  "\n11-66 Defective traffic light." +
  "\n11-71 Fire." +
  "\n11-78 Aircraft accident." +
  "\n11-79 Accident - ambulance dispatched." +
  "\n11-80 Accident - major injuries." +
  "\n11-81 Accident - minor injuries." +
  "\n11-82 Accident - no injuries." +
  "\n11-83 Accident - no details." +
  "\n11-84 Direct traffic." +
  "\n11-85 Tow truck required." +
  "\n11-94 Pedestrian stop." +
  "\n11-95 Routine traffic stop." +
  "\n11-96 Checking a suspicious vehicle." +
  "\n11-97 Time/security check on patrol vehicles." +
  "\n11-98 Meet:______" +
  "\n11-99 Officer needs help." +
  "\n" +
  "\n******************" +
  "\n900 Series Codes" +
  "\n******************" +
  "\n" +
  "\n904 Fire." +
  "\n904A Automobile fire." +
  "\n904B Building fire." +
  "\n904G Grass fire." +
  "\n909 Traffic problem; police needed." +
  "\n910 Can handle this detail." +
  "\n925 Suspicious vehicle." +
  "\n932 Turn on _______ mobile relay at _______." +
  "\n933 Turn off mobile relay." +
  "\n949 Burning inspection at _______." +
  "\n950 Control burn in progress/about to begin/ended." +
  "\n951 Need fire investigator." +
  "\n952 Report on conditions." +
  "\n953 Investigate smoke." +
  "\n953A Investigate gas.n/954 Off the air at the scene of the fire." +
  "\n955 Fire is under control." +
  "\n956 Assignment not finished." +
  "\n957 Delayed response of __ minutes." +
  "\n980 Restrict calls to emergency only." +
  "\n981 Resume normal traffic." +
  "\n1000 Plane crash" +
  "\n3000 Road block" +
  "\n" +
  "\n*************" +
  "\nOther Codes" +
  "\n*************" +
  "\n" +
  "\nCode 1 Do so at your convenience." +
  "\nCode 2 Urgent." +
  "\nCode 3 Emergency/lights and siren." +
  "\nCode 4 No further assistance is needed." +
  "\nCode 5 Stakeout." +
  "\nCode 6 Responding from a long distance." +
  "\nCode 7 Mealtime." +
  "\nCode 8 Request cover/backup." +
  "\nCode 9 Set up a roadblock." +
  "\nCode 10 Bomb threat" +
  "\nCode 12 Notify news media" +
  "\nCode 20 Officer needs assistance" +
  "\nCode 22 Restricted radio traffic" +
  "\nCode 30 Officer needs HELP - EMERGENCY!" +
  "\nCode 33 Mobile emergency - clear this radio channel." +
  "\nCode 43 TAC forces committed. AID Public Safety Assistance ");
                    break;
            }
        }

        // Display codes in map
        private void hyperlinkButton1_Click(object sender, RoutedEventArgs e)
        {
            // Shows the reference text first. The statements after it then switch the panel from
            // the lookup view back to the small map.
            MessageBox.Show("10-7A Out of service at home." +
                "\n10-7B Out of service - personal." +
                "\n10-7od Out of service - off duty" +
                "\n10-8 In service/available for" + '\n' +
                " assignment." +
                "\n10-9 Repeat last transmission." +
                "\n10-10 Off duty." +
                "\n10-10A Off duty at home." +
                "\n10-11 Identify this frequency." +
                "\n10-12 Visitors are present (be discrete)." +
                "\n10-13 Advise weather and road conditions." +
                "\n10-14 Citizen holding suspect." +
                "\n10-15 Prisoner in custody." +
                "\n10-16 Pick up prisoner." +
                "\n10-17 Request for gasoline." +
                "\n10-18 Equipment exchange." +
                "\n10-19 Return/returning to the station." +
                "\n10-20 Location?" +
                "\n10-21 Telephone:______" +
                "\n10-21a Advise home that I will return at ______." +
                "\n10-21b Phone your home" +
                "\n10-21r Phone radio dispatch" +
                "\n10-22 Disregard the last assignment." +
                "\n10-22c Leave area if all secure." +
                "\n10-23 Standby." +
                "\n10-24 Request car-to-car transmission." +
                "\n10-25 Do you have contact with _______?" +
                "\n10-26 Clear." +
                "\n10-27 Driver's license check." +
                "\n10-28 Vehicle registration request." +
                "\n10-29 Check warrants.[vehicle] (PIN,SVS)" +
                "\n10-29a Check wants/warrants [subject] (PIN)" +
                "\n10-29c Check complete [subject]" +
                "\n10-29f The subject is wanted for a felony." +
                "\n10-29h aution - severe hazard potential." +
                "\n10-29r Check wants/record [subject PIN,CJIC)" +
                "\n10-29m The subject is wanted for a misdemeanor." +
                "\n10-29v The vehicle wanted in " + '\n' +
                "onnection W/crime." +
                "\n10-30 Does not conform to regulations." +
                "\n10-32 Drowning." +
                "\n10-33 Alarm sounding." +
                "\n10-34 Assist at office." +
                "\n10-35 Time check." +
                "\n10-36 Confidential information." +
                "\n10-37 Identify the operator." +
                "\n10-39 Can ______ come to the radio?" +
                "\n10-40 Is ______ available for a telephone call?" +
                "\n10-42 Check on the welfare of/at " + '\n' +
                "10-43 Call a doctor." +
                "\n10-45 What is the condition of the patient?" +
                "\n10-45A Condition of patient is good." +
                "\n10-45B Condition of patient is serious." +
                "\n10-45C Condition of patient is critical." +
                "\n10-45D Patient is deceased." +
                "\n10-46 Sick person [ambulance enroute]" +
                "\n10-48 Ambulance transfer call" +
                "\n10-49 Proceed to/Enroute to ______." +
                "\n10-50 under influence of narcotics/Take a report." +
                "\n10-51 Subject is drunk." +
                "\n10-52 Resuscitator is needed." +
                "\n10-53 Person down." +
                "\n10-54 Possible dead body." +
                "\n10-55 Coroner's case." +
                "\n10-56 Suicide." +
                "\n10-56A Suicide attempt." +
                "\n10-57 Firearm discharged." +
                "\n10-58 Garbage complaint" +
                "\n10-59 Security check./Malicious mischief" +
                "\n10-60 Lock out." +
                "\n10-61 Miscellaneous public service." +
                "\n10-62 Meet a citizen." +
                "\n10-62A Take a report from a citizen." +
                "\n10-62B Civil standby." +
                "\n10-63 Prepare to copy." +
                "\n10-64 Found property." +
                "\n10-65 Missing person" +
                "\n10-66 Suspicious person." +
                "\n10-67 Person calling for help." +
                "\n10-68 Call for police made via telephone." +
                "\n10-70 Prowler." +
                "\n10-71 Shooting." +
                "\n10-72 Knifing." +
                "\n10-73 How do you receive?" +
                "\n10-79 Bomb threat." +
                "\n10-80 Explosion." +
                "\n10-86 Any traffic?" +
                "\n10-87 Meet the officer at ______." +
                "\n10-88 Fill with the officer/Assume your post." +
                "\n10-91 Animal." +
                "\n10-91a Stray." +
                "\n10-91b Noisy animal." +
                "\n10-91c Injured animal." +
                "\n10-91d Dead animal." +
                "\n10-91e Animal bite." +
                "\n10-91g Animal pickup." +
                "\n10-91h Stray horse" +
                "\n10-91j Pickup/collect ______." +
                "\n10-91L Leash law violation." +
                "\n10-91V Vicious animal." +
                "\n10-95 pedestrian/ Requesting an I.D./Techunit." +
                "\n10-96 Out of vehicle-ped. send backup" +
                "\n10-97 Arrived at the scene." +
                "\n10-98 Available for assignment." +
                "\n10-99 Open police garage door." +
    "\n10-100 Civil disturbance - Mutual aid standby." +
                "\n10-101 Civil disturbance - Mutual aid request." +
                "\n" +
                "\n*************" +
                "\n11-00 Codes" +
                "\n*************" +
                "\n" +
                "\n11-10 Take a report." +
                "\n11-24 Abandoned automobile." +
                "\n11-25 Traffic hazard." +
                "\n11-26 Abandoned bicycle." +
                "\n11-27 10-27 with the driver being held." +
                "\n11-28 10-28 with the driver being held." +
                "\n11-40 Advise if an ambulance is needed." +
                "\n11-41 An ambulance is needed." +
                "\n11-42 No ambulance is needed." +
                "\n11-48 Furnish transportation." +
                "\n11-51 Escort." +
                "\n11-52 Funeral detail." +
                "\n11-54 Suspicious vehicle." +
                "\n11-55 Officer is being followed by automobile." +
                "\n11-56 Officer is being followed by auto containing dangerous persons." +
                "\n11-57 An unidentified auto appeared at the scene of the assignment." +
                "\n11-58 Radio traffic is being monitored. Phone all non-routine messages." +
                "\n11-59 Give intensive attention to high hazard/business areas." +
                "\n11-60 Attack in a high hazard area." +
                "\n11-65 Signal light is out." +
                "\n11-66 Defective traffic light." +
                "\n11-71 Fire." +
                "\n11-78 Aircraft accident." +
                "\n11-79 Accident - ambulance dispatched." +
                "\n11-80 Accident - major injuries." +
                "\n11-81 Accident - minor injuries." +
                "\n11-82 Accident - no injuries." +
                "\n11-83 Accident - no details." +
                "\n11-84 Direct traffic." +
                "\n11-85 Tow truck required." +
                "\n11-94 Pedestrian stop." +
                "\n11-95 Routine traffic stop." +
                "\n11-96 Checking a suspicious vehicle." +
                "\n11-97 Time/security check on patrol vehicles." +
                "\n11-98 Meet:______" +
                "\n11-99 Officer needs help." +
                "\n" +
                "\n******************" +
                "\n900 Series Codes" +
                "\n******************" +
                "\n" +
                "\n904 Fire." +
                "\n904A Automobile fire." +
                "\n904B Building fire." +
                "\n904G Grass fire." +
                "\n909 Traffic problem; police needed." +
                "\n910 Can handle this detail." +
                "\n925 Suspicious vehicle." +
                "\n932 Turn on _______ mobile relay at _______." +
                "\n933 Turn off mobile relay." +
                "\n949 Burning inspection at _______." +
                "\n950 Control burn in progress/about to begin/ended." +
                "\n951 Need fire investigator." +
                "\n952 Report on conditions." +
                "\n953 Investigate smoke." +
                "\n953A Investigate gas.n/954 Off the air at the scene of the fire." +
                "\n955 Fire is under control." +
                "\n956 Assignment not finished." +
                "\n957 Delayed response of __ minutes." +
                "\n980 Restrict calls to emergency only." +
                "\n981 Resume normal traffic." +
                "\n1000 Plane crash" +
                "\n3000 Road block" +
                "\n" +
                "\n*************" +
                "\nOther Codes" +
                "\n*************" +
                "\n" +
                "\nCode 1 Do so at your convenience." +
                "\nCode 2 Urgent." +
                "\nCode 3 Emergency/lights and siren." +
                "\nCode 4 No further assistance is needed." +
                "\nCode 5 Stakeout." +
                "\nCode 6 Responding from a long distance." +
                "\nCode 7 Mealtime." +
                "\nCode 8 Request cover/backup." +
                "\nCode 9 Set up a roadblock." +
                "\nCode 10 Bomb threat" +
                "\nCode 12 Notify news media" +
                "\nCode 20 Officer needs assistance" +
                "\nCode 22 Restricted radio traffic" +
                "\nCode 30 Officer needs HELP - EMERGENCY!" +
                "\nCode 33 Mobile emergency - clear this radio channel." +
                "\nCode 43 TAC forces committed. AID Public Safety Assistance ");
            // Shows the map and hides the lookup button, link and input. textBlock1 keeps its
            // visibility here, while BingMapsmall_Click collapses it.
            map1.Visibility = this.Visibility;
            button2.Visibility = System.Windows.Visibility.Collapsed;
            hyperlinkButton1.Visibility = System.Windows.Visibility.Collapsed;
            textBox1.Visibility = System.Windows.Visibility.Collapsed;
        }

        // Add/remove favorites via the add button
        private void button3_Click_1(object sender, RoutedEventArgs e)
        {
            // Starts a background reload of the favorites list. The steps below do not wait for it
            // and read Favorites.xml themselves.
            Favorites();
            hyperlinkButton4.Visibility = System.Windows.Visibility.Collapsed;
            // n stays 1 when no removal happens and becomes 2 once one does. That value decides
            // whether the add block below runs.
            int n = 1;
            // The whole read-modify-write of Favorites.xml happens inside the store lock, so the
            // background Favorites worker cannot read a half-saved file.
            lock (store)
            {
                XElement root;
                // Opening with FileMode.Open throws when the stored file does not exist yet. The
                // first-run seeding in Favorites runs on another thread.
                using (var isoStream = store.OpenFile("Favorites.xml", FileMode.Open, System.IO.FileAccess.Read))
                {
                    root = XElement.Load(isoStream);
                }

                // Uses .Value on descr, so a feed element without that attribute throws
                // NullReferenceException when the loop enumerates it.
                var feed = root.DescendantsAndSelf()
                          .Where(elem => elem.Name == "feed")
                          .Select(elem => elem.Attribute("descr").Value);

                foreach (var favoriteDescr in feed)
                {
                    // The test reads listBoxF's items, which mirror FavoriteNameToId's keys,
                    // rather than the enumerated favoriteDescr. Whether the current Descr is
                    // listed therefore decides the branch on every pass.
                    if (listBoxF.Items.Contains(this.Descr))
                    {
                        n = 2;
                        string feedDescr = Descr;

                        // Matches every feed element at any depth whose description equals the
                        // current one.
                        var feedToRemove = root.DescendantsAndSelf("feed").Where(item => item.Attribute("descr").Value == feedDescr);

                        foreach (XElement node in feedToRemove)
                        {
                            // Removes one match, saves, reloads and then breaks, so enumeration of
                            // feedToRemove stops after its first change to the tree.
                            node.Remove();

                            // FileMode.Create truncates the stored file before the edited tree is
                            // written.
                            using (var file = store.OpenFile("Favorites.xml", FileMode.Create))
                            {
                                root.Save(file);
                            }

                            // A lock is re-entrant for the thread that already holds it, so this
                            // nested lock does not block. It reloads the file just saved so the
                            // rebuilt dictionary matches storage.
                            lock (store)
                            {
                                if (!store.FileExists("Favorites.xml"))
                                {
                                    root = XElement.Load("Favorites.xml");
                                    using (var file = store.OpenFile("Favorites.xml", FileMode.Create))
                                    {
                                        root.Save(file);
                                    };
                                }
                                else using (var file = store.OpenFile("Favorites.xml", FileMode.Open))
                                    {
                                        root = XElement.Load(file);
                                    };
                            }

                            // Rebuilds the favorites dictionary with the same filter and sort as
                            // Favorites. A repeated description makes ToDictionary throw.
                            FavoriteNameToId = root.DescendantsAndSelf()
                                .Where(elem => elem.Name == "feed" && (string)elem.Attribute("status") == "1")
                                .Select(elem => new { elem, descr = (string)elem.Attribute("descr") })
                                .OrderBy(x => x.descr)
                                .Select(x => new FeedItem { Name = x.descr, FeedId = (string)x.elem.Attribute("id") })
                                .ToDictionary(item => item.Name);

                            // The list is rebound through the Dispatcher. This handler already
                            // runs on the UI thread, so the rebinding happens after the handler
                            // returns.
                            base.Dispatcher.BeginInvoke(() =>
                            {
                                this.listBoxF.ItemsSource = FavoriteNameToId.Keys;
                            });
                            // The faded button marks the current feed as no longer a favorite,
                            // matching the test in LoadFeed.
                            button3.Opacity = .30;
                            break;
                        }
                    }


                }

                // Adding path, taken when no removal happened. The new element goes inside the
                // first child named feed of root, not at root level. Reads that use
                // DescendantsAndSelf still find it. If root has no such child, Element returns
                // null and Add throws.
                if (n == 1)
                {
                    //Create a element for adding
                    root.Element("feed").Add(new XElement("feed",
                                new XAttribute("id", feedId),
                                    new XAttribute("status", "1"),
                                        new XAttribute("descr", Descr)));

                    // Saves and then reloads, as in the removal branch, so the rebuilt list
                    // reflects what storage holds.
                    using (var file = store.OpenFile("Favorites.xml", FileMode.Create))
                    {
                        root.Save(file);
                    }

                    lock (store)
                    {
                        if (!store.FileExists("Favorites.xml"))
                        {
                            root = XElement.Load("Favorites.xml");
                            using (var file = store.OpenFile("Favorites.xml", FileMode.Create))
                            {
                                root.Save(file);
                            };
                        }
                        else using (var file = store.OpenFile("Favorites.xml", FileMode.Open))
                            {
                                root = XElement.Load(file);
                            };
                    }

                    // Rebuilt and sorted as in Favorites, so the new entry appears in alphabetical
                    // position.
                    FavoriteNameToId = root.DescendantsAndSelf()
                        .Where(elem => elem.Name == "feed" && (string)elem.Attribute("status") == "1")
                        .Select(elem => new { elem, descr = (string)elem.Attribute("descr") })
                        .OrderBy(x => x.descr)
                        .Select(x => new FeedItem { Name = x.descr, FeedId = (string)x.elem.Attribute("id") })
                        .ToDictionary(item => item.Name);

                    base.Dispatcher.BeginInvoke(() =>
                    {
                        this.listBoxF.ItemsSource = FavoriteNameToId.Keys;
                    });
                    // Full opacity marks the current feed as a favorite.
                    button3.Opacity = 1;
                }
            }
        }

        // Loads the selected favorite feed
        private void listBoxF_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A cleared selection, caused by the other list handlers, returns without loading.
            if (listBoxF.SelectedItem == null)
                return;
            // Clearing the other lists lets their entries be chosen again, and their handlers
            // return on null.
            listBoxTopTen.SelectedItem = null;
            listBox4.SelectedItem = null;

            // The keys of FavoriteNameToId are this list's items. The dictionary may have been
            // replaced by a rebuild since binding, but it is rebuilt from the same file.
            feedId = FavoriteNameToId[(string)listBoxF.SelectedItem].FeedId;

            LoadFeed(feedId);
        }

        //Play
        private void button4_Click(object sender, RoutedEventArgs e)
        {
            // Resumes the current source, for example after Button_Click_On paused it.
            mySmooth.Play();
        }

        //Retun to the beginning from the feeds list
        private void button4_Click_1(object sender, RoutedEventArgs e)
        {
            // Clearing both selections fires their handlers with null, and they return early. It
            // also means that picking the same country or state again raises SelectionChanged.
            listBox2.SelectedItem = null;
            listBox1.SelectedItem = null;

            // Returns to the country list by hiding the feed list, the state list and the back
            // button.
            listBox4.Visibility = System.Windows.Visibility.Collapsed;
            listBox2.Visibility = System.Windows.Visibility.Collapsed;
            button4.Visibility = System.Windows.Visibility.Collapsed;
            listBox1.Visibility = System.Windows.Visibility.Visible;
        }

        //Play button
        private void Play_Click(object sender, EventArgs e)
        {
            // XNA's MediaPlayer state is read from a Silverlight page here, and
            // FrameworkDispatcher.Update has to run before that read.
            FrameworkDispatcher.Update();

            // GameHasControl is false while other music is playing through the phone's media
            // player. The user must confirm before the stream replaces it, and Cancel leaves
            // everything unchanged.
            if (!MediaPlayer.GameHasControl)
            {
                if (MessageBox.Show("Police Scanner has detected that you are playing Audio. Press 'OK' to stop audio and continue, otherwise, press cancel.", "Audio detected", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                {
                    // "feed id:" is what feedidtxt shows until LoadFeed's UI callback writes an
                    // id. Seeing it means no feed details have arrived yet.
                    if (feedidtxt.Text != "feed id:")
                    {
                        try
                        {
                            // The source is the relay host, then the stored Mount, then ".mp3". A
                            // Mount of "/abc" gives a path ending in "/abc.mp3", and an empty
                            // Mount leaves just ".mp3" after the host. The Uri constructor throws
                            // on a malformed string, which the catch below reports.
                            mySmooth.Source = new Uri("http://relay.radioreference.com" + Mount + ".mp3");
                        }
                        catch (Exception)
                        {
                            base.Dispatcher.BeginInvoke(() =>
                            {
                                MessageBox.Show("Network Error");
                            });

                        }
                        // Shows the indicator even when setting Source failed above.
                        // appbar_button1_Click stops the stream only while this indicator is
                        // visible.
                        streamingtxt.Visibility = this.Visibility;

                    }
                    else
                    {
                        MessageBox.Show("Please load feed first. You can navigate right for feed selection or click on the green led screen");
                    }
                }
            }
            else
            {
                // The same steps without the prompt, for when no other audio holds the player.
                if (feedidtxt.Text != "feed id:")
                {
                    try
                    {
                        // Built the same way as in the confirmed branch above.
                        // mySmooth_MediaOpened starts playback once the stream opens.
                        mySmooth.Source = new Uri("http://relay.radioreference.com" + Mount + ".mp3");
                    }
                    catch (Exception)
                    {
                        base.Dispatcher.BeginInvoke(() =>
                        {
                            MessageBox.Show("Network Error");
                        });

                    }
                    streamingtxt.Visibility = this.Visibility;

                }
                else
                {
                    MessageBox.Show("Please load feed first. You can navigate right for feed selection or click on the green led screen");
                }
            }
        }

        //BingMap - the big map
        void BingMap_Click(object sender, EventArgs e)
        {
            // The full map page opens only when there are coordinates; an empty Lat shows a
            // message instead. The two checks cover opposite cases, so exactly one of them runs.
            if (Lat != "")
            {
                NavigationService.Navigate(new Uri("/Page1.xaml", UriKind.Relative));
            }
            if (Lat == "")
            {
                MessageBox.Show("No Coordinates for this feed");
            }
        }

        // Displays codes
        void CodeList_Click(object sender, EventArgs e)
        {
            // The reverse of BingMapsmall_Click: hides the small map and shows the lookup button,
            // link, input and result text.
            this.map1.Visibility = System.Windows.Visibility.Collapsed;
            this.button2.Visibility = this.Visibility;
            this.hyperlinkButton1.Visibility = this.Visibility;
            this.textBox1.Visibility = this.Visibility;
            this.textBlock1.Visibility = this.Visibility;
            // Brings the panorama back to the section that holds the map and the lookup controls.
            PanoramaPageDefault.DefaultItem = PanoramaPageDefault;
        }

        // Add/remove favorites via the menu
        void AddRemove_Click(object sender, EventArgs e)
        {
            // Runs the same steps as button3_Click_1, for the menu entry. A change to one of these
            // handlers needs the same change in the other to keep the button and the menu alike.
            Favorites();
            hyperlinkButton4.Visibility = System.Windows.Visibility.Collapsed;
            int n = 1;
            lock (store)
            {
                XElement root;
                using (var isoStream = store.OpenFile("Favorites.xml", FileMode.Open, System.IO.FileAccess.Read))
                {
                    root = XElement.Load(isoStream);
                }

                var feed = root.DescendantsAndSelf()
                          .Where(elem => elem.Name == "feed")
                          .Select(elem => elem.Attribute("descr").Value);

                foreach (var favoriteDescr in feed)
                {
                    // As in button3_Click_1, the current Descr being listed in listBoxF decides
                    // removal, not the enumerated value.
                    if (listBoxF.Items.Contains(this.Descr))
                    {
                        n = 2;
                        string feedDescr = Descr;

                        var feedToRemove = root.DescendantsAndSelf("feed").Where(item => item.Attribute("descr").Value == feedDescr);

                        foreach (XElement node in feedToRemove)
                        {
                            // Removes the first match, saves, reloads and breaks, as in
                            // button3_Click_1.
                            node.Remove();

                            using (var file = store.OpenFile("Favorites.xml", FileMode.Create))
                            {
                                root.Save(file);
                            }

                            lock (store)
                            {
                                if (!store.FileExists("Favorites.xml"))
                                {
                                    root = XElement.Load("Favorites.xml");
                                    using (var file = store.OpenFile("Favorites.xml", FileMode.Create))
                                    {
                                        root.Save(file);
                                    };
                                }
                                else using (var file = store.OpenFile("Favorites.xml", FileMode.Open))
                                    {
                                        root = XElement.Load(file);
                                    };
                            }

                            FavoriteNameToId = root.DescendantsAndSelf()
                                .Where(elem => elem.Name == "feed" && (string)elem.Attribute("status") == "1")
                                .Select(elem => new { elem, descr = (string)elem.Attribute("descr") })
                                .OrderBy(x => x.descr)
                                .Select(x => new FeedItem { Name = x.descr, FeedId = (string)x.elem.Attribute("id") })
                                .ToDictionary(item => item.Name);

                            base.Dispatcher.BeginInvoke(() =>
                            {
                                this.listBoxF.ItemsSource = FavoriteNameToId.Keys;
                            });
                            button3.Opacity = .30;
                            break;
                        }
                    }


                }

                // Adds under the first child named feed, with the current feedId, status "1" and
                // Descr. If root has no such child, Add throws.
                if (n == 1)
                {
                    //Create a element for adding
                    root.Element("feed").Add(new XElement("feed",
                                new XAttribute("id", feedId),
                                    new XAttribute("status", "1"),
                                        new XAttribute("descr", Descr)));

                    using (var file = store.OpenFile("Favorites.xml", FileMode.Create))
                    {
                        root.Save(file);
                    }

                    lock (store)
                    {
                        if (!store.FileExists("Favorites.xml"))
                        {
                            root = XElement.Load("Favorites.xml");
                            using (var file = store.OpenFile("Favorites.xml", FileMode.Create))
                            {
                                root.Save(file);
                            };
                        }
                        else using (var file = store.OpenFile("Favorites.xml", FileMode.Open))
                            {
                                root = XElement.Load(file);
                            };
                    }

                    FavoriteNameToId = root.DescendantsAndSelf()
                        .Where(elem => elem.Name == "feed" && (string)elem.Attribute("status") == "1")
                        .Select(elem => new { elem, descr = (string)elem.Attribute("descr") })
                        .OrderBy(x => x.descr)
                        .Select(x => new FeedItem { Name = x.descr, FeedId = (string)x.elem.Attribute("id") })
                        .ToDictionary(item => item.Name);

                    base.Dispatcher.BeginInvoke(() =>
                    {
                        this.listBoxF.ItemsSource = FavoriteNameToId.Keys;
                    });
                    button3.Opacity = 1;
                }
            }
        }

        //BingMap - Small map
        void BingMapsmall_Click(object sender, EventArgs e)
        {
            // Shows the small map and collapses all of the code lookup controls, including
            // textBlock1.
            this.map1.Visibility = this.Visibility;
            this.button2.Visibility = System.Windows.Visibility.Collapsed;
            this.hyperlinkButton1.Visibility = System.Windows.Visibility.Collapsed;
            this.textBox1.Visibility = System.Windows.Visibility.Collapsed;
            this.textBlock1.Visibility = System.Windows.Visibility.Collapsed;
            PanoramaPageDefault.DefaultItem = PanoramaPageDefault;
        }

        private void button1_Click_2(object sender, RoutedEventArgs e)
        {
        }

        // Feedback button
        private void hyperlinkButton2_Click(object sender, RoutedEventArgs e)
        {
            // Opens the phone's email composer with a fixed recipient and subject and an empty
            // body. The user still has to send the message.
            EmailComposeTask emailcomposetask = new EmailComposeTask();
            emailcomposetask.To = "support@mail.example";
            emailcomposetask.Subject = "Police Scanner - Suggestions or Bugs";
            emailcomposetask.Body = "";
            emailcomposetask.Show();
        }

        // Go to top has button
        private void hyperlinkButton3_Click(object sender, RoutedEventArgs e)
        {
            // Top10feeds returns at once and the list fills later through its worker. Hiding the
            // link stops further requests from this page section.
            Top10feeds();
            hyperlinkButton3.Visibility = System.Windows.Visibility.Collapsed;
        }

        // Go to favorites has button
        private void hyperlinkButton4_Click(object sender, RoutedEventArgs e)
        {
            // Reloads the favorites list in the background and hides the link, as the constructor
            // does at start.
            Favorites();
            hyperlinkButton4.Visibility = System.Windows.Visibility.Collapsed;
        }
    }
}
