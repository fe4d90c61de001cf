using CodeWrights.JobManager;
using SDKTYPELIBLib;

namespace LanmeVik.Jobs
{
	/// <summary>
	/// Job that asks the SDK to destroy a module, which closes its screen.
	/// </summary>
	public class CJobDestroyModule : clsAsyncJob, ISDKAsyncStatus
	{
		private readonly ISDKManager m_SDKManager;
		private readonly string m_ModuleId;

		public CJobDestroyModule(ISDKManager sdkManager, string moduleId, delAsyncJobExecute delExecutor) : base(0, "CJobDestroyModule", delExecutor)
		{
			m_SDKManager = sdkManager;
			m_ModuleId = moduleId;
		}

		/// <summary>
		/// Runs the job; false for any other job or when the SDK refuses.
		/// </summary>
		public static bool DestroyModuleJobExecuter(clsAsyncJob job, bool bSynchronous)
		{
			CJobDestroyModule oJob = job as CJobDestroyModule;
			if (oJob == null || oJob.m_SDKManager == null)
				return false;
			return oJob.m_SDKManager.DestroyModule(oJob.m_ModuleId, oJob);
		}

		#region ISDKAsyncStatus Members
		public object WorkerData { get; set; }
		public object Result { get; set; }
		public object OwnerData { get; set; }
		public string ErrorInformation { get; set; }
		public enumSDKAsyncStatus Status { get; set; }
		#endregion
	}

	/// <summary>
	/// Job that starts a method of the dataset in the context of a menu.
	/// </summary>
	public class CJobStartMethod : clsAsyncJob, ISDKAsyncStatus
	{
		private readonly ISDKManager m_SDKManager;
		private readonly ISDKDDObjectID m_Menu;
		private readonly ISDKDDObjectID m_Method;

		public CJobStartMethod(ISDKManager sdkManager, ISDKDDObjectID menu, ISDKDDObjectID method, delAsyncJobExecute delExecutor) : base(0, "CJobStartMethod", delExecutor)
		{
			m_SDKManager = sdkManager;
			m_Menu = menu;
			m_Method = method;
		}

		/// <summary>
		/// Runs the method through the menu processing; false for any other job.
		/// </summary>
		public static bool StartMethodJobExecuter(clsAsyncJob job, bool bSynchronous)
		{
			CJobStartMethod oJob = job as CJobStartMethod;
			if (oJob == null || oJob.m_SDKManager == null)
				return false;
			return oJob.m_SDKManager.DDProcessing.ExecuteMenuObject(oJob.m_Menu, oJob.m_Method, null, oJob);
		}

		#region ISDKAsyncStatus Members
		public object WorkerData { get; set; }
		public object Result { get; set; }
		public object OwnerData { get; set; }
		public string ErrorInformation { get; set; }
		public enumSDKAsyncStatus Status { get; set; }
		#endregion
	}
}
