/*
 * Carries a pending update's download address, version number and description.
 */
using System;

namespace BravoLia.Common.VersionManagement
{
    public struct CheckerOutput
    {
        public Uri DownloadURI { get; set; }
        public string NewVersion { get; set; }
        public string MoreInformation { get; set; }
    }
}
