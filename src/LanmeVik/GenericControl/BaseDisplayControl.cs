using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace LanmeVik.GenericControl
{
	/// <summary>
	/// This class is the base for all display controls
	/// </summary>
	[ComVisible(false)]
	public class BaseDisplayControl : BaseControl
	{
		// Required designer variable.
		private System.ComponentModel.IContainer components=null;
		private string m_DisplayName = "";

		/// <summary>
		/// The border is off unless the three-argument constructor asks for it.
		/// </summary>
		public BaseDisplayControl():this("",false)
		{
		}

		public BaseDisplayControl(string displayname):this(displayname, false)
		{
		}

		public BaseDisplayControl(string displayname, bool showborder):base(showborder)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// With UserPaint and AllPaintingInWmPaint, the background erase is skipped.
			// DoubleBuffer removes flicker, and ResizeRedraw repaints the whole control on every
			// resize.
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);

			m_DisplayName = displayname;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Name = "BaseDisplayControl";
		}
		#endregion

		#region Methods

		public void SetDisplayName(string displayname)
		{
			// The field is set before the hook, so overrides already see the new DisplayName.
			m_DisplayName = displayname;
			
			OnSetDisplayName(displayname);
		}

		// Writes all variable values to the target
		public virtual bool WriteValues()
		{
			bool allWritten = true;

			// Every direct child is written even after one fails, so a single failure does not
			// block the rest. Returns true when there are no such children.
			foreach (Control childCtrl in base.Controls)
			{
				if (childCtrl is IBaseVariable)
				{
					if (!((IBaseVariable)childCtrl).WriteValue())
						allWritten = false;
				}
			}
			return allWritten;
		}
	
		// Restores the original value of the variable, thereby discarding all unsaved changes
		public bool DiscardUsavedChanges()
		{
			bool discarded = false;

			// Returns true if at least one direct child discarded something.
			foreach (Control childCtrl in base.Controls)
			{
				if (childCtrl is IBaseVariable)
				{
					if (((IBaseVariable)childCtrl).DiscardUnsavedChanges())
						discarded = true;
				}
			}
			return discarded;
		}

		public bool GetCurrentValue( string variablename, 
			                         ref object value)
		{
			bool found = false;

			// The first matching child whose GetValue succeeds wins. A matching child that fails
			// does not stop the search.
			foreach (Control childCtrl in base.Controls)
			{
				if (childCtrl is IBaseVariable)
				{
					if (((IBaseVariable)childCtrl).VariableName == variablename)
					{
						if (((IBaseVariable)childCtrl).GetValue(ref value))
						{
							found = true;
							break;	//Value found, no need to go on
						}
					}
				}
			}
			return found;
		}

		#endregion
		#region Overrides
		protected virtual void OnSetDisplayName(string displayname)
		{
			//
			// To Be Overridden By Derivates 
			//

		}

		#endregion

		#region Properties
		public string DisplayName
		{
			get
			{
				return m_DisplayName;
			}
		}

		#endregion

	}
}
