/*
 * Shows a 16x16 status icon for one variable. Status and validity arrive through an observer that
 * InitializeControl registers, so that method must run before any update. Each update is passed to
 * the UI thread and ends in DoOnUpdate. A second source is a linked IBaseVariable, whose OnChanged
 * event can mark the state as changed. Dispose removes every registered observer by the string id
 * kept in m_SdkIdList, and detaches from the linked object.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;


namespace LanmeVik.GenericControl
{
	/// <summary>
	/// Displays a status only, so writing, handling and validation members are fixed values or do
	/// nothing; the state is kept in m_Value, and SetStatus turns it into the picture.
	/// </summary>
	[ComVisible(false)]
	public class BaseStateInfo : BaseControl, IBaseVariableManager, IBaseVariable
	{
		#region private members


		private string m_SDKVariable = "";

		private enumSDKLabelUsage m_SDKLabelUsage = enumSDKLabelUsage.Text;

		private SDKTYPELIBLib.enumSDKAccessType m_SDKAccessType = SDKTYPELIBLib.enumSDKAccessType.SDK_ACCESS_UNDEFINED;
		/// <summary>
		/// Access type actually used for the observer: set together with m_SDKAccessType by
		/// AccessType, or taken from the parent container in InitializeControl while still
		/// undefined.
		/// </summary>
		private SDKTYPELIBLib.enumSDKAccessType m_UsedSDKAccessType = SDKTYPELIBLib.enumSDKAccessType.SDK_ACCESS_UNDEFINED;
		private CWGenericSDKModule.IXPComponentManager m_ComponentManager = null;
		private IBaseDisplayManager m_DisplayManager = null;
		private IBaseVariableWriter m_VariableWriter = null;

		bool				m_bReadonly = false;
		bool				m_bLocked = false;
		bool				m_UseValidity = true;
		/// <summary>
		/// State currently shown; it can come from the SDK, from SetValue or from the linked
		/// object.
		/// </summary>
		private SDKTYPELIBLib.enumSDKObserverStatusType		m_Value = SDKTYPELIBLib.enumSDKObserverStatusType.SDK_OC_NONE;
		/// <summary>
		/// Last status received from the SDK; OnBaseObjectChange reads it to decide whether
		/// clearing a linked change may return the icon to none.
		/// </summary>
		private SDKTYPELIBLib.enumSDKObserverStatusType		m_BaseCodeValue = SDKTYPELIBLib.enumSDKObserverStatusType.SDK_OC_NONE;
		private IBaseVariable m_BaseChangeObject = null;

		/// <summary>
		/// String ids under which observers were added to the component manager, kept so Dispose
		/// can remove each one.
		/// </summary>
		System.Collections.ArrayList m_SdkIdList = null;
		Classes.ObserverCallbackHelper m_ObserverCallbackHelper = null;
		#endregion private members

		#region events

		#endregion events

		#region constructor / destructor

		/// <summary>
		/// Constructor
		/// </summary>
		public BaseStateInfo()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.m_SdkIdList = new System.Collections.ArrayList();
			// The helper is given OnObserverUpdate as its callback and may call it from a thread
			// other than the UI thread.
			this.m_ObserverCallbackHelper = new Classes.ObserverCallbackHelper(new Classes.OnObserverUpdateDelegate(this.OnObserverUpdate));
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{

				if(this.m_ComponentManager != null && this.m_SdkIdList != null)
				{
					for(int i=0; i < this.m_SdkIdList.Count; i++)
					{
						this.m_ComponentManager.RemoveComponent((string)this.m_SdkIdList[i]);
					}
				}

				if(this.m_ObserverCallbackHelper != null)
				{
					this.m_ObserverCallbackHelper.Dispose();
				}
				
				if(components != null)
				{
					components.Dispose();
				}
				if(this.m_BaseChangeObject != null)
				{
					// Detaching here stops the linked object from calling into this control after
					// it is disposed.
					this.m_BaseChangeObject.OnChanged -= new DelegateOnChanged(this.OnBaseObjectChange);
				}
			}
			// References are dropped even when disposing is false, so a later Dispose call skips
			// the cleanup blocks above.
			this.m_SdkIdList = null;
			this.m_ObserverCallbackHelper = null;
			this.m_VariableWriter = null;
			this.m_ComponentManager = null;
			this.m_DisplayManager = null;
			this.m_BaseChangeObject = null;

			base.Dispose( disposing );
		}

		#endregion constructor / destructor

		#region MyNamespace Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private PictureBox picState;
		/// <summary>
		/// Holds the status icons; SetStatus uses the image at index 1 for the changed state.
		/// </summary>
		private ImageList imglstStatusIcon;

		/// <summary>
		/// Encapsulates all of the Windows.Forms designer specific code.
		/// This code must be used by the Windows.Forms Designer.
		/// </summary>
		private void InitializeComponent()
		{
			this.components		= new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BaseStateInfo));
			this.imglstStatusIcon = new ImageList(this.components);
			this.picState = new PictureBox();
			this.SuspendLayout();
			// 
			// imglstStatusIcon
			// 
			this.imglstStatusIcon.ImageSize = new System.Drawing.Size(16, 16);
			this.imglstStatusIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglstStatusIcon.ImageStream")));
			this.imglstStatusIcon.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// picState
			// 
			this.picState.BackColor = System.Drawing.Color.Transparent;
			this.picState.Dock = System.Windows.Forms.DockStyle.Fill;
			this.picState.Location = new System.Drawing.Point(0, 0);
			this.picState.Name = "picState";
			this.picState.Size = new System.Drawing.Size(64, 56);
			this.picState.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picState.TabIndex = 0;
			this.picState.TabStop = false;
			// 
			// BaseStateInfo
			// 
			this.Controls.Add(this.picState);
			this.Name = "BaseStateInfo";
			this.Size = new System.Drawing.Size(64, 56);
			this.ResumeLayout(false);

		}
		#endregion MyNamespace Designer generated code

		#region IBaseVariableManager Members

		void IBaseVariableManager.OnConnectionStatusChange(SDKTYPELIBLib.enumSDKConnectionState iStatus) 
		{
		}
	
		void IBaseVariableManager.InitializeControl(CWGenericSDKModule.IXPComponentManager componentmanager, IBaseDisplayManager displaymanager, IBaseVariableWriter variablewriter)
		{
			this.m_ComponentManager = componentmanager;
			this.m_DisplayManager = displaymanager;
			this.m_VariableWriter = variablewriter;

			// When no access type was set, the one of the parent container is used, so the parent
			// must already be assigned when InitializeControl runs.
			if(this.m_UsedSDKAccessType == SDKTYPELIBLib.enumSDKAccessType.SDK_ACCESS_UNDEFINED)
			{
				this.m_UsedSDKAccessType = LanmeVik.CToolFunctions.GetContainerAccessType(this.Parent);
			}

			// With no variable name, no observer is added and the icon changes only through
			// SetValue or the linked object.
			if (this.m_SDKVariable != "")
			{
				// The id is both the key in the component manager (as a string) and the number
				// passed back in every update.
				int id = SDKComponentObserverDesc.GetNextId();
				this.AddObserver(id, new CWGenericSDKModule.CWSingleObserver(	this.m_UsedSDKAccessType, 
															this.m_SDKVariable,
															this.m_ObserverCallbackHelper, id,
															SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_DDO_STATUS, 
															SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_DDO_VALIDITY ));
			}
		}

		void IBaseVariableManager.Lock()
		{
			this.m_bLocked = true;
			this.updateLockStatus();
		}

		void IBaseVariableManager.Unlock()
		{
			this.m_bLocked = false;
			this.updateLockStatus();
		}

		#endregion

		#region DoOn functions to process the SDK information in a non-threaded way

		private delegate void DoOnLabelUpdateDelegate(int iVariable, CWGenericSDKModule.enumLabelModuleObserverType enObserver, object newValue);
		private delegate void DoOnUpdateDelegate(int iVariable, SDKTYPELIBLib.enumSDKStdAttributeObserver enObserver, object newValue);

		/// <summary>
		/// Runs on the UI thread, so it may set Visible and the picture directly.
		/// </summary>
		private void DoOnUpdate(int iVariable, SDKTYPELIBLib.enumSDKStdAttributeObserver enObserver, object newValue)
		{
			switch(enObserver)
			{		
				case SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_DDO_STATUS :
					// A status update sets both the shown and the SDK state, so a later cleared
					// linked change falls back to this value.
					this.m_Value = (SDKTYPELIBLib.enumSDKObserverStatusType)newValue;
					this.m_BaseCodeValue = this.m_Value ;
					this.SetStatus();
				break;
				case SDKTYPELIBLib.enumSDKStdAttributeObserver.SDK_DDO_VALIDITY : 
					if(this.m_UseValidity) 
					{
						this.Visible = Convert.ToBoolean(newValue);
					}
				break;
				default:
				break;
			}
		}

		#endregion DoOn functions to process the SDK information in a non-threaded way 

		#region SDK observer functions
		/// <summary>
		/// Observer callback; it queues the update with BeginInvoke when called off the UI thread,
		/// without blocking the caller, and drops it once the control is disposed.
		/// </summary>
		private void OnObserverUpdate(int iVariable, SDKTYPELIBLib.enumSDKStdAttributeObserver enObserver, object newValue)
		{
			if (!this.IsDisposed)
			{
				if(this.InvokeRequired)
				{
					DoOnUpdateDelegate DelegateObj = new DoOnUpdateDelegate(this.DoOnUpdate);
					object[] parameters = new object[3] {iVariable, enObserver, newValue};
					BeginInvoke(DelegateObj, parameters);					
				}
				else
				{
					this.DoOnUpdate(iVariable, enObserver, newValue);
				}
			}
		}
		#endregion SDK observer functions

		#region IBaseVariable Members
		[DefaultValue(true)]
		bool IBaseVariable.UseHandling
		{
			get { return true; }
			set { }
		}

		[DefaultValue(LanmeVik.enumHandling.ReadWrite)]
		LanmeVik.enumHandling IBaseVariable.Handling
		{
			get { return LanmeVik.enumHandling.ReadWrite; }
			set { }
		}

		event LanmeVik.DelegateOnChanged LanmeVik.IBaseVariable.OnChanged
		{
			add {}
			remove {}
		}

		#endregion IBaseVariable Members
		#region IBaseVariable Members

		public bool ValidateVariable()
		{
			return false;
		}

		public string VariableName
		{
			get { return this.m_SDKVariable; }
			set { this.m_SDKVariable = value; }
		}
		public SDKTYPELIBLib.enumSDKAccessType AccessType
		{
			get { return this.m_SDKAccessType; }
			set { this.m_SDKAccessType = value; this.m_UsedSDKAccessType = value; }
		}

		[DefaultValue(enumWriteValueMode.UseContainerSetting)]
		public enumWriteValueMode WriteValueMode
		{
			get{ return LanmeVik.enumWriteValueMode.UseContainerSetting;}
			set{}
		}

		[DefaultValue(true)]
		public bool ShowToBeWrittenState
		{
			get { return true;}
			set{}
		}


		public enumSDKLabelUsage LabelUsage
		{
			get { return this.m_SDKLabelUsage; }
			set { this.m_SDKLabelUsage = value; }
		}
		
		public bool WriteValue()
		{
			return true;
		}

		public bool UseValidity 
		{
			get { return this.m_UseValidity; }
			set { this.m_UseValidity = value; }
		}
 
		public bool DiscardUnsavedChanges()
		{
			return false;
		}

		/// <summary>
		/// Returns the shown state, which may include a change reported by the linked object.
		/// </summary>
		public bool GetValue(ref object value)
		{
			value = this.m_Value;
			return true;
		}

		/// <summary>
		/// Only accepts a status enum value and returns false for anything else; m_BaseCodeValue is
		/// left as it is.
		/// </summary>
		public bool SetValue(object value)
		{
			bool retVal = false;

			if(value is SDKTYPELIBLib.enumSDKObserverStatusType)
			{
				this.m_Value = (SDKTYPELIBLib.enumSDKObserverStatusType)value;
				this.SetStatus();

				retVal = true;
			}
			return retVal;
		}

		#endregion IBaseVariable Members


		#region SDK stuff
 
		/// <summary>
		/// The id is recorded before the component is added, so Dispose also tries to remove it if
		/// AddComponent throws.
		/// </summary>
		private void AddObserver(int id, CWGenericSDKModule.IXPComponent comp)
		{
			string idstr = id.ToString();
			this.m_SdkIdList.Add(idstr);
			this.m_ComponentManager.AddComponent(idstr, comp);
		}
		#endregion SDK stuff
 
		/// <summary>
		/// The control is disabled while it is read-only or locked, and enabled only when neither
		/// holds.
		/// </summary>
		private void updateLockStatus()
		{
			if(m_bReadonly || m_bLocked)
			{
				this.Enabled = false;
			}
			else
			{
				this.Enabled = true;
			}
		}


		#region user defined functions to process SDK information
		/// <summary>
		/// Only SDK_OC_CHANGED shows an icon (image 1); SDK_OC_NONE and every other status clear
		/// the picture.
		/// </summary>
		private void SetStatus()
		{
			Image img = null;
			switch(this.m_Value)
			{
				case SDKTYPELIBLib.enumSDKObserverStatusType.SDK_OC_CHANGED :
					img = this.imglstStatusIcon.Images[1];
				break;

				default:
				break;
			}
			this.picState.Image = img;
		}

		#endregion user defined functions to process SDK information

		#region public functions

		/// <summary>
		/// Any earlier linked object is detached first, so only one is listened to; passing null
		/// just detaches.
		/// </summary>
		public void AddChangeBaseObject(IBaseVariable obj)
		{
			if(this.m_BaseChangeObject != null) 
			{
				this.m_BaseChangeObject.OnChanged -= new DelegateOnChanged(this.OnBaseObjectChange);
			}
			this.m_BaseChangeObject = obj;
			if(this.m_BaseChangeObject != null) 
			{
				this.m_BaseChangeObject.OnChanged += new DelegateOnChanged(this.OnBaseObjectChange);
			}
		}

		/// <summary>
		/// With changeflag true the icon shows changed. With false it returns to none only if the
		/// last SDK status was none. If the SDK last reported SDK_OC_CHANGED, a false flag keeps
		/// the changed icon.
		/// </summary>
		private void OnBaseObjectChange(object source, bool changeflag)
		{
			if(changeflag)
			{
				this.m_Value = SDKTYPELIBLib.enumSDKObserverStatusType.SDK_OC_CHANGED;
			}
			else 
			{
				if(this.m_BaseCodeValue == SDKTYPELIBLib.enumSDKObserverStatusType.SDK_OC_NONE)
				{
					this.m_Value = SDKTYPELIBLib.enumSDKObserverStatusType.SDK_OC_NONE;
				}
			}
			this.SetStatus();
		}

		#endregion public functions

	}	
}
