/*
 * An XML-serializable row of the selection list: a path with two flags. Include and IsFile are
 * written as attributes and the path as the element's text.
 */
namespace BravoLia.Wallpaper
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <summary>
    /// One row of the selection: a file or a folder, included or excluded.
    /// </summary>
    [DebuggerStepThrough, GeneratedCode("xsd", "2.0.50727.42"), XmlType(AnonymousType=true, Namespace="http://www.vendor.example/Wallpaper/Selection/6"), Serializable, DesignerCategory("code")]
    public class PrinovoWallpaperSelectionFileSelection
    {
        private bool includeField;

        private bool isFileField;

        private string valueField;

        /// <summary>
        /// True adds the path to the selection, false excludes it.
        /// </summary>
        [XmlAttribute]
        public bool Include
        {
            get
            {
                return this.includeField;
            }
            set
            {
                this.includeField = value;
            }
        }

        /// <summary>
        /// Tells whether Value names a single file or a folder.
        /// </summary>
        [XmlAttribute]
        public bool IsFile
        {
            get
            {
                return this.isFileField;
            }
            set
            {
                this.isFileField = value;
            }
        }

        /// <summary>
        /// The path is the element's text rather than an attribute.
        /// </summary>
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
