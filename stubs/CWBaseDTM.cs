// Stand-in for the vendor SDK's DTM base classes (CWGenericBase.CWBaseDTM / CWDeviceDTM): the
// calls a frame makes on a DTM (as FDT's IDtm does), the GUI connector that initialises a
// screen's SDK module, events and dialogs through the frame, components and the job manager.
namespace Jigfdt.Fdt100
{
	using CWBaseDefinitions;

	/// <summary>What the frame offers the DTM: messages, dialogs and closing a screen.</summary>
	public interface IDtmEvents
	{
		void OnErrorMessage(string text);
		void OnInvokedFunctionFinished(string invokeId, bool success);
		MSGBOXBTN OnUserDialog(string text, MSGBOXTYPE type, MSGBOXBTNGROUP buttons, MSGBOXBTN defaultButton);
		void OnCloseFunction(string invokeId);
	}
}

namespace CWGenericBase
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.IO;
	using System.Reflection;
	using System.Windows.Forms;
	using System.Xml;
	using CodeWrights.JobManager;
	using Microsoft.Win32;
	using CWBASEINTERFACESLib;
	using CWBaseDefinitions;
	using Jigfdt.Fdt100;
	using SDKTYPELIBLib;

	public delegate void DelegateStateChanged(FDT_STATE oldState, FDT_STATE newState);

	/// <summary>A component the DTM holds by name.</summary>
	public interface IComponent
	{
		void Initialize(CWBaseDTM dtm);
	}

	/// <summary>A component that starts SDK modules.</summary>
	public interface ICompModuleProvider2
	{
		bool StartModule(string name, Type moduleType, string initString, int flags);
	}

	/// <summary>The DTM's components by name.</summary>
	public class ComponentList
	{
		private readonly CWBaseDTM m_Dtm;
		private readonly Hashtable m_Components = new Hashtable();

		internal ComponentList(CWBaseDTM dtm)
		{
			m_Dtm = dtm;
		}

		public void AddComponent(string name, object component)
		{
			m_Components[name] = component;
			(component as IComponent)?.Initialize(m_Dtm);
		}

		public IComponent GetComponent(string name)
		{
			return m_Components[name] as IComponent;
		}
	}

	public class DtmConfiguration
	{
		public EXPORT ExportMode { get; set; }
	}

	/// <summary>Events the DTM raises towards the frame.</summary>
	public class DtmEvents
	{
		private readonly CWBaseDTM m_Dtm;

		internal DtmEvents(CWBaseDTM dtm)
		{
			m_Dtm = dtm;
		}

		public void OnErrorMessage(string text)
		{
			if (m_Dtm.Frame != null)
				m_Dtm.Frame.OnErrorMessage(text);
			else
				System.Diagnostics.Trace.WriteLine(text);
		}

		public void OnInvokedFunctionFinished(string invokeId, bool success)
		{
			m_Dtm.Frame?.OnInvokedFunctionFinished(invokeId, success);
		}
	}

	/// <summary>Dialogs the frame shows for the DTM.</summary>
	public class DtmDialog
	{
		private readonly CWBaseDTM m_Dtm;

		internal DtmDialog(CWBaseDTM dtm)
		{
			m_Dtm = dtm;
		}

		public MSGBOXBTN FdtMessageBox(string text, MSGBOXTYPE type, MSGBOXBTNGROUP buttons, MSGBOXBTN defaultButton)
		{
			if (m_Dtm.Frame != null)
				return m_Dtm.Frame.OnUserDialog(text, type, buttons, defaultButton);
			DialogResult res = MessageBox.Show(text, m_Dtm.DtmDeviceName, buttons == MSGBOXBTNGROUP.MSGBOXBTNGROUP_YESNO ? MessageBoxButtons.YesNo : MessageBoxButtons.OK,
				type == MSGBOXTYPE.MSGBOXTYPE_QUESTION ? MessageBoxIcon.Question : MessageBoxIcon.Information);
			return res == DialogResult.Yes ? MSGBOXBTN.MSGBOXBTN_YES : res == DialogResult.No ? MSGBOXBTN.MSGBOXBTN_NO : MSGBOXBTN.MSGBOXBTN_OK;
		}
	}

	public class DtmDelegates
	{
		public DelegateStateChanged DelegateStateChanged;
	}

	/// <summary>
	/// The SDK's DTM base: the frame's calls, the dataset and communication components, the
	/// screens' GUI connectors and the connection state.
	/// </summary>
	public abstract class CWBaseDTM : IDtm, ICWGUIConnProvider
	{
		private readonly List<GuiConnector> m_Connectors = new List<GuiConnector>();
		private FunctionInfo m_Functions = new FunctionInfo();
		private bool m_Licensed;

		protected CWBaseDTM()
		{
			Tracer = new CWTracer();
			Configuration = new DtmConfiguration();
			Components = new ComponentList(this);
			Events = new DtmEvents(this);
			Dialog = new DtmDialog(this);
			Delegates = new DtmDelegates();
			JobManager = new clsInvokeManager();
			DtmDataPath = Path.Combine(Path.GetDirectoryName(GetType().Assembly.Location), "data");
			Resource = new PacResource(Path.Combine(DtmDataPath, "Labels.xml"));
			LanguageId = (int)LANGUAGE_ID.EN;
			DtmDeviceName = "";
		}

		#region registration

		/// <summary>
		/// Writes the DTM's entries under its class key (as the registration tool passes it,
		/// "HKEY_CLASSES_ROOT\CLSID\{guid}"): a DTM subkey naming the class and its assembly.
		/// </summary>
		public static void RegisterAll(string key, string guid)
		{
			using (RegistryKey k = Registry.ClassesRoot.CreateSubKey(ClassesRootPath(key)))
			using (RegistryKey dtm = k.CreateSubKey("DTM"))
			{
				dtm.SetValue("", guid);
				dtm.SetValue("CodeBase", Assembly.GetCallingAssembly().Location);
			}
		}

		/// <summary>Removes the entries RegisterAll wrote.</summary>
		public static void UnregisterAll(string key, string guid)
		{
			using (RegistryKey k = Registry.ClassesRoot.OpenSubKey(ClassesRootPath(key), true))
			{
				if (k != null)
					k.DeleteSubKeyTree("DTM", false);
			}
		}

		private static string ClassesRootPath(string key)
		{
			const string root = "HKEY_CLASSES_ROOT\\";
			return key.StartsWith(root, StringComparison.OrdinalIgnoreCase) ? key.Substring(root.Length) : key;
		}

		#endregion

		#region members for the DTM

		public CWTracer Tracer { get; private set; }
		public DtmConfiguration Configuration { get; private set; }
		public ComponentList Components { get; private set; }
		public DtmEvents Events { get; private set; }
		public DtmDialog Dialog { get; private set; }
		public DtmDelegates Delegates { get; private set; }
		public clsJobManager JobManager { get; private set; }
		public PacResource Resource { get; private set; }
		public string DtmDataPath { get; private set; }
		public string DtmDeviceName { get; private set; }
		public int LanguageId { get; private set; }
		public CWBusinessObject BOModule { get; private set; }
		public CWBaseComm CommModule { get; private set; }
		public IDtmEvents Frame { get; private set; }
		public FDT_STATE State { get; private set; }

		public bool InitializeComponents(CWBaseComm comm, CWBusinessObject bo)
		{
			if (comm == null || bo == null)
				return false;
			CommModule = comm;
			BOModule = bo;
			comm.Dtm = this;
			bo.DTMModule = this;
			return true;
		}

		public bool RecalculateFunctions(bool notify)
		{
			FunctionInfo functions = new FunctionInfo();
			bool res = CalculateFunctions(ref functions);
			if (res)
				m_Functions = functions;
			return res;
		}

		/// <summary>Changes the connection state and tells the delegates and the open screens.</summary>
		internal void SetState(FDT_STATE state)
		{
			FDT_STATE old = State;
			State = state;
			Delegates.DelegateStateChanged?.Invoke(old, state);
			GuiConnector[] connectors;
			lock (m_Connectors)
				connectors = m_Connectors.ToArray();
			foreach (GuiConnector c in connectors)
				c.OnStateChanged(state);
		}

		#endregion

		#region virtual handlers

		protected virtual bool CalculateParameters(ref ParameterInfo ParameterInfo)
		{
			return false;
		}

		protected virtual bool CalculateFunctions(ref FunctionInfo FuncInfo)
		{
			return false;
		}

		protected virtual void Handle_LoadPersistentData(Hashtable xmlres)
		{
			BOModule.LoadPersistentData(xmlres);
		}

		protected virtual bool CheckLicense(string DtmDeviceName)
		{
			return false;
		}

		protected virtual void UncheckLicense()
		{
		}

		protected virtual bool HandleIDtm_GetFunctions(string operationState, ref string FktInfo)
		{
			FktInfo = m_Functions.ToXml();
			return true;
		}

		protected virtual bool HandleIDtm_InvokeFunctionRequest(string invokeId, long functionId, string functionCall)
		{
			return false;
		}

		protected virtual void HandleIDtmInformation_GetInformation(ref InformationInfo DtmInfo)
		{
		}

		protected virtual bool HandleIDtmDocumentation_GetDocumentation(string strXMLFDTFunctionCall, int functionId, ref string strXMLFDTDocumentation)
		{
			return false;
		}

		protected virtual bool HandleIDtmParameter_SetParameters(string parameterPath, string FdtXmlDocument)
		{
			return true;
		}

		#endregion

		#region calls of the frame

		/// <summary>Gives the DTM its frame.</summary>
		public void SetFrame(IDtmEvents frame)
		{
			Frame = frame;
		}

		/// <summary>Gives the DTM the device link of its parent (the communication channel).</summary>
		public void SetCommunication(ICommunicationChannel channel)
		{
			CommModule.Channel = channel;
		}

		/// <summary>The catalog: the DTM and its device types.</summary>
		public string GetInformation()
		{
			InformationInfo info = new InformationInfo();
			HandleIDtmInformation_GetInformation(ref info);
			return info.ToXml();
		}

		/// <summary>Builds a new dataset for a device type of the catalog; refused without a licence.</summary>
		public bool InitNew(string deviceType)
		{
			m_Licensed = CheckLicense(deviceType);
			if (!m_Licensed)
			{
				Events.OnErrorMessage("No licence for " + deviceType);
				return false;
			}
			DtmDeviceName = deviceType;
			return BOModule.OnInitialize(deviceType);
		}

		public string GetParameters()
		{
			ParameterInfo info = new ParameterInfo();
			return CalculateParameters(ref info) ? info.ToXml() : "";
		}

		public string GetFunctions(string operationState)
		{
			string xml = "";
			return HandleIDtm_GetFunctions(operationState, ref xml) ? xml : "";
		}

		public bool InvokeFunctionRequest(string invokeId, int functionId, string functionCall)
		{
			return HandleIDtm_InvokeFunctionRequest(invokeId, functionId, functionCall);
		}

		public string GetDocumentation(int functionId)
		{
			string xml = "";
			return HandleIDtmDocumentation_GetDocumentation("", functionId, ref xml) ? xml : "";
		}

		public bool SetParameters(string parameterPath, string xml)
		{
			return HandleIDtmParameter_SetParameters(parameterPath, xml);
		}

		/// <summary>The persistent data as XML (DtmData/Object elements).</summary>
		public string SaveData()
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("DtmData");
			root.SetAttribute("deviceType", DtmDeviceName);
			doc.AppendChild(root);
			foreach (DictionaryEntry e in BOModule.GetPersistentData())
			{
				XmlElement o = doc.CreateElement("Object");
				o.SetAttribute("name", (string)e.Key);
				o.InnerText = (string)e.Value;
				root.AppendChild(o);
			}
			return doc.OuterXml;
		}

		/// <summary>Builds the dataset of the saved device type and loads the saved values.</summary>
		public bool LoadData(string xml)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			if (!InitNew(doc.DocumentElement.GetAttribute("deviceType")))
				return false;
			Hashtable data = new Hashtable();
			foreach (XmlElement o in doc.DocumentElement.SelectNodes("Object"))
				data[o.GetAttribute("name")] = o.InnerText;
			Handle_LoadPersistentData(data);
			return true;
		}

		public bool Connect()
		{
			return CommModule.ConnectRequest();
		}

		public void Disconnect()
		{
			CommModule.DisconnectRequest();
		}

		public bool Upload()
		{
			return CommModule.UploadRequest();
		}

		public bool Download()
		{
			return CommModule.DownloadRequest();
		}

		/// <summary>Closes the DTM.</summary>
		public void ReleaseDtm()
		{
			if (m_Licensed)
				UncheckLicense();
			BOModule.Release();
		}

		#endregion

		#region screens

		public ICWGUIConnector GetGuiConnector()
		{
			GuiConnector c = new GuiConnector(this);
			lock (m_Connectors)
				m_Connectors.Add(c);
			return c;
		}

		internal void RemoveConnector(GuiConnector c)
		{
			lock (m_Connectors)
				m_Connectors.Remove(c);
		}

		/// <summary>Asks the frame to close the screen of a module.</summary>
		internal bool CloseModule(string moduleId)
		{
			if (Frame == null)
				return false;
			Frame.OnCloseFunction(moduleId);
			return true;
		}

		/// <summary>
		/// The DTM side of one screen: initialises its SDK module and keeps it and its status bar
		/// informed of the connection state.
		/// </summary>
		internal class GuiConnector : ICWGUIConnector2
		{
			private readonly CWBaseDTM m_Dtm;
			private string m_InvokeId;
			private int m_FunctionId;
			private ISDKModule m_Module;
			private ICWGUIInformer m_Informer;

			internal GuiConnector(CWBaseDTM dtm)
			{
				m_Dtm = dtm;
			}

			public bool OnInit(string invokeId, string functionCall)
			{
				m_InvokeId = invokeId;
				int.TryParse(functionCall, out m_FunctionId);
				return true;
			}

			public bool OnInnerControlCreated(string invokeId, object innerControl)
			{
				ISDKModuleProvider provider = innerControl as ISDKModuleProvider;
				m_Module = provider == null ? null : provider.GetSDKModuleInterface() as ISDKModule;
				ISDKManager manager = m_Dtm.Components.GetComponent("SDKManager") as ISDKManager;
				if (m_Module == null || manager == null)
					return false;
				m_Module.OnLanguageIDChange("en");
				m_Module.Initialize(invokeId, m_FunctionId, "", manager);
				m_Module.OnConnectionStatusChange("", SdkState(m_Dtm.State));
				return true;
			}

			public bool SetGuiInformer(string invokeId, ICWGUIInformer informer)
			{
				m_Informer = informer;
				informer.OnStateChanged((int)m_Dtm.State);
				return true;
			}

			public bool OnPrepareToRelease(string invokeId)
			{
				if (m_Module != null)
				{
					m_Module.QueryDisconnect();
					m_Module.Disconnect();
				}
				m_Module = null;
				m_Informer = null;
				m_Dtm.RemoveConnector(this);
				return true;
			}

			internal string InvokeId
			{
				get { return m_InvokeId; }
			}

			internal void OnStateChanged(FDT_STATE state)
			{
				m_Informer?.OnStateChanged((int)state);
				if (state == FDT_STATE.DS_CONNECTED || state == FDT_STATE.DS_CONNECTABLE)
					m_Module?.OnConnectionStatusChange("", SdkState(state));
			}

			private static enumSDKConnectionState SdkState(FDT_STATE state)
			{
				return state == FDT_STATE.DS_CONNECTED ? enumSDKConnectionState.eSDKConnectionOnline : enumSDKConnectionState.eSDKConnectionDHStatic;
			}
		}

		#endregion
	}

	/// <summary>The SDK's base of a device DTM.</summary>
	public abstract class CWDeviceDTM : CWBaseDTM
	{
	}
}
