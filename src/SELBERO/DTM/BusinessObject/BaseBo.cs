using System;
using System.Runtime.InteropServices;

using CWBaseDefinitions;
using CWGenericBase;

using SELBERO.DTM.DeviceDescription;
using SELBERO.DTM.General;
using SELBERO.DTM.Printing;

namespace SELBERO.DTM.BusinessObject
{
	/// <summary>
	/// Handler of an object's value change.
	/// </summary>
	public delegate void ObjectChanged(CWGenericDataType Changed);

	/// <summary>
	/// Whether an object is saved with the DTM's persistent data.
	/// </summary>
	public enum PERSISTENT
	{
		NON_PERSISTENT,
		PERSISTENT
	}

	/// <summary>
	/// How an object is protected against entries on the screens; every kind makes it read only.
	/// </summary>
	public enum enumReadOnlyHandling
	{
		ReadOnly,
		ReadOnlyHand,
		ReadOnlyThis
	}

	/// <summary>
	/// The business object's dataset names as the generic codecs use them.
	/// </summary>
	[ComVisible(false)]
	public class CBaseBo
	{
		public enum DataSet
		{
			DEVICE = (int)DATASET.DS_LOCAL
		}
	}

	/// <summary>
	/// Base of the DTM's business object: the device descriptions, the objects of the dataset
	/// with their defaults, the validation of entered values and the print menus.
	/// </summary>
	[ComVisible(false)]
	public abstract class BaseBo : CWBusinessObject
	{
		#region members
		private readonly DeviceDescriptionList m_DeviceDescriptionList;
		private DeviceDesription m_DeviceDesription;
		private readonly System.Collections.Hashtable m_PrintMenus = new System.Collections.Hashtable();
		private readonly System.Collections.ArrayList m_DeviceParameters = new System.Collections.ArrayList();
		private int m_ValidateVar = -1;
		private int m_LastFailVar = -1;
		#endregion

		#region constructor

		public BaseBo(string datapath)
		{
			m_DeviceDescriptionList = new DeviceDescriptionList(datapath);
		}

		#endregion

		#region properties

		public DeviceDescriptionList DeviceDescriptionList
		{
			get { return m_DeviceDescriptionList; }
		}

		public DeviceDesription DeviceDesription
		{
			get { return m_DeviceDesription; }
		}

		#endregion

		#region dataset

		/// <summary>
		/// Builds the dataset for the device type from its description.
		/// </summary>
		protected override bool OnInitialize(string deviceType)
		{
			m_DeviceDesription = m_DeviceDescriptionList.GetDescriptionByName(deviceType);
			if (m_DeviceDesription == null)
				return false;
			OnInitializeDataset(m_DeviceDesription);
			return true;
		}

		protected virtual void OnInitializeDataset(DeviceDesription DevDescription)
		{
		}

		public void AddObjectInt(int id, object value, string unit, PERSISTENT persistent, bool validity, ObjectChanged onChanged, bool isDeviceParam)
		{
			AddObjectInt(id, value, unit, persistent, validity, onChanged, isDeviceParam, false, null, false);
		}

		/// <summary>
		/// Only ReadOnlyHand objects are read only for the screens (and left out of a download);
		/// the screens set ReadOnly and ReadOnlyThis objects.
		/// </summary>
		public void AddObjectInt(int id, object value, string unit, PERSISTENT persistent, bool validity, ObjectChanged onChanged, enumReadOnlyHandling readOnly, bool isDeviceParam)
		{
			AddObjectInt(id, value, unit, persistent, validity, onChanged, isDeviceParam, readOnly == enumReadOnlyHandling.ReadOnlyHand, null, false);
		}

		public void AddObjectInt(int id, object value, string unit, PERSISTENT persistent, bool validity, ObjectChanged onChanged, enumReadOnlyHandling readOnly, bool isDeviceParam, bool keepDefault, object defaultValue)
		{
			AddObjectInt(id, value, unit, persistent, validity, onChanged, isDeviceParam, readOnly == enumReadOnlyHandling.ReadOnlyHand, defaultValue, keepDefault);
		}

		private void AddObjectInt(int id, object value, string unit, PERSISTENT persistent, bool validity, ObjectChanged onChanged, bool isDeviceParam, bool readOnly, object defaultValue, bool keepDefault)
		{
			CWGenericDataType obj = new CWGenericDataType(id, value, unit);
			obj.Persistent = persistent == PERSISTENT.PERSISTENT;
			obj.Validity = validity;
			obj.ReadOnly = readOnly;
			if (defaultValue != null)
				obj.DefaultValue = defaultValue;
			if (onChanged != null)
				obj.ValueChanged += new Action<CWGenericDataType>(onChanged);
			if (isDeviceParam)
				m_DeviceParameters.Add(id);
			AddObject(obj);
		}

		/// <summary>
		/// Overload for the var lists of the commands, whose items are ids.
		/// </summary>
		public CWGenericDataType GetObject(DATASET ds, object id)
		{
			return base.GetObject(ds, Convert.ToInt32(id));
		}

		/// <summary>
		/// The label of a key in the DTM's language, or the default when there is none.
		/// </summary>
		public string GetLangString(string key, string defaultValue)
		{
			string text = DTMModule == null ? "" : DTMModule.Resource.GetResourceLabel(key);
			return text == "" ? defaultValue : text;
		}

		/// <summary>
		/// The tag names the device in the frame; nothing else depends on it.
		/// </summary>
		protected void OnTagChanged(CWGenericDataType Changed)
		{
		}

		public void ResetBoValueToBeWrittenState(CWGenericDataType obj)
		{
			if (obj != null)
				obj.Status = OBJECT_STATUS.OBJ_STATUS_UNCHANGED;
		}

		public void ResetBoValueToBeWrittenState(int id)
		{
			ResetBoValueToBeWrittenState(GetObject(DATASET.DS_ACTIVE, id));
		}

		/// <summary>
		/// After the question of msgKey is answered Yes, every device parameter takes its default
		/// value and is marked to be written.
		/// </summary>
		public bool ResetAllValuesToDefault(string msgKey)
		{
			bool rtn = false;
			try
			{
				Tracer.TraceIn();
				string question = CToolFunctions.GetLabel(DTMModule.Resource, "GLOBAL", msgKey, msgKey, "", false);
				if (DTMModule.Dialog.FdtMessageBox(question, MSGBOXTYPE.MSGBOXTYPE_QUESTION, MSGBOXBTNGROUP.MSGBOXBTNGROUP_YESNO, MSGBOXBTN.MSGBOXBTN_NO) == MSGBOXBTN.MSGBOXBTN_YES)
				{
					foreach (int id in m_DeviceParameters)
					{
						CWGenericDataType obj = GetObject(DATASET.DS_ACTIVE, id);
						obj.Value = obj.DefaultValue;
						obj.Status = OBJECT_STATUS.OBJ_STATUS_CHANGED;
					}
					rtn = true;
				}
				Tracer.TraceOut();
			}
			catch (Exception ex)
			{
				Tracer.Exception(TRACE_MODULE.TM_BO, ex);
			}
			return rtn;
		}

		/// <summary>
		/// Prepares the dataset for a download.
		/// </summary>
		public virtual bool PrepareDownload()
		{
			return true;
		}

		#endregion

		#region validation

		/// <summary>
		/// Entered values written to validateVar ("VALIDATE:var=text|...") are checked against the
		/// object's type (a number, whole for integer objects); the answer goes to validateVar ("UPDATE:var=value") and lastFailVar
		/// ("var:+" or "var:-").
		/// </summary>
		public void SetValidationVariables(int validateVar, int lastFailVar)
		{
			m_ValidateVar = validateVar;
			m_LastFailVar = lastFailVar;
		}

		public override bool WriteGUIValue(DATASET enDataSet, int ObjectId, object Value)
		{
			if (ObjectId != m_ValidateVar || m_ValidateVar < 0)
				return base.WriteGUIValue(enDataSet, ObjectId, Value);

			string request = Convert.ToString(Value);
			if (CToolFunctions.NextString(ref request, ":") != "VALIDATE")
				return false;
			string entry = CToolFunctions.NextString(ref request, "|");
			string name = CToolFunctions.NextString(ref entry, "=");
			CWGenericDataType obj = GetObject(enDataSet, GetObjectId(name));
			if (obj == null)
				return false;
			double number;
			bool valid = obj.DataType == DATATYPES.DATATYPE_STRING
				|| double.TryParse(entry.Replace(',', '.'), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number)
				&& (obj.DataType == DATATYPES.DATATYPE_DOUBLE || number == Math.Floor(number));
			GetObject(enDataSet, m_LastFailVar).Value = name + (valid ? ":+" : ":-");
			if (!valid)
			{
				DTMModule.Events.OnErrorMessage(CToolFunctions.GetLabel(DTMModule.Resource, "GLOBAL", "MsgInvalidValue", "Invalid value", entry, false));
				GetObject(enDataSet, m_ValidateVar).Value = "UPDATE:" + name + "=" + obj.String;
			}
			return true;
		}

		#endregion

		#region printing

		public void AddPrintMenu(PrintRootMenu menu)
		{
			m_PrintMenus[menu.Name] = menu;
		}

		public PrintRootMenu GetPrintMenu(string name)
		{
			return m_PrintMenus[name] as PrintRootMenu;
		}

		#endregion
	}
}
