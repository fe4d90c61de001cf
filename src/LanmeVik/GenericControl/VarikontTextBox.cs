using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace LanmeVik.GenericControl
{
	/// <summary>
	/// Text box for a switch point: a BaseTextBox that also carries the UMC input mode flag,
	/// which pages set together with the box's valid characters.
	/// </summary>
	[ComVisible(false)]
	public class VarikontTextBox : BaseTextBox
	{
		#region private members

		private bool m_UmcMode = false;

		#endregion private members

		#region constructor / destructor

		/// <summary>
		/// Constructor
		/// </summary>
		public VarikontTextBox()
		{
		}

		#endregion constructor / destructor

		#region public properties

		/// <summary>
		/// The UMC input mode flag. Pages switch it off, together with the digits-only check, when
		/// the sensor returns to echo mode; the box reads, checks and writes its text the same way
		/// whatever the flag (Default: false).
		/// </summary>
		[DefaultValue(false)]
		public bool UmcMode
		{
			get { return m_UmcMode; }
			set { m_UmcMode = value; }
		}

		#endregion public properties
	}
}
