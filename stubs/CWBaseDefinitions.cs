// Stand-in for the vendor SDK's definitions (CWBaseDefinitions): the enums of datasets,
// transactions, FDT states and functions, and the function list a DTM builds for the frame.
namespace CWBaseDefinitions
{
	using System.Collections.Generic;
	using System.Xml;

	/// <summary>Dataset names; every name addresses the one object store of the DTM.</summary>
	public enum DATASET
	{
		DS_ACTIVE = 0,
		DS_LOCAL = 1,
		DATASET_PARAMETER = 2,
		DATASET_VISU = 3,
		DS1_VARIABLEDEVICEPROPERTIES = 4,
	}

	public enum TBLOCK_STATE
	{
		TBLOCK_STATE_STARTED = 0,
		TBLOCK_STATE_FINISHED = 1,
	}

	public enum TRANSACTION_TYPE
	{
		TRANSACTION_TYPE_READ = 0,
		TRANSACTION_TYPE_WRITE = 1,
	}

	public enum TRANSACTION_PRIORITY
	{
		TRANSACTION_PRIORITY_NORMAL = 0,
		TRANSACTION_PRIORITY_URGENT = 1,
	}

	public enum TBLOCK_ATTRIBUTES
	{
		TBLOCK_ATTRIBUTE_NONE = 0,
	}

	public enum DATATYPES
	{
		DATATYPE_INT = 0,
		DATATYPE_STRING = 1,
		DATATYPE_DOUBLE = 2,
	}

	public enum OBJECT_STATUS
	{
		OBJ_STATUS_UNCHANGED = 0,
		OBJ_STATUS_CHANGED = 1,
	}

	/// <summary>Connection state of the DTM; the numbers are those the screens' status bar shows.</summary>
	public enum FDT_STATE
	{
		DS_CONNECTABLE = 0,
		DS_CONNECTING = 7,
		DS_CONNECTED = 8,
		DS_DISCONNECTING = 9,
		DS_CHECKING_DEVICE = 12,
	}

	public enum APPLIDS
	{
		APPLICATION_NONE = 0,
		APPLICATION_LINK = 1,
		APPLICATION_PROCESSVALUE = 2,
		APPLICATION_DIAGNOSIS = 3,
	}

	public enum STATUS
	{
		ACCESS_AUTHORIZED = 0,
	}

	public enum FEATURE
	{
		FEATURE_ENABLED = 0,
		FEATURE_DISABLED = 1,
		FEATURE_HIDDEN = 2,
	}

	public enum DTMACCESS
	{
		DTM_SOFTWARE = 0,
	}

	public enum LANGUAGE_ID
	{
		EN = 1033,
		DE = 1031,
	}

	public enum COMMTYPE
	{
		COMMTYPE_SERIAL = 0,
	}

	public enum EXPORT
	{
		EXPORT_OFF = 0,
		EXPORT_ON = 1,
	}

	public enum MSGBOXTYPE
	{
		MSGBOXTYPE_INFORMATION = 0,
		MSGBOXTYPE_QUESTION = 1,
	}

	public enum MSGBOXBTNGROUP
	{
		MSGBOXBTNGROUP_OK = 0,
		MSGBOXBTNGROUP_YESNO = 1,
	}

	public enum MSGBOXBTN
	{
		MSGBOXBTN_OK = 0,
		MSGBOXBTN_YES = 1,
		MSGBOXBTN_NO = 2,
	}

	/// <summary>The functions (menu entries) of a DTM, and groups of them.</summary>
	public class FunctionInfo
	{
		private readonly List<object[]> m_Functions = new List<object[]>();
		private readonly List<FunctionInfo> m_Groups = new List<FunctionInfo>();
		private readonly APPLIDS m_Application;

		public FunctionInfo() : this(APPLIDS.APPLICATION_NONE)
		{
		}

		private FunctionInfo(APPLIDS application)
		{
			m_Application = application;
		}

		public void AddStandardFunction(APPLIDS application, string name, string description, int id, STATUS status, FEATURE feature, string bitmap, string helpId, DATASET dataset, string progId)
		{
			m_Functions.Add(new object[] { application, name, id, feature, progId });
		}

		public void AddUserFunction(string name, string description, string helpId, int id, STATUS status, FEATURE feature, string bitmap, string x, DATASET dataset, string progId = "")
		{
			m_Functions.Add(new object[] { m_Application, name, id, feature, progId });
		}

		public FunctionInfo CreateFunctionGroup(APPLIDS application, string name, string description, STATUS status)
		{
			FunctionInfo group = new FunctionInfo(application);
			m_Groups.Add(group);
			return group;
		}

		/// <summary>The list as XML: Function elements with id, name, application, feature and progId.</summary>
		public string ToXml()
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("Functions");
			doc.AppendChild(root);
			Write(root);
			return doc.OuterXml;
		}

		private void Write(XmlElement parent)
		{
			foreach (object[] f in m_Functions)
			{
				XmlElement e = parent.OwnerDocument.CreateElement("Function");
				e.SetAttribute("id", f[2].ToString());
				e.SetAttribute("name", (string)f[1] ?? "");
				e.SetAttribute("application", f[0].ToString());
				e.SetAttribute("feature", f[3].ToString());
				e.SetAttribute("progId", (string)f[4] ?? "");
				parent.AppendChild(e);
			}
			foreach (FunctionInfo g in m_Groups)
			{
				XmlElement e = parent.OwnerDocument.CreateElement("Group");
				e.SetAttribute("application", g.m_Application.ToString());
				parent.AppendChild(e);
				g.Write(e);
			}
		}
	}
}
