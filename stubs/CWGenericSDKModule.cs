// Stand-in for the vendor's managed SDK helpers (CWGenericSDKModule): the component manager,
// the observers that bind screen controls to dataset objects and label texts, the async status
// base, the log and the SDK module wrapper.
namespace CWGenericSDKModule
{
	using System;
	using System.Collections;
	using System.Windows.Forms;
	using SDKTYPELIBLib;
	using CWGenericBase;

	/// <summary>State of an SDK module.</summary>
	public enum MODULE_STATE
	{
		NOT_INITIALIZED,
		INITIALIZING,
		INITIALIZED,
	}

	/// <summary>What a label-module observer asks for.</summary>
	public enum enumLabelModuleObserverType
	{
		/// <summary>The label text of the variable.</summary>
		eLabelObserverName = 1,
		/// <summary>The item list "data=label|data=label" of the variable.</summary>
		eLabelObserverEnum = 2,
	}

	public interface IXPObserverCallback
	{
		void OnUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue);
	}

	public interface IXPLabelModuleObserverCallback
	{
		void OnUpdate(int iVariable, enumLabelModuleObserverType enObserver, object newValue);
	}

	/// <summary>A component the component manager connects to the SDK.</summary>
	public interface IXPComponent
	{
		void Connect(CWComponentManager manager);
		void Disconnect();
		void OnLanguageIDChange();
	}

	public interface IXPComponentManager
	{
		void AddComponent(string key, IXPComponent comp);
		void RemoveComponent(string key);
		void Initialize(ISDKManager sdkManager, ISDKLabelModule labelModule, string languageId);
		void OnLanguageIDChange(string languageId);
		void Release();
	}

	/// <summary>Keeps the components of one screen and connects them once the SDK is known.</summary>
	public class CWComponentManager : IXPComponentManager
	{
		private Hashtable m_Components = new Hashtable();
		private ISDKManager m_SDKManager;
		private ISDKLabelModule m_LabelModule;

		public ISDKManager SDKManager { get { return m_SDKManager; } }
		public ISDKLabelModule LabelModule { get { return m_LabelModule; } }
		public string LanguageId { get; private set; }

		public void AddComponent(string key, IXPComponent comp)
		{
			RemoveComponent(key);
			m_Components[key] = comp;
			if (m_SDKManager != null)
				comp.Connect(this);
		}

		public void RemoveComponent(string key)
		{
			IXPComponent old = m_Components[key] as IXPComponent;
			if (old != null)
			{
				m_Components.Remove(key);
				old.Disconnect();
			}
		}

		public void Initialize(ISDKManager sdkManager, ISDKLabelModule labelModule, string languageId)
		{
			m_SDKManager = sdkManager;
			m_LabelModule = labelModule;
			LanguageId = languageId;
			foreach (IXPComponent comp in new ArrayList(m_Components.Values))
				comp.Connect(this);
		}

		public void OnLanguageIDChange(string languageId)
		{
			LanguageId = languageId;
			foreach (IXPComponent comp in new ArrayList(m_Components.Values))
				comp.OnLanguageIDChange();
		}

		public void Release()
		{
			foreach (IXPComponent comp in m_Components.Values)
				comp.Disconnect();
			m_Components.Clear();
			m_SDKManager = null;
			m_LabelModule = null;
		}

		internal CWGenericDataType Resolve(enumSDKAccessType access, string name)
		{
			return m_SDKManager == null ? null : m_SDKManager.GetObjectID(access, name) as CWGenericDataType;
		}
	}

	/// <summary>
	/// Watches attributes of one variable: reports each once when connected and again on every
	/// change.
	/// </summary>
	public class CWSingleObserver : IXPComponent
	{
		private readonly enumSDKAccessType m_Access;
		private readonly string m_Name;
		private readonly IXPObserverCallback m_Callback;
		private readonly int m_Id;
		private readonly enumSDKStdAttributeObserver[] m_Attributes;
		private CWGenericDataType m_Object;

		public CWSingleObserver(enumSDKAccessType access, string variableName, IXPObserverCallback callback, int id, params enumSDKStdAttributeObserver[] attributes)
		{
			m_Access = access;
			m_Name = variableName;
			m_Callback = callback;
			m_Id = id;
			m_Attributes = attributes;
		}

		public void Connect(CWComponentManager manager)
		{
			Disconnect();
			m_Object = manager.Resolve(m_Access, m_Name);
			if (m_Object == null)
				return;
			m_Object.AttributeChanged += OnAttributeChanged;
			foreach (enumSDKStdAttributeObserver attr in m_Attributes)
				m_Callback.OnUpdate(m_Id, attr, m_Object.GetAttribute(attr));
		}

		public void Disconnect()
		{
			if (m_Object != null)
				m_Object.AttributeChanged -= OnAttributeChanged;
			m_Object = null;
		}

		public void OnLanguageIDChange()
		{
		}

		private void OnAttributeChanged(CWGenericDataType obj, enumSDKStdAttributeObserver attr)
		{
			if (Array.IndexOf(m_Attributes, attr) >= 0)
				m_Callback.OnUpdate(m_Id, attr, obj.GetAttribute(attr));
		}
	}

	/// <summary>Reports the label text or item list of a variable from the label module.</summary>
	public class CWLabelModuleObserver : IXPComponent
	{
		private readonly string m_Scope;
		private readonly string m_Name;
		private readonly IXPLabelModuleObserverCallback m_Callback;
		private readonly int m_Id;
		private readonly enumLabelModuleObserverType[] m_Types;
		private CWComponentManager m_Manager;

		public CWLabelModuleObserver(enumSDKAccessType access, string scope, string variableName, IXPLabelModuleObserverCallback callback, int id, params enumLabelModuleObserverType[] types)
		{
			m_Scope = scope ?? "";
			m_Name = variableName;
			m_Callback = callback;
			m_Id = id;
			m_Types = types;
		}

		public void Connect(CWComponentManager manager)
		{
			m_Manager = manager;
			OnLanguageIDChange();
		}

		public void Disconnect()
		{
			m_Manager = null;
		}

		public void OnLanguageIDChange()
		{
			ISDKLabelModule lm = m_Manager == null ? null : m_Manager.LabelModule;
			if (lm == null)
				return;
			foreach (enumLabelModuleObserverType type in m_Types)
			{
				string text = type == enumLabelModuleObserverType.eLabelObserverEnum ? lm.GetItems(m_Scope, m_Name) : lm.GetLabel(m_Scope, m_Name);
				m_Callback.OnUpdate(m_Id, type, text);
			}
		}
	}

	/// <summary>Shows a variable's label and value text directly in two controls.</summary>
	public class CWControlObserver : IXPComponent
	{
		private readonly enumSDKAccessType m_Access;
		private readonly string m_Name;
		private readonly Control m_LabelControl;
		private readonly Control m_ValueControl;
		private CWGenericDataType m_Object;

		public CWControlObserver(enumSDKAccessType access, string variableName, Control labelControl, bool labelText, bool labelValidity, Control valueControl, bool valueText, bool valueValidity)
		{
			m_Access = access;
			m_Name = variableName;
			m_LabelControl = labelControl;
			m_ValueControl = valueControl;
		}

		public void Connect(CWComponentManager manager)
		{
			Disconnect();
			if (m_LabelControl != null && manager.LabelModule != null)
				SetText(m_LabelControl, manager.LabelModule.GetLabel("", m_Name));
			m_Object = manager.Resolve(m_Access, m_Name);
			if (m_Object == null)
				return;
			m_Object.AttributeChanged += OnAttributeChanged;
			OnAttributeChanged(m_Object, enumSDKStdAttributeObserver.SDK_DDO_VALUE);
		}

		public void Disconnect()
		{
			if (m_Object != null)
				m_Object.AttributeChanged -= OnAttributeChanged;
			m_Object = null;
		}

		public void OnLanguageIDChange()
		{
		}

		private void OnAttributeChanged(CWGenericDataType obj, enumSDKStdAttributeObserver attr)
		{
			if (m_ValueControl != null && attr == enumSDKStdAttributeObserver.SDK_DDO_VALUE)
				SetText(m_ValueControl, obj.String);
		}

		private static void SetText(Control ctrl, string text)
		{
			if (ctrl.InvokeRequired)
				ctrl.BeginInvoke(new Action(() => ctrl.Text = text));
			else
				ctrl.Text = text;
		}
	}

	/// <summary>Status object of an asynchronous SDK request; the result arrives in OnAsyncResult.</summary>
	public class CWBaseAsyncStatus : ISDKAsyncStatus
	{
		private readonly int m_Id;

		public CWBaseAsyncStatus(int id, object ownerData)
		{
			m_Id = id;
			OwnerData = ownerData;
		}

		public object WorkerData { get; set; }
		public object Result { get; set; }
		public object OwnerData { get; set; }
		public string ErrorInformation { get; set; }
		public enumSDKAsyncStatus Status { get; set; }

		public virtual void Release()
		{
		}

		/// <summary>Completes the request.</summary>
		public void SetResult(object value, bool success)
		{
			Result = value;
			Status = enumSDKAsyncStatus.enumSDKAsyncStatus_finished;
			OnAsyncResult(m_Id, value, success);
		}

		protected virtual void OnAsyncResult(int AsyncObjectID, object oValue, bool bSuccess)
		{
		}
	}

	/// <summary>The SDK's log, written to the trace listeners.</summary>
	public static class CWLog
	{
		public static void Log(string text)
		{
			System.Diagnostics.Trace.WriteLine(text);
		}

		public static void LogDebugInfo(string text)
		{
			System.Diagnostics.Debug.WriteLine(text);
		}
	}

	/// <summary>The SDK's base control for screens that are SDK modules.</summary>
	public class CWBaseSDKControl : UserControl, ISDKModule
	{
		/// <summary>FDT user level as the SDK reports it.</summary>
		public enum enUserLevel
		{
			NoAccess = 0,
			Observer = 1,
			Operator = 2,
			Maintenance = 3,
			Planning = 4,
			Administrator = 5,
		}

		private readonly bool m_UseLabelModule;

		public CWBaseSDKControl(bool useLabelModule)
		{
			m_UseLabelModule = useLabelModule;
		}

		public IXPComponentManager ComponentManager { get; private set; }
		public ISDKManager SDKManager { get; private set; }
		public ISDKDDProcessing SDKProcessing { get; private set; }
		public string ModuleID { get; private set; }
		public int FunctionID { get; private set; }
		public enumSDKConnectionState CurrentConnectionState { get; private set; }

		public void Initialize(string moduleID, int lFunctionId, string bstrInitialization, ISDKManager pSDKManager)
		{
			ModuleID = moduleID;
			FunctionID = lFunctionId;
			SDKManager = pSDKManager;
			SDKProcessing = pSDKManager.DDProcessing;
			CWComponentManager cm = new CWComponentManager();
			ComponentManager = cm;
			ISDKLabelModule lm = null;
			if (m_UseLabelModule)
			{
				CWBaseAsyncStatus status = new CWBaseAsyncStatus(0, null);
				pSDKManager.RequestModule("LabelModule", status);
				lm = status.Result as ISDKLabelModule;
			}
			cm.Initialize(pSDKManager, lm, "en");
			OnInitialized();
		}

		public enumSDKQueryDisconnectResult QueryDisconnect()
		{
			return OnQueryDisconnect();
		}

		public void Disconnect()
		{
			if (ComponentManager != null)
				ComponentManager.Release();
		}

		public void OnConnectionStatusChange(string BusID, enumSDKConnectionState iStatus)
		{
			OnConnectionStateChange(iStatus);
			CurrentConnectionState = iStatus;
		}

		public void OnLanguageIDChange(string bstrNewLanguageID)
		{
			if (ComponentManager != null)
				ComponentManager.OnLanguageIDChange(bstrNewLanguageID);
		}

		public enumSDKQueryDisconnectResult QueryDestroyModule(string moduleID)
		{
			return enumSDKQueryDisconnectResult.eSDKQuery_DisconnectSuccessful;
		}

		protected virtual enumSDKQueryDisconnectResult OnQueryDisconnect()
		{
			return enumSDKQueryDisconnectResult.eSDKQuery_DisconnectSuccessful;
		}

		protected virtual void OnInitialized()
		{
		}

		protected virtual void OnLock()
		{
		}

		protected virtual void OnUnlock()
		{
		}

		protected virtual void OnConnectionStateChange(enumSDKConnectionState newState)
		{
		}
	}
}

namespace CWGenericSDKModule.Wrappers
{
	using System;
	using System.Windows.Forms;
	using SDKTYPELIBLib;

	/// <summary>Hands the SDK's calls to a module on the thread of its control.</summary>
	public class CSDKModuleWrapper : ISDKModule, IDisposable
	{
		private ISDKModule m_Module;
		private Control m_Owner;

		public CSDKModuleWrapper(ISDKModule module, Control owner)
		{
			m_Module = module;
			m_Owner = owner;
		}

		public void Dispose()
		{
			m_Module = null;
			m_Owner = null;
		}

		private T Call<T>(Func<ISDKModule, T> call)
		{
			ISDKModule module = m_Module;
			if (module == null)
				return default(T);
			Control owner = m_Owner;
			if (owner != null && owner.IsHandleCreated && owner.InvokeRequired)
				return (T)owner.Invoke(new Func<T>(() => call(module)));
			return call(module);
		}

		public void Initialize(string moduleID, int lFunctionId, string bstrInitialization, ISDKManager pSDKManager)
		{
			Call(m => { m.Initialize(moduleID, lFunctionId, bstrInitialization, pSDKManager); return 0; });
		}

		public enumSDKQueryDisconnectResult QueryDisconnect()
		{
			return Call(m => m.QueryDisconnect());
		}

		public void Disconnect()
		{
			Call(m => { m.Disconnect(); return 0; });
		}

		public void OnConnectionStatusChange(string BusID, enumSDKConnectionState iStatus)
		{
			Call(m => { m.OnConnectionStatusChange(BusID, iStatus); return 0; });
		}

		public void OnLanguageIDChange(string bstrNewLanguageID)
		{
			Call(m => { m.OnLanguageIDChange(bstrNewLanguageID); return 0; });
		}

		public enumSDKQueryDisconnectResult QueryDestroyModule(string moduleID)
		{
			return Call(m => m.QueryDestroyModule(moduleID));
		}
	}
}
