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
	public class FullScreenChangerData
	{
		private FILL_FACTOR fillStyleField;

		/// <remarks/>
		public FullScreenChangerData()
		{
			this.fillStyleField = FILL_FACTOR.FF_FULLSCREEN;
		}

		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		[System.ComponentModel.DefaultValueAttribute(FILL_FACTOR.FF_FULLSCREEN)]
		public FILL_FACTOR FillStyle
		{
			get
			{
				return this.fillStyleField;
			}
			set
			{
				this.fillStyleField = value;
			}
		}
	}
}
