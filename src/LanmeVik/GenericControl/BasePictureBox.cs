using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.InteropServices;

using CWGenericSDKModule;
using LanmeVik.Classes;
using SDKTYPELIBLib;

namespace LanmeVik.GenericControl
{
	/// <summary>
	/// Base PictureBox that supports:
	///		Changing picture according to process.
	/// </summary>
	/// <example>How to use in a plugin.
	/// <code source="..\_Samples\CS\LanmeVikSamples\FrmTest.cs">
	/// </code>
	/// </example>
	[ComVisibleAttribute(false)]
	public class BasePictureBox : System.Windows.Forms.PictureBox, IBaseVariableManager, IBaseVariable
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// An empty name means InitializeControl registers no observer, and the picture never
		/// changes from device data.
		/// </summary>
		private string              m_SDKVariable            = "";  //SDK valid variable.
		private enumSDKLabelUsage   m_SDKLabelUsage          = enumSDKLabelUsage.Text;
        private enumSDKAccessType   m_SDKAccessType          = enumSDKAccessType.SDKAT_READ;
		/// <summary>
		/// This is the access type actually passed to the observer. If it is FromContainer,
		/// InitializeControl replaces it with the parent container's access type.
		/// </summary>
		private enumSDKAccessType   m_UsedSDKAccessType      = enumSDKAccessType.SDKAT_READ;
		private IXPComponentManager m_ComponentManager       = null;
		private IBaseDisplayManager m_DisplayManager         = null;
		private IBaseVariableWriter m_VariableWriter         = null;
		private bool                m_bReadonly              = false;
		private bool                m_bLocked                = false;
		private bool                m_UseValidity            = true;
		private string              m_BitmapFilename         = "";
		/// <summary>
		/// Holds the string ids of every observer added through AddObserver, so that Dispose can
		/// remove exactly those from the component manager.
		/// </summary>
		private ArrayList			m_SdkIdList              = null;
		private ObserverCallbackHelper      m_ObserverCallbackHelper = null;

		#region Delegates
		//Mandatory for all delegates.
		private delegate void DoOnUpdateDelegate       (int           iVariable,
			                                            enumSDKStdAttributeObserver enObserver,
			                                            object        newValue);
		private delegate void DoOnLabelUpdateDelegate  (int           iVariable,
			                                            CWGenericSDKModule.enumLabelModuleObserverType enObserver,
			                                            object        newValue);
		#endregion

		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		/// <example>Constructor of base picture box.
		/// <code source="..\_Samples\CS\LanmeVikSamples\BasePictureBox.cs" region="Constructor" lang="CS" title="Code for Constructor"/>
		/// </example>
		public BasePictureBox()
		{
			InitializeComponent();
			m_SdkIdList              = new ArrayList();
			// The helper forwards value and validity callbacks to OnObserverUpdate. It is disposed
			// together with this control.
			m_ObserverCallbackHelper = new ObserverCallbackHelper(new OnObserverUpdateDelegate(this.OnObserverUpdate));
		}

		/// <summary>
		/// Clean and dispose object
		/// </summary>
		/// <example>Destructure of base picture box.
		/// <code source="..\_Samples\CS\LanmeVikSamples\BasePictureBox.cs" region="Dispose" lang="CS" title="Code for Dispose"/>
		/// </example>
		protected override void Dispose( bool disposing )
		{
			// Observers are removed from the component manager before the references are cleared.
			// Otherwise the manager would keep calling back into a disposed control.
			if (disposing)
			{
				if (m_ComponentManager != null && m_SdkIdList != null)
				{
					for (int i  = 0; i < m_SdkIdList.Count; i++)
					{
						m_ComponentManager.RemoveComponent((string)m_SdkIdList[i]);
					}
				}

				if (m_ObserverCallbackHelper != null)
				{
					m_ObserverCallbackHelper.Dispose();
				}

				if (components != null)
					components.Dispose();
			}
			// References are cleared on both dispose paths. Late callbacks are rejected by the
			// IsDisposed check in OnObserverUpdate.
			m_SdkIdList              = null;
			m_ObserverCallbackHelper = null;
			m_VariableWriter         = null;
			m_ComponentManager       = null;
			m_DisplayManager         = null;
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		#region IBaseLabel Members
		void IBaseVariableManager.OnConnectionStatusChange(enumSDKConnectionState iStatus)
		{
		}

		void IBaseVariableManager.InitializeControl(IXPComponentManager componentmanager,
													IBaseDisplayManager displaymanager,
													IBaseVariableWriter variablewriter)
		{
			m_ComponentManager  = componentmanager;
			m_DisplayManager    = displaymanager;
			m_VariableWriter    = variablewriter;
			// The parent is read at this point, so the control must already sit in its container
			// when InitializeControl is called.
			if (m_UsedSDKAccessType == enumSDKAccessType.SDK_ACCESS_UNDEFINED)
			{
				m_UsedSDKAccessType = CToolFunctions.GetContainerAccessType(this.Parent);
			}
			//add needed observers here

			if (m_SDKVariable != "")
			{
				// Each observer needs its own id from GetNextId. A fixed id could replace another
				// control's observer on a shared component manager.
				int id = 0;
				//Attention: If several components are connected to one iXP-Component manager,
				//           exist IDs may not be overwritten.
				id = SDKComponentObserverDesc.GetNextId();
				// The control watches only the value, which is used as the image path, and the
				// validity.
				AddObserver(id, new CWSingleObserver(m_UsedSDKAccessType, m_SDKVariable,
													m_ObserverCallbackHelper, id,
													enumSDKStdAttributeObserver.SDK_DDO_VALUE,
													enumSDKStdAttributeObserver.SDK_DDO_VALIDITY));
			}
		}

		void IBaseVariableManager.Lock()
		{
			m_bLocked = true;
			updateLockStatus();
		}

		void IBaseVariableManager.Unlock()
		{
			m_bLocked = false;
			updateLockStatus();
		}

		/// <summary>
		/// Function to update the text depending on enObserver and newvalue.
		/// Needs not to be synchronized here.
		/// </summary>
		/// <param name="iVariable">Variable, whose observer has been updated.</param>
		/// <param name="enObserver">Specific observer to update.</param>
		/// <param name="newValue">Value to be set as text.</param>
		/// <example>Update text with observer.
		/// <code source="..\_Samples\CS\LanmeVikSamples\BasePictureBox.cs" region="DoOnUpdate" lang="CS" title="Code for DoOnUpdate"/>
		/// </example>
		private void DoOnUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue)
		{
			string   strValue = "";

			switch (enObserver)
			{
				case enumSDKStdAttributeObserver.SDK_DDO_VALUE:
					// The variable's value is taken as an image file path.
					strValue = newValue.ToString();
					SetBitmap(strValue);
					break;
				case enumSDKStdAttributeObserver.SDK_DDO_VALIDITY:
					if (m_UseValidity)
					{
						// Invalid data hides the picture box entirely instead of showing a stale
						// image.
						this.Visible = Convert.ToBoolean(newValue);
					}
					break;
			}
		}

		/// <summary>
		/// Is called by SDK observer.
		/// Synchronized by using this.BeginInvoke of property InvokeRequired is true.
		/// </summary>
		/// <param name="iVariable">Variable, whose observer has been updated.</param>
		/// <param name="enObserver">Specific observer to update.</param>
		/// <param name="newValue">Value to be set as text.</param>
		/// <example>Synchronized Observer function.
		/// <code source="..\_Samples\CS\LanmeVikSamples\BasePictureBox.cs" region="OnObserverUpdate" lang="CS" title="Code for OnObserverUpdate"/>
		/// </example>
		private void OnObserverUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue)
		{
			// BeginInvoke moves the update onto the UI thread, because SDK callbacks may arrive on
			// another thread. The call is queued, not waited for.
			if (!IsDisposed)
			{
				if (this.InvokeRequired)
				{
					DoOnUpdateDelegate delega = new DoOnUpdateDelegate(this.DoOnUpdate);
					object[] parameters  = new object[3];
					parameters[0] = iVariable;
					parameters[1] = enObserver;
					parameters[2] = newValue;
					this.BeginInvoke(delega, parameters);
				}
				else
				{
					DoOnUpdate(iVariable, enObserver, newValue);
				}
			}
		}
		#endregion

		#region IBaseVariable Members
		/// <summary>
		/// Not used by this base control.
		/// </summary>
		[DefaultValue(true)]
		bool IBaseVariable.UseHandling
		{
			get { return true; }
			set {}
		}
		
		/// <summary>
		/// Not used by this base control.
		/// </summary>
		[DefaultValue(enumHandling.ReadWrite)]
		enumHandling IBaseVariable.Handling
		{
			get { return enumHandling.ReadWrite; }
			set {}
		}

		/// <summary>
		/// Not used by this base control.
		/// </summary>
		event DelegateOnChanged IBaseVariable.OnChanged
		{
			add    {}
			remove {}
		}

		/// <summary>
		/// This function must ALWAYS be overwritten by any derived control.
		/// It checks if provided variable is valid for this control.
		/// </summary>
		/// <returns></returns>
		public virtual bool ValidateVariable()
		{
			// Always false here.
			return false;
		}
		#endregion

		#region IControlLabel properties
		/// <summary>
		/// Variable text;
		/// </summary>
		public string VariableName
		{
			get { return m_SDKVariable;  }
			set { m_SDKVariable = value; }
		}
		/// <summary>
		/// AccessType to be used regardless of selection by controlcontainers.
		/// </summary>
		public enumSDKAccessType AccessType
		{
			get { return m_SDKAccessType; }
			set
			{
				m_SDKAccessType     = value;
				// Setting AccessType also resets the used type. A later InitializeControl resolves
				// the container's type only when the value set here is FromContainer.
				m_UsedSDKAccessType = value;
			}
		}

		/// <summary>
		/// Not used by this base control.
		/// </summary>
		[DefaultValue(enumWriteValueMode.UseContainerSetting)]
		public enumWriteValueMode WriteValueMode
		{
			get { return enumWriteValueMode.UseContainerSetting; }
			set {}
		}
		/// <summary>
		/// Not used by this base control.
		/// </summary>
		[DefaultValue(false)]
		public bool ShowToBeWrittenState
		{
			get { return false; }
			set {}
		}
		/// <summary>
		/// Read SDK variable label with specified version (Text / CurrentName / Unit / ...).
		/// Any change of this property will take the next take periodically update to take effect.
		/// </summary>
		public enumSDKLabelUsage LabelUsage
		{
			get { return m_SDKLabelUsage; }
			set { m_SDKLabelUsage = value;}
		}
		#endregion

		#region IBaseVariable Members,Methods
		/// <summary>
		/// Not used by this base control.
		/// </summary>
		/// <returns></returns>
		public bool WriteValue()
		{
			return true;
		}

		/// <summary>
		/// Get/set use of validity. If set to 'true'
		///		the picture box will be hidden, if variable
		///		is not valid.
		/// </summary>
		public bool UseValidity
		{
			get
			{
				return m_UseValidity;
			}
			set
			{
				m_UseValidity = value;
			}
		}

		/// <summary>
		/// Not used by this base control.
		/// </summary>
		/// <returns></returns>
		public bool DiscardUnsavedChanges()
		{
			return false;
		}

		/// <summary>
		/// Methode liefert bzw. setzt Daten entsprechend dem in dieser Klasse verwalteten Datenelement 
		/// vom Typ Control.Value
		/// </summary>
		/// <param name="value">Wert des Controls</param>
		public bool GetValue(ref object value)
		{
			// Returns the path of the image last loaded through SetBitmap.
			value = m_BitmapFilename;
			return true;
		}
		/// <summary>
		/// Methode liefert bzw. setzt Daten entsprechend dem in dieser Klasse verwalteten Datenelement 
		/// vom Typ Control.Value
		/// </summary>
		/// <param name="value">Wert des Controls</param>
		public bool SetValue(object value)
		{
			bool oReturn = false;
			// Any value that is not a string is rejected, and false is returned.
			if (value is string)
			{
				oReturn = SetBitmap((string) value);
			}
			return oReturn;
		}
		#endregion

		#region private methods
		/// <summary>
		/// adds an SDK observer class to the list of observers
		/// </summary>
		private void AddObserver(int id, CWGenericSDKModule.IXPComponent comp)
		{
			// The id is stored as a string because that string is the key for both AddComponent
			// and RemoveComponent.
			string strId = id.ToString();
			m_SdkIdList.Add(strId);
			m_ComponentManager.AddComponent(strId, comp);
		}

		/// <summary>
		/// Method updates lockstatus.
		/// </summary>
		private void updateLockStatus()
		{
			// Either flag is enough to disable the control. Unlock re-enables it only if the
			// variable is not read-only.
			if (m_bReadonly || m_bLocked)
			{
				this.Enabled = false;
			}
			else
			{
				this.Enabled = true;
			}
		}

        private bool SetBitmap(string filename)
        {
            bool bSuccess = false;

            // Asking again for the path last loaded returns true without reloading the file.
            if (filename != m_BitmapFilename)
            {
                // If the file is missing, the current image stays and false is returned; the path
                // is remembered only once its image is loaded.
                if (File.Exists(filename))
                {
                    try
                    {
                        // If the file exists but cannot be decoded, the exception is swallowed and
                        // the previous image stays. A replaced image is released.
                        Image previous = Image;
                        Image = new Bitmap(filename);
                        m_BitmapFilename = filename;
                        if (previous != null) previous.Dispose();
                        bSuccess = true;
                    }
                    catch (Exception)
                    {
                        // image isn't valid image file, keep the original one
                    }
                }
            }
            else
            {
                bSuccess = true;
            }

            return bSuccess;
        }
		#endregion
	}
}
