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
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prinovo.com/Wallpaper/Selection/6/0/1", AnonymousType=true)]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prinovo.com/Wallpaper/Selection/6/0/1", IsNullable=false)]
	public class CenterChangerData
	{
		
		private bool sameOfForegroundField;
		
		private int borderField;

		private string backgroundPictureField;

		/// <remarks/>
		public CenterChangerData()
		{
			this.sameOfForegroundField = false;
			this.borderField = 20;
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(false)]
		public bool SameOfForeground
		{
			get
			{
				return this.sameOfForegroundField;
			}
			set
			{
				this.sameOfForegroundField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(20)]
		public int border
		{
			get
			{
				return this.borderField;
			}
			set
			{
				this.borderField = value;
			}
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string BackgroundPicture
		{
			get
			{
				return this.backgroundPictureField;
			}
			set
			{
				this.backgroundPictureField = value;
			}
		}
	}
}
