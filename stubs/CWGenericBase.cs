// Stand-in for the vendor SDK's DTM base library (CWGenericBase): the dataset object, the
// business-object store, the communication base with transactions, the tracer, the label
// resource and the information a DTM hands to the frame.
namespace CWGenericBase
{
	using System;
	using System.Collections;
	using System.Collections.Concurrent;
	using System.Collections.Generic;
	using System.Globalization;
	using System.IO;
	using System.Threading;
	using System.Xml;
	using CWBaseDefinitions;
	using SDKTYPELIBLib;

	#region dataset object

	/// <summary>
	/// One dataset object: a value of a fixed type with validity, handling, status, unit and
	/// default. Setting the value coerces it to the object's type and reports the change.
	/// </summary>
	public class CWGenericDataType : ISDKDDObjectID
	{
		private object m_Value;
		private bool m_Validity;
		private bool m_ReadOnly;
		private OBJECT_STATUS m_Status = OBJECT_STATUS.OBJ_STATUS_UNCHANGED;

		public CWGenericDataType(int id, object value, string unit)
		{
			Id = id;
			Unit = unit ?? "";
			if (value is string || value == null)
				DataType = DATATYPES.DATATYPE_STRING;
			else if (value is double || value is float || value is decimal)
				DataType = DATATYPES.DATATYPE_DOUBLE;
			else
				DataType = DATATYPES.DATATYPE_INT;
			m_Value = Coerce(value);
			DefaultValue = m_Value;
			m_Validity = true;
		}

		/// <summary>Raised after every set of Value, before the observers hear of it.</summary>
		public event Action<CWGenericDataType> ValueChanged;

		/// <summary>Raised when an attribute changes.</summary>
		public event Action<CWGenericDataType, enumSDKStdAttributeObserver> AttributeChanged;

		public int Id { get; private set; }
		public DATATYPES DataType { get; private set; }
		public string Unit { get; private set; }
		public bool Persistent { get; set; }
		public object DefaultValue { get; set; }

		public object Value
		{
			get { return m_Value; }
			set
			{
				m_Value = Coerce(value);
				ValueChanged?.Invoke(this);
				Raise(enumSDKStdAttributeObserver.SDK_DDO_VALUE);
				Raise(enumSDKStdAttributeObserver.SDK_ADO_VARIABLE_READABLE_EXTENDED_VALUE);
			}
		}

		public string String
		{
			get { return DataType == DATATYPES.DATATYPE_DOUBLE ? ((double)m_Value).ToString(CultureInfo.InvariantCulture) : m_Value.ToString(); }
		}

		public int Int
		{
			get { return (int)Coerce(m_Value, DATATYPES.DATATYPE_INT); }
		}

		public byte Byte
		{
			get { return unchecked((byte)Int); }
		}

		public bool Validity
		{
			get { return m_Validity; }
			set
			{
				m_Validity = value;
				Raise(enumSDKStdAttributeObserver.SDK_DDO_VALIDITY);
			}
		}

		/// <summary>Read-only objects report handling 1 to the screens.</summary>
		public bool ReadOnly
		{
			get { return m_ReadOnly; }
			set
			{
				m_ReadOnly = value;
				Raise(enumSDKStdAttributeObserver.SDK_DDO_ACCESS);
			}
		}

		public OBJECT_STATUS Status
		{
			get { return m_Status; }
			set
			{
				m_Status = value;
				Raise(enumSDKStdAttributeObserver.SDK_DDO_STATUS);
			}
		}

		/// <summary>The value of an attribute as the observers report it.</summary>
		public object GetAttribute(enumSDKStdAttributeObserver attr)
		{
			switch (attr)
			{
				case enumSDKStdAttributeObserver.SDK_DDO_VALUE: return m_Value;
				case enumSDKStdAttributeObserver.SDK_DDO_VALIDITY: return m_Validity;
				case enumSDKStdAttributeObserver.SDK_DDO_ACCESS: return m_ReadOnly ? 1 : 0;
				case enumSDKStdAttributeObserver.SDK_DDO_STATUS: return m_Status == OBJECT_STATUS.OBJ_STATUS_CHANGED ? enumSDKObserverStatusType.SDK_OC_CHANGED : enumSDKObserverStatusType.SDK_OC_NONE;
				case enumSDKStdAttributeObserver.eCWSObserver_UnitOfMeasure: return Unit;
				case enumSDKStdAttributeObserver.SDK_ADO_VARIABLE_READABLE_EXTENDED_VALUE: return String;
				default: return null;
			}
		}

		private void Raise(enumSDKStdAttributeObserver attr)
		{
			AttributeChanged?.Invoke(this, attr);
		}

		private object Coerce(object value)
		{
			return Coerce(value, DataType);
		}

		private static object Coerce(object value, DATATYPES type)
		{
			switch (type)
			{
				case DATATYPES.DATATYPE_STRING:
					return value == null ? "" : Convert.ToString(value, CultureInfo.InvariantCulture);
				case DATATYPES.DATATYPE_DOUBLE:
					return ToDouble(value);
				default:
					double d = ToDouble(value);
					return d > int.MaxValue || d < int.MinValue ? 0 : (int)Math.Round(d);
			}
		}

		private static double ToDouble(object value)
		{
			if (value == null)
				return 0;
			if (value is bool)
				return (bool)value ? 1 : 0;
			if (value is string)
			{
				double d;
				return double.TryParse(((string)value).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0;
			}
			if (value is IConvertible)
				return Convert.ToDouble(value, CultureInfo.InvariantCulture);
			return 0;
		}
	}

	#endregion

	#region business object

	/// <summary>
	/// The SDK's business object: the DTM's object store, one object per id whatever the
	/// dataset name, with names from GetVariableName and persistence of the persistent objects.
	/// </summary>
	public abstract class CWBusinessObject
	{
		private readonly SortedDictionary<int, CWGenericDataType> m_Objects = new SortedDictionary<int, CWGenericDataType>();
		private Dictionary<string, int> m_Names;

		public CWBaseDTM DTMModule { get; internal set; }

		public CWBaseComm CommModule
		{
			get { return DTMModule == null ? null : DTMModule.CommModule; }
		}

		public CWTracer Tracer
		{
			get { return DTMModule == null ? CWTracer.Default : DTMModule.Tracer; }
		}

		/// <summary>All objects, in id order.</summary>
		public ICollection<CWGenericDataType> Objects
		{
			get { return m_Objects.Values; }
		}

		protected CWGenericDataType AddObject(CWGenericDataType obj)
		{
			m_Objects[obj.Id] = obj;
			m_Names = null;
			return obj;
		}

		public CWGenericDataType GetObject(DATASET ds, int id)
		{
			CWGenericDataType obj;
			return m_Objects.TryGetValue(id, out obj) ? obj : null;
		}

		/// <summary>The id of a variable name, or -1.</summary>
		public int GetObjectId(string name)
		{
			if (m_Names == null)
			{
				Dictionary<string, int> names = new Dictionary<string, int>();
				for (int id = 0; id < 4096; id++)
				{
					string n = GetVariableName(id);
					if (!string.IsNullOrEmpty(n) && !char.IsDigit(n[0]) && !names.ContainsKey(n))
						names[n] = id;
				}
				m_Names = names;
			}
			int res;
			return name != null && m_Names.TryGetValue(name, out res) ? res : -1;
		}

		/// <summary>The name of an object id.</summary>
		protected virtual string GetVariableName(int id)
		{
			return id.ToString();
		}

		/// <summary>
		/// A value entered on a screen: stored and marked to be written.
		/// </summary>
		public virtual bool WriteGUIValue(DATASET enDataSet, int ObjectId, object Value)
		{
			CWGenericDataType obj = GetObject(enDataSet, ObjectId);
			if (obj == null)
				return false;
			obj.Value = Value;
			obj.Status = OBJECT_STATUS.OBJ_STATUS_CHANGED;
			return true;
		}

		/// <summary>Builds the dataset for a device type.</summary>
		protected internal abstract bool OnInitialize(string deviceType);

		protected virtual void OnRelease()
		{
		}

		internal void Release()
		{
			OnRelease();
		}

		/// <summary>Values of the persistent objects by name.</summary>
		public Hashtable GetPersistentData()
		{
			Hashtable res = new Hashtable();
			foreach (CWGenericDataType obj in m_Objects.Values)
				if (obj.Persistent)
					res[GetVariableName(obj.Id)] = obj.String;
			return res;
		}

		/// <summary>Sets the persistent objects from their values by name.</summary>
		public void LoadPersistentData(Hashtable data)
		{
			foreach (DictionaryEntry e in data)
			{
				CWGenericDataType obj = GetObject(DATASET.DS_ACTIVE, GetObjectId((string)e.Key));
				if (obj != null && obj.Persistent)
				{
					obj.Value = e.Value;
					obj.Status = OBJECT_STATUS.OBJ_STATUS_UNCHANGED;
				}
			}
		}
	}

	#endregion

	#region communication

	/// <summary>A device link the frame hands to the DTM: acyclic reads and writes by index and subindex.</summary>
	public interface ICommunicationChannel
	{
		bool Read(ushort index, byte subIndex, out byte[] data, out string error);
		bool Write(ushort index, byte subIndex, byte[] data, out string error);
	}

	/// <summary>One transaction; it performs itself on the channel, which is null while offline.</summary>
	public abstract class BaseTransactionInfo
	{
		public abstract void Execute(ICommunicationChannel channel);
	}

	public interface ITransactionCallback
	{
		void OnTransactionBlockStateChange(TransactionBlock TBlock, TBLOCK_STATE blockState);
		void OnTransactionResponse(BaseTransactionInfo TInfo);
	}

	public class TransactionQueue
	{
		internal readonly List<BaseTransactionInfo> Items = new List<BaseTransactionInfo>();

		public void Enqueue(BaseTransactionInfo info)
		{
			Items.Add(info);
		}
	}

	/// <summary>Transactions run in order; the callback hears each response and then the block's end.</summary>
	public class TransactionBlock
	{
		public TransactionBlock(TransactionQueue queue, ITransactionCallback callback, TRANSACTION_TYPE type, TRANSACTION_PRIORITY priority, TBLOCK_ATTRIBUTES attributes, string id, string name)
		{
			Queue = queue;
			Callback = callback;
			Type = type;
			Name = name;
		}

		public TransactionQueue Queue { get; private set; }
		public ITransactionCallback Callback { get; private set; }
		public TRANSACTION_TYPE Type { get; private set; }
		public string Name { get; private set; }
	}

	/// <summary>
	/// The SDK's communication module: the connection to the device through the channel the
	/// frame gives, and transactions run in order on a worker thread.
	/// </summary>
	public class CWBaseComm
	{
		private readonly BlockingCollection<Action> m_Work = new BlockingCollection<Action>();
		private Thread m_Worker;

		public CWBaseComm(CWTracer tracer)
		{
			Tracer = tracer;
		}

		public CWTracer Tracer { get; private set; }
		public CWBaseDTM Dtm { get; internal set; }
		public ICommunicationChannel Channel { get; set; }

		/// <summary>Reference of the open connection; empty while offline.</summary>
		public string CommunicationReference { get; private set; } = "";

		public bool IsConnected
		{
			get { return CommunicationReference != ""; }
		}

		/// <summary>Opens the connection; false without a channel.</summary>
		public virtual bool ConnectRequest()
		{
			if (Channel == null || IsConnected)
				return false;
			SetState(FDT_STATE.DS_CONNECTING);
			CommunicationReference = Guid.NewGuid().ToString();
			OnConnected();
			return true;
		}

		/// <summary>The connection is open; the device counts as connected.</summary>
		protected virtual void OnConnected()
		{
			SetState(FDT_STATE.DS_CONNECTED);
		}

		/// <summary>Changes the DTM's connection state.</summary>
		protected void SetState(FDT_STATE state)
		{
			Dtm?.SetState(state);
		}

		/// <summary>Closes the connection once queued work is done.</summary>
		public virtual void DisconnectRequest()
		{
			if (!IsConnected)
				return;
			Dtm?.SetState(FDT_STATE.DS_DISCONNECTING);
			Post(() =>
			{
				CommunicationReference = "";
				Dtm?.SetState(FDT_STATE.DS_CONNECTABLE);
			});
		}

		public virtual bool UploadRequest()
		{
			return false;
		}

		public virtual bool DownloadRequest()
		{
			return false;
		}

		public bool TransactionRequest(BaseTransactionInfo info, ITransactionCallback callback)
		{
			if (info == null)
				return false;
			Post(() =>
			{
				info.Execute(IsConnected ? Channel : null);
				callback?.OnTransactionResponse(info);
			});
			return true;
		}

		public bool TransactionRequest(TransactionBlock block)
		{
			if (block == null)
				return false;
			Post(() =>
			{
				block.Callback?.OnTransactionBlockStateChange(block, TBLOCK_STATE.TBLOCK_STATE_STARTED);
				foreach (BaseTransactionInfo info in block.Queue.Items)
				{
					info.Execute(IsConnected ? Channel : null);
					try
					{
						block.Callback?.OnTransactionResponse(info);
					}
					catch (Exception ex)
					{
						Tracer.Exception(TRACE_MODULE.TM_COMM, ex);
					}
				}
				block.Callback?.OnTransactionBlockStateChange(block, TBLOCK_STATE.TBLOCK_STATE_FINISHED);
			});
			return true;
		}

		/// <summary>Queues work for the worker thread.</summary>
		protected void Post(Action work)
		{
			lock (m_Work)
			{
				if (m_Worker == null)
				{
					m_Worker = new Thread(Run) { IsBackground = true, Name = "Communication" };
					m_Worker.Start();
				}
			}
			m_Work.Add(work);
		}

		private void Run()
		{
			foreach (Action work in m_Work.GetConsumingEnumerable())
			{
				try
				{
					work();
				}
				catch (Exception ex)
				{
					Tracer.Exception(TRACE_MODULE.TM_COMM, ex);
				}
			}
		}
	}

	#endregion

	#region tracer, resource, information

	public enum TRACE_MODULE
	{
		TM_MAIN,
		TM_BO,
		TM_COMM,
	}

	/// <summary>The SDK's tracer, written to the trace listeners.</summary>
	public class CWTracer
	{
		internal static readonly CWTracer Default = new CWTracer();

		public void TraceIn()
		{
		}

		public void TraceOut()
		{
		}

		public void Exception(TRACE_MODULE module, Exception ex)
		{
			System.Diagnostics.Trace.WriteLine(module + ": " + ex);
		}
	}

	/// <summary>
	/// The label resource: texts by scope and key from the label file
	/// (Labels/Scope/Label elements; an unscoped or GLOBAL Label is found from every scope).
	/// </summary>
	public class PacResource
	{
		private readonly Dictionary<string, XmlElement> m_Labels = new Dictionary<string, XmlElement>();

		public PacResource(string file)
		{
			if (!File.Exists(file))
				return;
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			foreach (XmlElement e in doc.SelectNodes("//Label"))
			{
				XmlElement scope = e.ParentNode as XmlElement;
				string name = scope != null && scope.Name == "Scope" ? scope.GetAttribute("name") : "";
				m_Labels[name + "/" + e.GetAttribute("key")] = e;
			}
		}

		private XmlElement Find(string scope, string key)
		{
			XmlElement e;
			if (m_Labels.TryGetValue((scope ?? "") + "/" + key, out e) || m_Labels.TryGetValue("/" + key, out e) || m_Labels.TryGetValue("GLOBAL/" + key, out e))
				return e;
			return null;
		}

		/// <summary>The text of a label; empty when missing.</summary>
		public string GetResourceLabel(string scope, string key)
		{
			XmlElement e = Find(scope, key);
			return e == null ? "" : e.InnerText;
		}

		public string GetResourceLabel(string key)
		{
			return GetResourceLabel("", key);
		}

		/// <summary>The item list "data=label|..." of a label; empty when missing.</summary>
		public string GetResourceItems(string scope, string key)
		{
			XmlElement e = Find(scope, key);
			return e == null ? "" : e.GetAttribute("items");
		}
	}

	/// <summary>One device type of the DTM's catalog.</summary>
	public class DeviceTypeInfo
	{
		public DeviceTypeInfo(string name, string description, string vendor)
		{
			Name = name;
			Description = description;
			Vendor = vendor;
		}

		public string Name { get; private set; }
		public string Description { get; private set; }
		public string Vendor { get; private set; }
	}

	/// <summary>Information the DTM hands to the frame as XML: a root element with name, vendor, version and date.</summary>
	public abstract class DtmInfoXml
	{
		protected readonly XmlDocument m_Doc = new XmlDocument();
		protected readonly XmlElement m_Root;

		protected DtmInfoXml(string root)
		{
			m_Root = m_Doc.CreateElement(root);
			m_Doc.AppendChild(m_Root);
		}

		public void Initialize(string name, string vendor, DTMACCESS access, string version, DateTime date)
		{
			m_Root.SetAttribute("name", name);
			m_Root.SetAttribute("vendor", vendor);
			m_Root.SetAttribute("version", version);
			m_Root.SetAttribute("date", date.ToString("yyyy-MM-dd"));
		}

		protected XmlElement AddElement(string name, params string[] attributes)
		{
			XmlElement e = m_Doc.CreateElement(name);
			for (int i = 0; i + 1 < attributes.Length; i += 2)
				e.SetAttribute(attributes[i], attributes[i + 1] ?? "");
			m_Root.AppendChild(e);
			return e;
		}

		public string ToXml()
		{
			return m_Doc.OuterXml;
		}
	}

	/// <summary>The DTM's catalog information.</summary>
	public class InformationInfo : DtmInfoXml
	{
		public InformationInfo() : base("DtmInfo")
		{
		}

		public void AddDeviceType(DeviceTypeInfo info)
		{
			AddElement("DeviceType", "name", info.Name, "description", info.Description, "vendor", info.Vendor);
		}
	}

	/// <summary>The DTM's parameter information for the frame.</summary>
	public class ParameterInfo : DtmInfoXml
	{
		public ParameterInfo() : base("DtmParameters")
		{
		}

		public string Description
		{
			set { m_Root.SetAttribute("description", value); }
		}

		public string Tag
		{
			set { m_Root.SetAttribute("tag", value); }
		}

		public void AddLanguage(LANGUAGE_ID id)
		{
			AddElement("Language", "lcid", ((int)id).ToString());
		}

		public void AddBusCategory(string guid, string name, COMMTYPE type)
		{
			AddElement("BusCategory", "id", guid, "name", name);
		}
	}

	#endregion
}
