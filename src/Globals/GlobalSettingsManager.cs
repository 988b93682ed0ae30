using System;
using System.Windows.Forms;
using System.IO;
using System.Text;

using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Soap;

using BLASTPlanSystem.Misc;
using BLASTPlanSystem.Properties;

namespace BLASTPlanSystem.Globals {
	/// <summary>
	/// Holds and persists the global settings.
	/// </summary>
	public static class GlobalSettingsManager {

		#region Class Variables


		private static GlobalSettings mGlobalSettings = null;

		#endregion

		#region Class Properties

		/// <summary>
		/// The <code>GlobalSetting</code> variable.
		/// </summary>
		public static GlobalSettings GlobalSettings {
		  get { return mGlobalSettings; }
		  set { mGlobalSettings = value; }
		}

		#endregion

		#region Initialisation
		/// <summary>
		/// This deserialize the settings object or if not available will instancilate
		/// a new one with its default values.
		/// </summary>
		public static bool Initialise (){
			bool newSettings = false;

		    //See if there is data stored
		    if ( Settings.Default.GlobalSettings != string.Empty ) {
				//Convert string to stream 
				MemoryStream outStream = new MemoryStream();
				SoapFormatter bf = new SoapFormatter();
				UTF8Encoding ae = new UTF8Encoding();

				// Turn string into stream and deserialise to settings
				MemoryStream inStream = new MemoryStream(ae.GetBytes(Settings.Default.GlobalSettings));
				inStream.Seek(0,SeekOrigin.Begin);
				mGlobalSettings = (GlobalSettings) bf.Deserialize(inStream);

			}else{
				//if not instance a new settings object
				mGlobalSettings = new GlobalSettings();
				Save();
				newSettings = true;
			}

		    //make sure the minimum hole length is valid (not necessarily important but some risk that it wasn't set properly)
			if (mGlobalSettings.DefaultHoleLength < 0.1) {
				mGlobalSettings.DefaultHoleLength = 0.1;
			}

			GlobalCursorList.Initialise();
			
			return newSettings;
		}

		#endregion

		#region Utility Methods
		/// <summary>
		/// Clears the stored <code>Settings</code> and saves them.
		/// </summary>
		public static void ClearGlobalSettingsAndSave() {
			//clear the stored settings
			Settings.Default.GlobalSettings = string.Empty;
			//save settings
			Settings.Default.Save();
		}

		/// <summary>
		/// This serialize the settings object and stores it in the user settings.
		/// </summary>
		public static void Save(){

		    try {
		        //Conver settings to stream
				UTF8Encoding ae = new UTF8Encoding();
				MemoryStream stream = new MemoryStream();
				SoapFormatter bf = new SoapFormatter();

				bf.Serialize(stream,mGlobalSettings);
				Byte[] info = stream.ToArray();

				//Convert settings to string and store					
				Settings.Default.GlobalSettings = ae.GetString(info);
				Settings.Default.Save();
			}catch{}

		}

		#endregion
	}
}
