#region Using directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;

using CWBaseDefinitions;
using CWGenericBase;

using SELBERO.DTM.BusinessObject;
using SELBERO.DTM.GMIOL;
using SELBERO.DTM.Printing;

#endregion

namespace SELBERO.DTM.General
{
	#region public class ExportImportDeviceData
	/// <summary>
	/// Exports the DTM's data to an XML file in the user's documents folder, named
	/// <c>&lt;device&gt;_&lt;tag or notag&gt;_&lt;yyyyMMdd_HHmmss&gt;.xml</c>:
	/// <code>
	/// &lt;?xml version="1.0" encoding="utf-8"?&gt;
	/// &lt;DeviceData device="UC-30GM-IO" tag="TAG1" date="2024-05-17T14:03:59"&gt;
	///   &lt;Object name="VarTag" label="Application tag" value="TAG1" unit="" /&gt;
	///   ...
	/// &lt;/DeviceData&gt;
	/// </code>
	/// Every object of the business object is written, in id order, with its VAR name, label,
	/// value text (the item text for enumerated objects) and unit.
	/// </summary>
	[ComVisible(false)]
	public class ExportImportDeviceData
	{
		#region constants

		private const string CTAGNAME = "VarTag";
		private const string CNOTAG = "notag";
		private const string CFILEDATEFORMAT = "yyyyMMdd_HHmmss";
		private const string CFILEEXTENSION = ".xml";

		private const string CXMLROOT = "DeviceData";
		private const string CXMLDEVICE = "device";
		private const string CXMLTAG = "tag";
		private const string CXMLDATE = "date";
		private const string CXMLOBJECT = "Object";
		private const string CXMLNAME = "name";
		private const string CXMLLABEL = "label";
		private const string CXMLVALUE = "value";
		private const string CXMLUNIT = "unit";

		#endregion constants

		#region members

		private CWTracer m_Tracer;
		private CWBusinessObject m_Bo;

		#endregion members

		#region constructor

		/// <summary>
		/// Creates the exporter for a business object.
		/// </summary>
		/// <param name="tracer">Tracer of the DTM.</param>
		/// <param name="bo">The business object whose objects are exported.</param>
		public ExportImportDeviceData(CWTracer tracer, BaseBo bo)
		{
			m_Tracer = tracer;
			m_Bo = bo;
		}

		#endregion constructor

		#region properties

		private CWTracer Tracer
		{
			get { return m_Tracer; }
		}

		#endregion properties

		#region public methods

		/// <summary>
		/// Writes the export file into the user's documents folder.
		/// </summary>
		/// <returns>True when the file was written.</returns>
		public bool ExportToFile()
		{
			bool rtn = false;

			try
			{
				Tracer.TraceIn();

				if (m_Bo != null && m_Bo.DTMModule != null)
				{
					CWBaseDTM dtm = m_Bo.DTMModule;
					DateTime now = DateTime.Now;
					string tag = GetTag();
					string folder = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
					string file = Path.Combine(folder, ToFileNamePart(dtm.DtmDeviceName) + "_" + (tag == "" ? CNOTAG : ToFileNamePart(tag)) + "_" + now.ToString(CFILEDATEFORMAT) + CFILEEXTENSION);
					XmlDocument doc = CreateDocument(dtm, tag, now);

					if (folder != "")
					{
						Directory.CreateDirectory(folder);
						doc.Save(file);
						rtn = true;
					}
				}

				Tracer.TraceOut();
			}
			catch (Exception ex)
			{
				rtn = false;
				Tracer.Exception(TRACE_MODULE.TM_BO, ex);
			}
			return rtn;
		}

		#endregion public methods

		#region private methods

		/// <summary>
		/// The export document of all objects.
		/// </summary>
		private XmlDocument CreateDocument(CWBaseDTM dtm, string tag, DateTime date)
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement(CXMLROOT);
			Dictionary<int, string> names = GetVariableNames();

			doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
			root.SetAttribute(CXMLDEVICE, dtm.DtmDeviceName);
			root.SetAttribute(CXMLTAG, tag);
			root.SetAttribute(CXMLDATE, date.ToString("s"));
			doc.AppendChild(root);
			foreach (CWGenericDataType obj in m_Bo.Objects)
			{
				XmlElement element = doc.CreateElement(CXMLOBJECT);
				string name;

				if (!names.TryGetValue(obj.Id, out name))
				{
					name = obj.Id.ToString();
				}
				element.SetAttribute(CXMLNAME, name);
				element.SetAttribute(CXMLLABEL, PrintNode.GetLabelText(dtm.Resource, name));
				element.SetAttribute(CXMLVALUE, PrintNode.GetValueText(dtm.Resource, name, obj));
				element.SetAttribute(CXMLUNIT, obj.Unit);
				root.AppendChild(element);
			}
			return doc;
		}

		/// <summary>
		/// The VAR name of each object id, as the business object names its objects.
		/// </summary>
		private Dictionary<int, string> GetVariableNames()
		{
			Dictionary<int, string> names = new Dictionary<int, string>();

			foreach (string name in Enum.GetNames(typeof(VAR)))
			{
				int id = m_Bo.GetObjectId(name);
				if (id >= 0 && !names.ContainsKey(id))
				{
					names[id] = name;
				}
			}
			return names;
		}

		/// <summary>
		/// The application tag (object VarTag), trimmed; "" when there is none.
		/// </summary>
		private string GetTag()
		{
			CWGenericDataType obj = m_Bo.GetObject(DATASET.DS_ACTIVE, m_Bo.GetObjectId(CTAGNAME));

			return obj == null ? "" : obj.String.Trim();
		}

		/// <summary>
		/// Text usable in a file name: characters a file name cannot hold become "_".
		/// </summary>
		private static string ToFileNamePart(string text)
		{
			char[] chars = (text ?? "").ToCharArray();
			char[] invalid = Path.GetInvalidFileNameChars();

			for (int i = 0; i < chars.Length; i++)
			{
				if (Array.IndexOf(invalid, chars[i]) >= 0)
				{
					chars[i] = '_';
				}
			}
			return new string(chars);
		}

		#endregion private methods
	}
	#endregion
}
