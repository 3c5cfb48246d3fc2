/*
 * XML-serialized list of entries, each with a RealValue attribute and its element text as Value.
 * Load reads the whole file and, unlike the Last100 and file-list loaders, lets a missing file or
 * a parse error propagate to the caller. Nothing here replaces a null DictionaryElement array.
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
    /// A list of values with their display text, such as intervals.xml (minutes).
    /// </summary>
    [DebuggerStepThrough, XmlRoot(Namespace="http://www.vendor.example/Dictionary/1", IsNullable=false), GeneratedCode("xsd", "2.0.50727.42"), XmlType(AnonymousType=true, Namespace="http://www.vendor.example/Dictionary/1"), Serializable, DesignerCategory("code")]
    public class PrinovoDictionary
    {
        private PrinovoDictionaryDictionaryElement[] dictionaryElementField;

        public static PrinovoDictionary Load(string filename)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(PrinovoDictionary));
            using (FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                return (PrinovoDictionary) serializer.Deserialize(fs);
            }
        }

        [XmlElement("DictionaryElement")]
        public PrinovoDictionaryDictionaryElement[] DictionaryElement
        {
            get
            {
                return this.dictionaryElementField;
            }
            set
            {
                this.dictionaryElementField = value;
            }
        }
    }

    [DebuggerStepThrough, GeneratedCode("xsd", "2.0.50727.42"), XmlType(AnonymousType=true, Namespace="http://www.vendor.example/Dictionary/1"), Serializable, DesignerCategory("code")]
    public class PrinovoDictionaryDictionaryElement
    {
        /// <summary>
        /// RealValue stays a string; turning it into a number, such as minutes, is up to the
        /// caller.
        /// </summary>
        private string realValueField;

        private string valueField;

        [XmlAttribute]
        public string RealValue
        {
            get
            {
                return this.realValueField;
            }
            set
            {
                this.realValueField = value;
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

        /// <summary>
        /// List controls call ToString for display, so the item shows its text while the whole
        /// element, RealValue included, stays attached to the item.
        /// </summary>
        public override string ToString()
        {
            return this.Value;
        }
    }
}
