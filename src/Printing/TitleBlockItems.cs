/*
 * Holds the headings, show flags, text entries and company details of a print border's title
 * block, and saves or loads them as a SOAP-formatted file. Each property wraps one private field,
 * and those fields are the whole persisted state. GetObjectData writes every instance field under
 * its own name, and the deserialization constructor reads the fields back by the same names
 * through reflection. LoadFromFile installs a binder that limits which type names the SOAP stream
 * may resolve. Both file methods report failure with a message box instead of throwing, so callers
 * see only a normal return or a null result.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Soap;
namespace BLASTPlanSystem.Printing
{
	/// <summary>
	/// Because the class also implements ISerializable, the formatter calls GetObjectData on save
	/// and the (SerializationInfo, StreamingContext) constructor on load instead of copying fields
	/// by default.
	/// </summary>
	[Serializable]

	public class TitleBlockItems : IDisposable, ISerializable
	{
		/// <summary>
		/// A field keeps its initial value after loading a file that has no entry for it, because
		/// field initializers run before the deserialization constructor body.
		/// </summary>
		private string mPrintBorderHeading1 = "HEADING 1";
		private string mPrintBorderHeading2 = "HEADING 2";
		private string mPrintBorderHeading3 = "HEADING 3";
		private string mPrintBorderHeading4 = "HEADING 4";
		private string mPrintBorderHeading5 = "HEADING 5";
		private string mPrintBorderHeading6 = "HEADING 6";
		private string mPrintBorderHeading7 = "HEADING 7";
		private string mPrintBorderHeading9 = "HEADING 9";
		private string mPrintBorderHeading10 = "HEADING 10";
        private string mPrintBorderHeading11 = "HEADING 11";
        private string mPrintBorderHeading12 = "HEADING 12";
		private bool mPrintBorderHeadingShow1 = false;
		private bool mPrintBorderHeadingShow2 = false;
		private bool mPrintBorderHeadingShow3 = false;
		private bool mPrintBorderHeadingShow4 = false;
		private bool mPrintBorderHeadingShow5 = false;
		private bool mPrintBorderHeadingShow6 = false;
		private bool mPrintBorderHeadingShow7 = false;
		private bool mPrintBorderHeadingShow9 = false;
		private bool mPrintBorderHeadingShow10 = false;
        private bool mPrintBorderHeadingShow11 = false;
		private bool mPrintBorderCompanyLogoShow = false;
		private string mPrintBorderText1 = string.Empty;
		private string mPrintBorderText2 = string.Empty;
		private string mPrintBorderText3 = string.Empty;
		private string mPrintBorderText4 = string.Empty;
		private string mPrintBorderText5 = string.Empty;
		private string mPrintBorderText6 = string.Empty;
		private string mPrintBorderText7 = string.Empty;
		private string mPrintBorderText9 = string.Empty;
		private string mPrintBorderText10 = string.Empty;
        private string mPrintBorderText11 = string.Empty;
		private string mPrintBorderCompanyName = string.Empty;

		/// <summary>
		/// Browsable(false) keeps these properties out of a PropertyGrid. The setters store any
		/// value unchecked, including null, and that value is serialized as it is.
		/// </summary>
		[Browsable(false)]
		public string PrintBorderHeading1
		{
			get{ return mPrintBorderHeading1; }
			set{ mPrintBorderHeading1 = value; }
		}
    
		[Browsable(false)]
		public string PrintBorderHeading2
		{
			get{ return mPrintBorderHeading2; }
			set{ mPrintBorderHeading2 = value; }
		}

		[Browsable(false)]
		public string PrintBorderHeading3
		{
			get{ return mPrintBorderHeading3; }
			set{ mPrintBorderHeading3 = value; }
		}
    
		[Browsable(false)]
		public string PrintBorderHeading4
		{
			get{ return mPrintBorderHeading4; }
			set{ mPrintBorderHeading4 = value; }
		}
    
		[Browsable(false)]
		public string PrintBorderHeading5
		{
			get{ return mPrintBorderHeading5; }
			set{ mPrintBorderHeading5 = value; }
		}
    
		[Browsable(false)]
		public string PrintBorderHeading6
		{
			get{ return mPrintBorderHeading6; }
			set{ mPrintBorderHeading6 = value; }
		}

		[Browsable(false)]
		public string PrintBorderHeading7
		{
			get{ return mPrintBorderHeading7; }
			set{ mPrintBorderHeading7 = value; }
		}
    
		[Browsable(false)]
		public string PrintBorderHeading9
		{
			get{ return mPrintBorderHeading9; }
			set{ mPrintBorderHeading9 = value; }
		}
    
		[Browsable(false)]
		public string PrintBorderHeading10
		{
			get{ return mPrintBorderHeading10; }
			set{ mPrintBorderHeading10 = value; }
		}
    
		[Browsable(false)]
		public string PrintBorderHeading11
		{
			get{ return mPrintBorderHeading11; }
			set{ mPrintBorderHeading11 = value; }
		}
    
		[Browsable(false)]
		public string PrintBorderHeading12
		{
            get { return mPrintBorderHeading12; }
            set { mPrintBorderHeading12 = value; }
        }
    
		[Browsable(false)]
		public bool PrintBorderHeadingShow1
		{
			get{ return mPrintBorderHeadingShow1; }
			set{ mPrintBorderHeadingShow1 = value; }
		}
    
		[Browsable(false)]
		public bool PrintBorderHeadingShow2
		{
			get{ return mPrintBorderHeadingShow2; }
			set{ mPrintBorderHeadingShow2 = value; }
		}
    
		[Browsable(false)]
		public bool PrintBorderHeadingShow3
		{
			get{ return mPrintBorderHeadingShow3; }
			set{ mPrintBorderHeadingShow3 = value; }
		}
    
		[Browsable(false)]
		public bool PrintBorderHeadingShow4
		{
			get{ return mPrintBorderHeadingShow4; }
			set{ mPrintBorderHeadingShow4 = value; }
		}
    
		[Browsable(false)]
		public bool PrintBorderHeadingShow5
		{
			get{ return mPrintBorderHeadingShow5; }
			set{ mPrintBorderHeadingShow5 = value; }
		}
    
		[Browsable(false)]
		public bool PrintBorderHeadingShow6
		{
			get{ return mPrintBorderHeadingShow6; }
			set{ mPrintBorderHeadingShow6 = value; }
		}
    
		[Browsable(false)]
		public bool PrintBorderHeadingShow7
		{
			get{ return mPrintBorderHeadingShow7; }
			set{ mPrintBorderHeadingShow7 = value; }
		}
    
		[Browsable(false)]
		public bool PrintBorderHeadingShow9
		{
			get{ return mPrintBorderHeadingShow9; }
			set{ mPrintBorderHeadingShow9 = value; }
		}
    
		[Browsable(false)]
		public bool PrintBorderHeadingShow10
		{
			get{ return mPrintBorderHeadingShow10; }
			set{ mPrintBorderHeadingShow10 = value; }
		}
    
		[Browsable(false)]
		public bool PrintBorderHeadingShow11
		{
			get{ return mPrintBorderHeadingShow11; }
            set { mPrintBorderHeadingShow11 = value; }
        }
    
		[Browsable(false)]
		public bool PrintBorderCompanyLogoShow
		{
			get{ return mPrintBorderCompanyLogoShow; }
			set{ mPrintBorderCompanyLogoShow = value; }
		}

		[Browsable(false)]
		public string PrintBorderText1
		{
			get{ return mPrintBorderText1; }
			set{ mPrintBorderText1 = value; }
		}
    
		[Browsable(false)]
		public string PrintBorderText2
		{
			get{ return mPrintBorderText2; }
			set{ mPrintBorderText2 = value; }
		}
    
		[Browsable(false)]
		public string PrintBorderText3
		{
			get{ return mPrintBorderText3; }
			set{ mPrintBorderText3 = value; }
		}
    
		[Browsable(false)]
		public string PrintBorderText4
		{
			get{ return mPrintBorderText4; }
			set{ mPrintBorderText4 = value; }
		}
    
		[Browsable(false)]
		public string PrintBorderText5
		{
			get{ return mPrintBorderText5; }
			set{ mPrintBorderText5 = value; }
		}
    
		[Browsable(false)]
		public string PrintBorderText6
		{
			get{ return mPrintBorderText6; }
			set{ mPrintBorderText6 = value; }
		}
    
		[Browsable(false)]
		public string PrintBorderText7
		{
			get{ return mPrintBorderText7; }
			set{ mPrintBorderText7 = value; }
		}
    
		[Browsable(false)]
		public string PrintBorderText9
		{
			get{ return mPrintBorderText9; }
			set{ mPrintBorderText9 = value; }
		}
    
		[Browsable(false)]
		public string PrintBorderText10
		{
			get{ return mPrintBorderText10; }
			set{ mPrintBorderText10 = value; }
		}
    
		[Browsable(false)]
		public string PrintBorderText11
		{
			get{ return mPrintBorderText11; }
            set { mPrintBorderText11 = value; }
        }
    
		[Browsable(false)]
		public string PrintBorderCompanyName
		{
			get{ return mPrintBorderCompanyName; }
			set{ mPrintBorderCompanyName = value; }
		}

		/// <summary>
		/// Leaves every field at its initializer value.
		/// </summary>
		public TitleBlockItems()
		{
		}


		/// <summary>
		/// Serializes this object to fileName, creating the file or truncating an existing one. Any
		/// exception from opening or serializing is caught and shown in a message box, so the
		/// caller cannot tell a failed save from a successful one.
		/// </summary>
		public void SaveToFile(string fileName)
		{
			try
			{
				using(FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
				{
					SoapFormatter formatter2 = new SoapFormatter();
					formatter2.Serialize(fs, this);
				}
			}
			catch
			{
				MessageBox.Show(BLASTPlanSystem.Properties.Resources.PrintingErrorOccurredSavingTitleBlock);
			}
		}


		/// <summary>
		/// Returns the deserialized title block, or null after a message box in these cases: the
		/// file cannot be opened, the stream is not readable SOAP, the binder rejects a type name,
		/// or the root object is not a TitleBlockItems. A failed cast throws inside the try, so it
		/// ends the same way.
		/// </summary>
		public static TitleBlockItems LoadFromFile( string fileName)
		{
			TitleBlockItems specs = null;
			try
			{
				using(FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
				{
					SoapFormatter formatter2 = new SoapFormatter();
					formatter2.Binder = new TitleBlockBinder();
					specs = (TitleBlockItems) formatter2.Deserialize(fs);
				}

			}
			catch
			{
				MessageBox.Show(BLASTPlanSystem.Properties.Resources.PrintingErrorOccurredLoadingTitleBlock);
				specs = null;
			}

			return specs;
		}

		/// <summary>
		/// Resolves only the full names of TitleBlockItems, string and bool, and ignores
		/// assemblyName. Any other name throws, which LoadFromFile turns into its error message and
		/// null result. A new field of another type needs its type added here, or files containing
		/// that field will fail to load.
		/// </summary>
		private sealed class TitleBlockBinder : SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				if (typeName == typeof(TitleBlockItems).FullName) return typeof(TitleBlockItems);
				if (typeName == typeof(string).FullName) return typeof(string);
				if (typeName == typeof(bool).FullName) return typeof(bool);
				throw new SerializationException(typeName);
			}
		}

		/// <summary>
		/// Runs before the stored values are applied, so anything it sets is overwritten for each
		/// field present in the stream.
		/// </summary>
		void InitialiseDefaults()
		{
			
		}


		#region IDisposable Members

		/// <summary>
		/// The instance holds only strings and bools, so there is nothing to release. The method
		/// lets the class be used in a using block.
		/// </summary>
		public void Dispose()
		{
			
		}

		#endregion


		#region ISerializable Members

		/// <summary>
		/// Rebuilds the object by looking up each instance field's name in info and converting the
		/// stored value to that field's type.
		/// </summary>
		public TitleBlockItems(SerializationInfo info, StreamingContext context)
		{
			InitialiseDefaults();

			//	Types and Instances
			Type objType = this.GetType();
			FieldInfo[] members = objType.GetFields(BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic);

			foreach (FieldInfo info2 in members)
			{
				// A field absent from the stream, or whose stored value cannot be converted,
				// throws here and is skipped, so it keeps its initializer value. For example, a
				// file with no entry for mPrintBorderHeading12 loads with that heading left as
				// "HEADING 12".
				try
				{
					info2.SetValue(this, info.GetValue(info2.Name, info2.FieldType));}
					catch(Exception)
				{
				}
			}   
		}

		/// <summary>
		/// Stores every instance field, private ones included, keyed by its field name. Renaming a
		/// field therefore stops files saved earlier from restoring it, because the constructor
		/// looks the value up by the new name and falls back to the default.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{

			//	Types and Instances
			Type objType = this.GetType();
			FieldInfo[] members = objType.GetFields(BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic);
			//	Serialisation
			foreach (FieldInfo info2 in members)
			{
				info.AddValue(info2.Name, info2.GetValue(this));
			}
		}

		#endregion
	}
}
