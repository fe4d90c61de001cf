/*
 * Holds a variable name together with the control that shows its value and the control that labels
 * it; the name is set only by the constructor, and both controls can be replaced later.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace LanmeVik.GenericControl
{
	[ComVisible(false)]
	public class SDKComponentDesc
	{
		private string m_VariableName;
		private Control m_ValueControl;
		private Control m_LabelControl;

		public Control ValueControl
		{
			get {return this.m_ValueControl;}
			set {this.m_ValueControl = value;}

		}
		public Control LabelControl
		{
			get {return this.m_LabelControl;}
			set {this.m_LabelControl = value;}
		}
		public string VariableName 
		{ 
			get {return this.m_VariableName;}
		}

		public SDKComponentDesc(string variablename, Control valuectrl, Control labelctrl)
		{
			// Stored as given; null controls are accepted.
			this.m_VariableName = variablename;
			this.m_ValueControl = valuectrl;
			this.m_LabelControl = labelctrl;
		}

	}

}
