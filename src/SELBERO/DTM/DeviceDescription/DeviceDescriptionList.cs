#region Using directives

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

#endregion

namespace SELBERO.DTM.DeviceDescription
{
	#region public class DeviceDescriptionList
	/// <summary>
	/// All device types the DTM supports: one <see cref="DeviceDesription"/> for each device
	/// description file in the "Devices" folder of the data folder.
	/// </summary>
	/// <remarks>
	/// Files are read in the order of their names. A file that cannot be read, or that names a
	/// device already listed, is skipped and reported on the trace output, so one broken file
	/// does not hide the other device types.
	/// </remarks>
	[ComVisible(false)]
	public class DeviceDescriptionList
	{
		#region constants

		private const string CDEVICEFOLDER = "Devices";
		private const string CFILEPATTERN = "*.xml";

		#endregion constants

		#region members

		private List<DeviceDesription> m_Descriptions = new List<DeviceDesription>();

		#endregion members

		#region constructor

		/// <summary>
		/// Loads every device description file found in <c>&lt;dataPath&gt;/Devices/*.xml</c>. A
		/// missing folder gives an empty list.
		/// </summary>
		/// <param name="dataPath">The DTM's data folder.</param>
		public DeviceDescriptionList(string dataPath)
		{
			string folder;
			string[] files;

			if (string.IsNullOrEmpty(dataPath))
			{
				return;
			}
			folder = Path.Combine(dataPath, CDEVICEFOLDER);
			if (!Directory.Exists(folder))
			{
				Trace.WriteLine("DeviceDescriptionList: no device folder " + folder);
				return;
			}

			files = Directory.GetFiles(folder, CFILEPATTERN);
			Array.Sort(files, StringComparer.OrdinalIgnoreCase);
			foreach (string file in files)
			{
				try
				{
					DeviceDesription desc = new DeviceDesription(file, dataPath);
					if (GetDescriptionByName(desc.DeviceName) != null)
					{
						Trace.WriteLine("DeviceDescriptionList: " + file + " skipped, device " + desc.DeviceName + " is already described");
					}
					else
					{
						m_Descriptions.Add(desc);
					}
				}
				catch (Exception e)
				{
					Trace.WriteLine("DeviceDescriptionList: " + file + " skipped: " + e.Message);
				}
			}
		}

		#endregion constructor

		#region public methods

		/// <summary>
		/// Returns the names of all described device types, in the order the files were read. The
		/// array is empty when there are none.
		/// </summary>
		public string[] GetDeviceNameList()
		{
			string[] names = new string[m_Descriptions.Count];

			for (int i = 0; i < m_Descriptions.Count; i++)
			{
				names[i] = m_Descriptions[i].DeviceName;
			}
			return names;
		}

		/// <summary>
		/// Returns the description of the device type with exactly this name, or null when the
		/// name is unknown.
		/// </summary>
		public DeviceDesription GetDescriptionByName(string name)
		{
			if (name == null)
			{
				return null;
			}
			foreach (DeviceDesription desc in m_Descriptions)
			{
				if (desc.DeviceName == name)
				{
					return desc;
				}
			}
			return null;
		}

		#endregion public methods
	}
	#endregion
}
