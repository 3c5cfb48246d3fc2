/*
 * Keeps a list of wallpaper selection entries, each with a path Value, an Include flag and an
 * IsFile flag, and reads and writes it as XML through XmlSerializer. Add runs a removal pass and
 * then AddInternal, which appends to a new array one slot longer. Both removal passes compact the
 * array in place, then replace it with a shorter copy. Load falls back to a default list when
 * reading fails. Every member except Load and Save reads Selection.Length, so Selection must be
 * set to an array, even an empty one, before Add, Remove or Copy run on a new instance.
 */
namespace BravoLia.Wallpaper
{
    using BravoLia.Wallpaper.Common;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml;
    using System.Xml.Serialization;

    /// <summary>
    /// The root element of a file must carry the namespace given here. Otherwise Deserialize
    /// throws, and Load catches the error and returns an empty list.
    /// </summary>
    [DebuggerStepThrough, XmlRoot(Namespace="http://www.vendor.example/Wallpaper/Selection/6", IsNullable=false), GeneratedCode("xsd", "2.0.50727.42"), XmlType(AnonymousType=true, Namespace="http://www.vendor.example/Wallpaper/Selection/6"), Serializable, DesignerCategory("code")]
    public class PrinovoWallpaperSelectionFile
    {
        private PrinovoWallpaperSelectionFileSelection[] selectionField;

        /// <summary>
        /// Adding an entry first removes older entries it supersedes, then appends it. A directory
        /// entry drops the same folder and every entry below it, nested files included, but not a
        /// sibling whose name only starts the same way. A file entry drops only exact matches. The
        /// comparison ignores case.
        /// </summary>
        public void Add(PrinovoWallpaperSelectionFileSelection new_item)
        {
            // The removal and the append both run inside the scope of the object
            // DdMonitor.Lock(this) returns, which is disposed when the block ends.
            using (DdMonitor.Lock(this))
            {
                if (!new_item.IsFile)
                {
                    this.RemoveSubEquals(new_item.Value);
                    this.AddInternal(new_item);
                }
                else
                {
                    this.RemoveEquals(new_item.Value);
                    this.AddInternal(new_item);
                }
            }
        }

        private void AddInternal(PrinovoWallpaperSelectionFileSelection item)
        {
            // Each append copies the whole array. For example, three entries become a four-slot
            // array with the new item at index 3.
            PrinovoWallpaperSelectionFileSelection[] selectionFileSelectionArray = new PrinovoWallpaperSelectionFileSelection[this.Selection.Length + 1];
            int i;
            for (i = 0; i < this.Selection.Length; i++)
            {
                selectionFileSelectionArray[i] = this.Selection[i];
            }
            selectionFileSelectionArray[i] = item;
            this.Selection = selectionFileSelectionArray;
        }

        /// <summary>
        /// The new file gets its own array, so Add or Remove on the copy leave this list alone, but
        /// both lists hold the same entry objects.
        /// </summary>
        public PrinovoWallpaperSelectionFile Copy()
        {
            PrinovoWallpaperSelectionFile file = new PrinovoWallpaperSelectionFile();
            file.Selection = new PrinovoWallpaperSelectionFileSelection[this.Selection.Length];
            this.Selection.CopyTo(file.selectionField, 0);
            return file;
        }

        /// <summary>
        /// A missing file gives one included directory entry for the user's Pictures folder. Any
        /// other failure gives an empty list, including a missing directory, since
        /// DirectoryNotFoundException is not a FileNotFoundException, as well as bad XML or a wrong
        /// namespace.
        /// </summary>
        public static PrinovoWallpaperSelectionFile Load(string filename)
        {
            PrinovoWallpaperSelectionFile defaultFile;
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(PrinovoWallpaperSelectionFile));
                PrinovoWallpaperSelectionFile selectionFile;
                using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
                {
                    selectionFile = (PrinovoWallpaperSelectionFile) serializer.Deserialize(fs);
                }
                // XmlSerializer leaves the array null when the file has no Selection elements, so
                // an empty array takes its place.
                if (selectionFile.Selection == null)
                {
                    selectionFile.Selection = new PrinovoWallpaperSelectionFileSelection[0];
                }
                return selectionFile;
            }
            catch (FileNotFoundException exception)
            {
                WallpaperException.DebugWrite(exception);
                defaultFile = new PrinovoWallpaperSelectionFile();
                defaultFile.Selection = new PrinovoWallpaperSelectionFileSelection[1];
                defaultFile.Selection[0] = new PrinovoWallpaperSelectionFileSelection();
                defaultFile.Selection[0].Include = true;
                defaultFile.Selection[0].IsFile = false;
                defaultFile.Selection[0].Value = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            }
            catch (Exception exception)
            {
                WallpaperException.DebugWrite(exception, " Selection-Part2 unexpected error");
                defaultFile = new PrinovoWallpaperSelectionFile();
                defaultFile.Selection = new PrinovoWallpaperSelectionFileSelection[0];
            }
            return defaultFile;
        }

        /// <summary>
        /// Kept entries shift down to the next free index. For example, removing "a" from ["A",
        /// "b", "a"] leaves "b" at index 0 with index 1 and i 3, so a one-slot array replaces the
        /// old one.
        /// </summary>
        private void RemoveEquals(string value)
        {
            int index = 0;
            int i;
            for (i = 0; i < this.Selection.Length; i++)
            {
                if (string.Compare(this.Selection[i].Value, value, true) != 0)
                {
                    this.Selection[index] = this.Selection[i];
                    index++;
                }
            }
            // When index equals i, nothing matched and the existing array is kept.
            if (index < i)
            {
                PrinovoWallpaperSelectionFileSelection[] selectionFileSelectionArray = new PrinovoWallpaperSelectionFileSelection[index];
                for (i = 0; i < index; i++)
                {
                    selectionFileSelectionArray[i] = this.Selection[i];
                }
                this.Selection = selectionFileSelectionArray;
            }
        }

        /// <summary>
        /// The equality test uses the value untrimmed. So a value of "C:\pics\" drops "C:\pics\"
        /// and "C:\pics\x.jpg" but keeps "C:\pics".
        /// </summary>
        private void RemoveSubEquals(string value)
        {
            int index = 0;
            int i;
            for (i = 0; i < this.Selection.Length; i++)
            {
                // The match ignores case and uses the current culture, because the culture
                // argument is null. Below the folder means after a separator, so "C:\a" leaves
                // "C:\ab" alone.
                if (string.Compare(this.Selection[i].Value, value, true) != 0 && !this.Selection[i].Value.StartsWith(value.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, true, null))
                {
                    this.Selection[index] = this.Selection[i];
                    index++;
                }
            }
            if (index < i)
            {
                PrinovoWallpaperSelectionFileSelection[] selectionFileSelectionArray = new PrinovoWallpaperSelectionFileSelection[index];
                for (i = 0; i < index; i++)
                {
                    selectionFileSelectionArray[i] = this.Selection[i];
                }
                this.Selection = selectionFileSelectionArray;
            }
        }

        /// <summary>
        /// Only exact, case-insensitive matches go. Entries below a folder stay, and the list is
        /// left unchanged if nothing matches.
        /// </summary>
        public void Remove(string value)
        {
            this.RemoveEquals(value);
        }

        /// <summary>
        /// FileMode.Create overwrites an existing file. Unlike Load, errors here reach the caller.
        /// </summary>
        public void Save(string filename)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(PrinovoWallpaperSelectionFile));
            using (FileStream fs = new FileStream(filename, FileMode.Create))
            {
                serializer.Serialize(fs, this);
                fs.Flush();
            }
        }

        /// <summary>
        /// Each entry is written as its own Selection element directly under the root, with no
        /// wrapping array element.
        /// </summary>
        [XmlElement("Selection")]
        public PrinovoWallpaperSelectionFileSelection[] Selection
        {
            get
            {
                return this.selectionField;
            }
            set
            {
                this.selectionField = value;
            }
        }
    }
}
