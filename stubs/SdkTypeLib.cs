// Stand-in for the vendor SDK type library (SDKTYPELIBLib): the enums and interfaces that the
// GUI layer and the DTM use.
namespace SDKTYPELIBLib
{
	/// <summary>Access type under which a variable is looked up.</summary>
	public enum enumSDKAccessType
	{
		/// <summary>Resolve from the container (sentinel).</summary>
		SDK_ACCESS_UNDEFINED = -1,
		/// <summary>Variable of the module's dataset.</summary>
		SDKAT_READ = 0,
		/// <summary>Application variable of the SDK itself (__DDC__ names).</summary>
		eSDKAccess_Application = 1,
	}

	/// <summary>Attribute of a variable that an observer watches.</summary>
	public enum enumSDKStdAttributeObserver
	{
		SDK_DDO_VALUE = 1,
		SDK_DDO_VALIDITY = 2,
		SDK_DDO_ACCESS = 3,
		SDK_DDO_STATUS = 4,
		eCWSObserver_UnitOfMeasure = 5,
		/// <summary>The value as display text.</summary>
		SDK_ADO_VARIABLE_READABLE_EXTENDED_VALUE = 6,
		/// <summary>Label text routed by the controls themselves.</summary>
		LabelModule = 7,
		/// <summary>Label of the variable.</summary>
		Label = 8,
	}

	/// <summary>Connection state of the module's device.</summary>
	public enum enumSDKConnectionState
	{
		/// <summary>No device connection: the dataset is edited offline.</summary>
		eSDKConnectionDHStatic = 0,
		/// <summary>The device is connected.</summary>
		eSDKConnectionOnline = 1,
	}

	/// <summary>Status attribute of a variable.</summary>
	public enum enumSDKObserverStatusType
	{
		SDK_OC_NONE = 0,
		SDK_OC_CHANGED = 1,
	}

	public enum enumSDKQueryDisconnectResult
	{
		eSDKQuery_DisconnectSuccessful = 0,
		eSDKQuery_DisconnectRefused = 1,
	}

	public enum enumSDKHandlingType
	{
		ReadWrite = 0,
		ReadOnly = 1,
	}

	public enum enumSDKAsyncStatus
	{
		enumSDKAsyncStatus_notStarted = 0,
		enumSDKAsyncStatus_running = 1,
		enumSDKAsyncStatus_finished = 2,
	}

	/// <summary>Opaque id of a dataset object or menu.</summary>
	public interface ISDKDDObjectID
	{
	}

	public interface ISDKAsyncStatus
	{
		object WorkerData { get; set; }
		object Result { get; set; }
		object OwnerData { get; set; }
		string ErrorInformation { get; set; }
		enumSDKAsyncStatus Status { get; set; }
	}

	public interface ISDKDDProcessing
	{
		bool StartMenu(ISDKDDObjectID menu, ISDKAsyncStatus status);
		bool EnterMenuObject(ISDKDDObjectID menu, ISDKDDObjectID obj, ISDKAsyncStatus status);
		bool ExecuteMenuObject(ISDKDDObjectID menu, ISDKDDObjectID obj, object value, ISDKAsyncStatus status);
		bool ExitMenuObject(ISDKDDObjectID menu, ISDKDDObjectID obj, ISDKAsyncStatus status);
		bool ExitMenu(ISDKDDObjectID menu, ISDKAsyncStatus status);
	}

	public interface ISDKManager
	{
		ISDKDDProcessing DDProcessing { get; }
		ISDKDDObjectID GetObjectID(enumSDKAccessType access, string name);
		bool RequestModule(string name, ISDKAsyncStatus status);
		bool DestroyModule(string moduleId, ISDKAsyncStatus status);
	}

	public interface ISDKUserInteraction
	{
		void ErrorMessage(string moduleId, string text);
	}

	/// <summary>The label module: label texts and item lists by scope and key.</summary>
	public interface ISDKLabelModule
	{
		string GetLabel(string scope, string key);
		string GetItems(string scope, string key);
	}

	public interface ISDKModule
	{
		void Initialize(string moduleID, int lFunctionId, string bstrInitialization, ISDKManager pSDKManager);
		enumSDKQueryDisconnectResult QueryDisconnect();
		void Disconnect();
		void OnConnectionStatusChange(string BusID, enumSDKConnectionState iStatus);
		void OnLanguageIDChange(string bstrNewLanguageID);
		enumSDKQueryDisconnectResult QueryDestroyModule(string moduleID);
	}
}
