/*
 * Checks a remote XML file for a newer release and persists what it finds in user settings. The
 * constructor loads the stored settings. IsUpToDate returns the stored update details, fetching
 * and comparing them first when none is stored and the checking interval has elapsed.
 * CompareVersion and GetStringFromXPath are its helpers.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Xml;
using System.Xml.XPath;

namespace BravoLia.Common.VersionManagement
{
    public class Checker
    {
        private Uri source;
        private string xpathVersion;
        private Uri download;
        private DateTime lastVersionCheck;
        private int minimumDeltaBetweenTwoVersionCheck;
        private Settings settings;

        public Checker()
        {
            // Reload pulls the persisted user values, so the state saved by earlier runs drives
            // the next check.
            settings = new Settings(); 
            settings.Reload();
        }

        /// <summary>
        /// Returns null whenever there is nothing to report. Every failure, including network, XML,
        /// XPath and number parsing errors, lands in the catch block and becomes null.
        /// </summary>
        public CheckerOutput? IsUpToDate()
        {
            // Check version
            try
            {
                CheckerOutput output = new CheckerOutput();

                // While a found version stays stored, calls skip the network and return the stored
                // details.
                if (settings.NewVersion == "" || settings.NewVersion == null)
                {
                    // If no settings.LastVersionCheck exist -> create one 
                    try
                    {
                        // The read throws when no date has been stored. The 1900 fallback makes
                        // the elapsed time large enough to force the first check.
                        DateTime tempVar = settings.LastVersionCheck;
                    }
                    catch
                    {
                        settings.LastVersionCheck = new DateTime(1900, 1, 1);
                    }

                    // Check if enough time since the last check has been passed
                    TimeSpan deltaDays = DateTime.Now - settings.LastVersionCheck;

                    // TimeSpan.Days counts whole days, so with an interval of 14, a gap of 14 days
                    // and 23 hours yields 14 and no check happens.
                    if (deltaDays.Days > settings.CheckingInterval)
                    {
                        // Get Actual Version
                        string actualVersion = Application.ProductVersion;
                        // Remenber date of last check
                        settings.LastVersionCheck = DateTime.Now;

                        // Get LastelyAvailible Version Informations
                        WebClient client = new WebClient();
                        // The check date was already moved to now, and the catch block saves it. A
                        // failed download therefore also waits a full interval before the next
                        // try.
                        Stream stream = client.OpenRead(settings.Source);
                        XmlTextReader reader = new XmlTextReader(stream);
                        // A null resolver keeps the reader from fetching external resources that
                        // the document refers to.
                        reader.XmlResolver = null;
                        XPathDocument xDoc = new XPathDocument(reader);
                        // The document is read whole, so the connection is released before the
                        // comparison, which may throw.
                        reader.Close();
                        stream.Close();
                        client.Dispose();
                        string newVersion = GetStringFromXPath(xDoc, settings.xPathVersion);

                        // Negative means the running version is lower than the published one.
                        if (CompareVersion(actualVersion, newVersion) < 0)      // New Version !
                        {
                            settings.NewVersion = newVersion;
                            settings.NewVersionInfo = GetStringFromXPath(xDoc, settings.xPathNewVersionInformation);
                            settings.NewVersionDownloadURI = new Uri(GetStringFromXPath(xDoc, settings.xPathDownloadURL));
                        }
                        else  // No new version !
                        {
                            // Is-up-to-date !
                            throw new Exception("Prinovo.VersionManagement: No new version available");
                        }
                    }
                    else
                        throw new Exception("Prinovo.VersionManagement: No need to check this time");

                    settings.Save();
                }
                
                output.DownloadURI = settings.NewVersionDownloadURI;
                output.MoreInformation = settings.NewVersionInfo;
                output.NewVersion = settings.NewVersion;
                
                return output;
            }
            catch
            {
                settings.Save();
                return null;
            }
        }

        /// <summary>
        /// Compares dot-separated parts left to right and returns the first non-zero difference.
        /// For example, "1.2.3" against "1.3.0" gives 1-1=0, then 2-3=-1, so it returns -1.
        /// </summary>
        private int CompareVersion(string v1, string v2)
        {
            string[] v1elemts = v1.Split('.');
            string[] v2elemts = v2.Split('.');
            int i = 0, delta = 0;

            while (i < v1elemts.Length)
            {
                // Convert.ToInt16 throws on non-numeric parts or values above 32767.
                delta = Convert.ToInt16(v1elemts[i]) - Convert.ToInt16(v2elemts[i]);
                if (delta != 0)
                    break;
                i++;
            }
            return delta;
        }

        /// <summary>
        /// Returns the string value of the first node the expression selects and throws when none
        /// match.
        /// </summary>
        private string GetStringFromXPath(XPathDocument xDoc, string path)
        {
            XPathNavigator nav = xDoc.CreateNavigator();
            // The cast fails for expressions that evaluate to a number, string or boolean instead
            // of a node set.
            XPathNodeIterator iterator = (XPathNodeIterator)nav.Evaluate(path);

            while (iterator.MoveNext())
            {
                return iterator.Current.Value;
            }

            throw new Exception("GetStringFromXPath: xPath '" + path + "' returns no nodes.");
        }

    }
}
