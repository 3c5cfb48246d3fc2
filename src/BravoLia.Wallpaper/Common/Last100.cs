/*
 * Keeps the paths of recently shown pictures as an XML-serialized array. Add never edits the array
 * in place: it builds a new one with the new path in front and as many older entries as fit. Load
 * turns any read or parse failure into an empty history. Save overwrites the file and lets its
 * errors propagate.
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
    /// The history of the pictures shown, newest first, at most MaxWallpapers. Wallpaper is null
    /// while the history is empty.
    /// </summary>
    [DebuggerStepThrough, XmlRoot(Namespace="http://www.vendor.example/Wallpaper/FileList/6", IsNullable=false), GeneratedCode("xsd", "2.0.50727.42"), XmlType(AnonymousType=true, Namespace="http://www.vendor.example/Wallpaper/FileList/6"), Serializable, DesignerCategory("code")]
    public class Last100
    {
        public const int MaxWallpapers = 100;

        private PrinovoWallpaperFileListFile[] wallpaperField;

        public void Add(string file)
        {
            // count is the number of old entries kept. With 100 stored, Min(100, 99) gives 99, so
            // the new array holds 100 and the oldest entry falls off. With null, the array holds
            // only the new file. Duplicates are not removed, so adding the same path twice lists
            // it twice.
            int count = (this.Wallpaper == null) ? 0 : Math.Min(this.Wallpaper.Length, MaxWallpapers - 1);
            PrinovoWallpaperFileListFile[] arr = new PrinovoWallpaperFileListFile[count + 1];
            arr[0] = new PrinovoWallpaperFileListFile();
            arr[0].Value = file;
            if (count > 0)
            {
                // Array.Copy copies references, so the kept entries are the same objects and keep
                // their flag and showcounter values.
                Array.Copy(this.Wallpaper, 0, arr, 1, count);
            }
            this.Wallpaper = arr;
        }

        public static Last100 Load(string filename)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Last100));
                using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
                {
                    return (Last100) serializer.Deserialize(fs);
                }
            }
            catch (Exception exception)
            {
                WallpaperException.DebugWrite(exception, "Last100 " + filename);
                return new Last100();
            }
        }

        public void Save(string filename)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Last100));
            using (FileStream fs = new FileStream(filename, FileMode.Create))
            {
                serializer.Serialize(fs, this);
            }
        }

        [XmlElement("Wallpaper")]
        public PrinovoWallpaperFileListFile[] Wallpaper
        {
            get
            {
                return this.wallpaperField;
            }
            set
            {
                this.wallpaperField = value;
            }
        }
    }
}
