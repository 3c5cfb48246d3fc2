using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace BravoLia.Wallpaper.Changers
{
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prinovo.com/Wallpaper/InStraightLine/6/1/2", AnonymousType=true)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prinovo.com/Wallpaper/InStraightLine/6/1/2", IsNullable=false)]
	public class InStraightLineChangerData {
		
		private byte positionField;
		
		private byte sizeField;
		
		private string backgroundPictureField;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public byte position {
			get {
				return this.positionField;
			}
			set {
				this.positionField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public byte size {
			get {
				return this.sizeField;
			}
			set {
				this.sizeField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string BackgroundPicture {
			get {
				return this.backgroundPictureField;
			}
			set {
				this.backgroundPictureField = value;
			}
		}
	}
}
