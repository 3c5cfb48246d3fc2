/*
 * Holds the indexer's picture list as XML, each File entry holding a path as its element text with
 * flag and showcounter attributes. Load always returns a list with a non-null File array, and Save
 * rewrites the whole file. Copy gives a separate array over the same entry objects.
 */
namespace BravoLia.Wallpaper.Common
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Xml.Serialization;

    /// <summary>
    /// The pictures found by the indexer; flag marks the ones shown in the current round.
    /// </summary>
    [DebuggerStepThrough, XmlRoot(Namespace="http://www.vendor.example/Wallpaper/FileList/6", IsNullable=false), GeneratedCode("xsd", "2.0.50727.42"), XmlType(AnonymousType=true, Namespace="http://www.vendor.example/Wallpaper/FileList/6"), Serializable, DesignerCategory("code")]
    public class PrinovoWallpaperFileList
    {
        private PrinovoWallpaperFileListFile[] fileField;

        public PrinovoWallpaperFileList Copy()
        {
            PrinovoWallpaperFileList list = new PrinovoWallpaperFileList();
            // Copy is shallow: both arrays hold the same entry objects, so setting flag through
            // the copy also changes the original. Only adding or removing entries stays separate.
            // File must not be null here; Load ensures this, but a list made with new does not.
            list.File = new PrinovoWallpaperFileListFile[this.File.Length];
            this.File.CopyTo(list.File, 0);
            return list;
        }

        /// <summary>
        /// A missing or unreadable file gives an empty list; File is never null afterwards.
        /// </summary>
        public static PrinovoWallpaperFileList Load(string filename)
        {
            PrinovoWallpaperFileList list;
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(PrinovoWallpaperFileList));
                using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
                {
                    list = (PrinovoWallpaperFileList) serializer.Deserialize(fs);
                }
            }
            catch (Exception exception)
            {
                WallpaperException.DebugWrite(exception, "FileList " + filename);
                list = new PrinovoWallpaperFileList();
            }
            // This check covers both the failure path and a parsed file that left File null, so
            // callers can use File.Length without a null check.
            if (list.File == null)
            {
                list.File = new PrinovoWallpaperFileListFile[0];
            }
            return list;
        }

        public void Save(string filename)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(PrinovoWallpaperFileList));
            // FileMode.Create replaces any existing file. Errors are not caught here, unlike in
            // Load.
            using (FileStream fs = new FileStream(filename, FileMode.Create))
            {
                serializer.Serialize(fs, this);
            }
        }

        [XmlElement("File")]
        public PrinovoWallpaperFileListFile[] File
        {
            get
            {
                return this.fileField;
            }
            set
            {
                this.fileField = value;
            }
        }
    }

    [DebuggerStepThrough, GeneratedCode("xsd", "2.0.50727.42"), XmlType(AnonymousType=true, Namespace="http://www.vendor.example/Wallpaper/FileList/6"), Serializable, DesignerCategory("code")]
    public class PrinovoWallpaperFileListFile
    {
        private bool flagField;

        private int showcounterField;

        private string valueField;

        /// <summary>
        /// Because of DefaultValue, flag and showcounter are written only when they are not false
        /// and 0, so a fresh entry serializes as just its path text.
        /// </summary>
        [XmlAttribute, DefaultValue(false)]
        public bool flag
        {
            get
            {
                return this.flagField;
            }
            set
            {
                this.flagField = value;
            }
        }

        [XmlAttribute, DefaultValue(0)]
        public int showcounter
        {
            get
            {
                return this.showcounterField;
            }
            set
            {
                this.showcounterField = value;
            }
        }

        [XmlText]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }
}
