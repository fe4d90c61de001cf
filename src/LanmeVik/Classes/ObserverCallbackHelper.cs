using System;
using CWGenericSDKModule;
using SDKTYPELIBLib;
using System.Windows.Forms;

namespace LanmeVik.Classes
{
	public delegate void OnObserverUpdateDelegate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue);
    public delegate void OnLabelObserverUpdateDelegate(int iVariable, enumLabelModuleObserverType enObserver, object newValue); 

    /// <summary>
    /// Summary description for ObserverCallbackHelper.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class ObserverCallbackHelper : IDisposable, IXPObserverCallback, IXPLabelModuleObserverCallback
	{
		private	OnObserverUpdateDelegate	m_OnObserverUpdate			= null;
		private OnLabelObserverUpdateDelegate	m_OnLabelObserverUpdate	= null;
		private bool						m_Disposed                  = false;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="onobserverupdate">The delegate to invoke if an update comes from observer</param>
		public ObserverCallbackHelper(OnObserverUpdateDelegate  onobserverupdate)
		{
			m_OnObserverUpdate	= onobserverupdate;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="onobserverupdate">The delegate to invoke if an update comes from observer</param>
		/// <param name="onlabelobserverupdate">The delegate to invoke if an update comes from labelobserver</param>
		public ObserverCallbackHelper(OnObserverUpdateDelegate  onobserverupdate,OnLabelObserverUpdateDelegate onlabelobserverupdate)
		{
			m_OnObserverUpdate		= onobserverupdate;
			m_OnLabelObserverUpdate = onlabelobserverupdate;
		}

		/// <summary>
		/// Implementation of IXPObserverCallback, executed by the observer object
		/// </summary>
		void IXPObserverCallback.OnUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue)
		{
			if (m_OnObserverUpdate != null)
			{
				m_OnObserverUpdate.Invoke(iVariable,enObserver,newValue);
			}
		}

		/// <summary>
		/// Implementation of IXPLabelModuleObserverCallback, executed by the labelobserver object
		/// </summary>
		void IXPLabelModuleObserverCallback.OnUpdate(int iVariable, enumLabelModuleObserverType enObserver, object newValue)
		{
			if (m_OnLabelObserverUpdate != null)
			{
				m_OnLabelObserverUpdate.Invoke(iVariable,enObserver,newValue);
			}
		}

		/// <summary>
		/// Destructor of ObserverCallbackHelper
		/// </summary>
		~ObserverCallbackHelper() 
		{
			Dispose(false);
		}

		/// <summary>
		/// Disposes the object instance, removes the delegates to stop all activity
		/// </summary>
		public void Dispose() 
		{
			// The flag turns a second Dispose call into a no-op.
			if (m_Disposed == false)
			{
				if (Dispose(true))
				{
					// The finalizer is suppressed only after Dispose(true) has run, since it would
					// otherwise repeat the same clearing.
					System.GC.SuppressFinalize(this);
				}
				m_Disposed = true;
			}
		}

		/// <summary>
		/// Clearing both delegates is the whole of disposal. Callbacks that arrive later find null
		/// and are ignored, so a disposed helper never reaches its control.
		/// </summary>
		private bool Dispose(bool disposing) 
		{
			//Remove the delegates
			//Delayed Callbacks will be stopped
			m_OnObserverUpdate	   = null;
			m_OnLabelObserverUpdate = null;
			return true;
		}
	}
}
