/*
 * Shows a device's name, description and picture at the top of a screen or dialog. On a screen,
 * InitializeControl registers one observer for each non-empty Variable* property. Value updates of
 * the name and logo variables arrive in OnObserverUpdate, and the description variable's label
 * text arrives in OnLabelObserverUpdate. Both callbacks move to the UI thread before calling the
 * same Set* methods that a dialog calls directly. The Variable* properties must be set before
 * InitializeControl runs, because later changes register nothing.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using CWGenericSDKModule;
using LanmeVik;
using LanmeVik.Classes;
using LanmeVik.GenericControl;
using SDKTYPELIBLib;

namespace SELBERO.DTM.UI.Controls
{
	/// <summary>
	/// Header of the screens and dialogs: device picture, device name and description. On a
	/// screen it shows the objects and the label named by the Variable* properties; a dialog
	/// sets the texts directly.
	/// </summary>
	[ComVisible(false)]
	public class ctrlHeaderControl : UserControl, IBaseVariableManager
	{
		#region members
		private PictureBox picLogo;
		private Label lblDeviceName;
		private Label lblDeviceDescription;

		private string m_VariableDeviceName = "";
		private string m_VariableDeviceDescription = "";
		private string m_VariableDeviceLogo = "";
		/// <summary>
		/// These ids tell OnObserverUpdate which observer an update came from. The description's id
		/// is not kept, because its updates arrive through the separate label callback.
		/// </summary>
		private int m_NameId = 0;
		private int m_LogoId = 0;
		/// <summary>
		/// All three observers share this helper. It is created in the constructor so it exists
		/// before InitializeControl, and it is disposed in Dispose.
		/// </summary>
		private ObserverCallbackHelper m_ObserverCallbackHelper;
		#endregion

		#region constructor
		public ctrlHeaderControl()
		{
			picLogo = new PictureBox();
			lblDeviceName = new Label();
			lblDeviceDescription = new Label();
			SuspendLayout();
			// Docked right at 100 pixels wide, so with the control's size of 456 by 100 the
			// picture fills a square at the right edge and the labels stay on the left.
			picLogo.Dock = DockStyle.Right;
			picLogo.Width = 100;
			picLogo.SizeMode = PictureBoxSizeMode.Zoom;
			lblDeviceName.Location = new Point(8, 12);
			lblDeviceName.AutoSize = true;
			lblDeviceName.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Bold);
			lblDeviceDescription.Location = new Point(10, 48);
			lblDeviceDescription.AutoSize = true;
			Controls.Add(lblDeviceName);
			Controls.Add(lblDeviceDescription);
			Controls.Add(picLogo);
			Size = new Size(456, 100);
			ResumeLayout(false);
			m_ObserverCallbackHelper = new ObserverCallbackHelper(new OnObserverUpdateDelegate(OnObserverUpdate), new OnLabelObserverUpdateDelegate(OnLabelObserverUpdate));
		}
		#endregion

		#region properties
		public string VariableDeviceName
		{
			get { return m_VariableDeviceName; }
			set { m_VariableDeviceName = value; }
		}

		public string VariableDeviceDescription
		{
			get { return m_VariableDeviceDescription; }
			set { m_VariableDeviceDescription = value; }
		}

		public string VariableDeviceLogo
		{
			get { return m_VariableDeviceLogo; }
			set { m_VariableDeviceLogo = value; }
		}
		#endregion

		#region public methods
		public void SetDeviceName(string name)
		{
			lblDeviceName.Text = name;
		}

		public void SetDeviceDescription(string description)
		{
			lblDeviceDescription.Text = description;
		}

		/// <summary>
		/// Shows the picture of a file; a missing file clears it.
		/// </summary>
		public void SetDeviceLogo(string path)
		{
			// The picture box is cleared before the old image is disposed, so it never paints a
			// disposed image.
			Image old = picLogo.Image;
			picLogo.Image = null;
			if (!string.IsNullOrEmpty(path) && File.Exists(path))
			{
				// Copying into a new Bitmap and disposing the loaded image releases the file lock
				// that Image.FromFile holds, so the file can be replaced while it is shown. If the
				// file is not a readable image, FromFile throws to the caller and the picture
				// stays cleared.
				using (Image img = Image.FromFile(path))
				{
					picLogo.Image = new Bitmap(img);
				}
			}
			// The old image is disposed whether or not a new one loaded, so an empty path or a
			// missing file leaves the picture empty.
			if (old != null)
				old.Dispose();
		}
		#endregion

		#region IBaseVariableManager
		void IBaseVariableManager.OnConnectionStatusChange(enumSDKConnectionState iStatus)
		{
		}

		void IBaseVariableManager.InitializeControl(IXPComponentManager componentmanager, IBaseDisplayManager displaymanager, IBaseVariableWriter variablewriter)
		{
			// All three observers use the access type of the parent container, so Parent must
			// already be set when this is called.
			enumSDKAccessType access = CToolFunctions.GetContainerAccessType(Parent);
			if (m_VariableDeviceName != "")
			{
				m_NameId = SDKComponentObserverDesc.GetNextId();
				// The id, as text, is the key in the component manager, and the same id comes back
				// as iVariable in the callback.
				componentmanager.AddComponent(m_NameId.ToString(), new CWSingleObserver(access, m_VariableDeviceName, m_ObserverCallbackHelper, m_NameId, enumSDKStdAttributeObserver.SDK_DDO_VALUE));
			}
			if (m_VariableDeviceLogo != "")
			{
				m_LogoId = SDKComponentObserverDesc.GetNextId();
				componentmanager.AddComponent(m_LogoId.ToString(), new CWSingleObserver(access, m_VariableDeviceLogo, m_ObserverCallbackHelper, m_LogoId, enumSDKStdAttributeObserver.SDK_DDO_VALUE));
			}
			if (m_VariableDeviceDescription != "")
			{
				int id = SDKComponentObserverDesc.GetNextId();
				// This is a label observer of the name type, so the description shows the
				// variable's label text rather than its value.
				componentmanager.AddComponent(id.ToString(), new CWLabelModuleObserver(access, "", m_VariableDeviceDescription, m_ObserverCallbackHelper, id, enumLabelModuleObserverType.eLabelObserverName));
			}
		}

		void IBaseVariableManager.Lock()
		{
		}

		void IBaseVariableManager.Unlock()
		{
		}
		#endregion

		#region observer callbacks
		private void OnObserverUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue)
		{
			// Updates that arrive after disposal are dropped.
			if (IsDisposed)
				return;
			// An observer can call from another thread. BeginInvoke queues the same call on the UI
			// thread without waiting, and that call then passes this check.
			if (InvokeRequired)
			{
				BeginInvoke(new OnObserverUpdateDelegate(OnObserverUpdate), iVariable, enObserver, newValue);
				return;
			}
			// An update whose id matches neither field is ignored. The logo variable's value is
			// used as a file path.
			if (iVariable == m_NameId)
				SetDeviceName(newValue.ToString());
			else if (iVariable == m_LogoId)
				SetDeviceLogo(newValue.ToString());
		}

		private void OnLabelObserverUpdate(int iVariable, enumLabelModuleObserverType enObserver, object newValue)
		{
			if (IsDisposed)
				return;
			if (InvokeRequired)
			{
				BeginInvoke(new OnLabelObserverUpdateDelegate(OnLabelObserverUpdate), iVariable, enObserver, newValue);
				return;
			}
			// Every label update sets the description regardless of its id, since only one label
			// observer is registered.
			SetDeviceDescription(newValue.ToString());
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_ObserverCallbackHelper.Dispose();
				// The current picture is a copy made by SetDeviceLogo and owned by this control,
				// so it is disposed here.
				if (picLogo.Image != null)
					picLogo.Image.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
