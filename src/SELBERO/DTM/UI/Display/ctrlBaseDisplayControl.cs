using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SELBERO.DTM.UI.Display
{
	/// <summary>
	/// Base of the DTM's display pages. It reports edits of the page's controls through one
	/// page event, and leaves the area that a page draws itself out of the base painting.
	/// </summary>
	[ComVisible(false)]
	public class ctrlBaseDisplayControl : LanmeVik.GenericControl.BaseDisplayControl
	{
		#region members
		private Rectangle m_ClipRectangle = Rectangle.Empty;
		#endregion

		#region events
		/// <summary>
		/// Raised when a control of the page gets or loses an unsaved edit.
		/// </summary>
		public event LanmeVik.DelegateOnChanged OnChanged;
		#endregion

		#region constructor
		/// <param name="displayname">Menu name the container shows the page by.</param>
		/// <param name="showborder">Whether a one-pixel frame is drawn around the page.</param>
		public ctrlBaseDisplayControl(string displayname, bool showborder) : base(displayname, showborder)
		{
		}
		#endregion

		#region properties
		/// <summary>
		/// Area the page draws itself; the base painting leaves it out. Empty: nothing is left out.
		/// </summary>
		public Rectangle ClipRectangle
		{
			get { return m_ClipRectangle; }
			set { m_ClipRectangle = value; }
		}
		#endregion

		#region methods
		/// <summary>
		/// Handler for the OnChanged events of the page's controls: forwards them to the page's
		/// OnChanged event.
		/// </summary>
		protected void OnVarChanged(object sender, bool changed)
		{
			if (OnChanged != null)
				OnChanged(sender, changed);
		}
		#endregion

		#region overrides
		/// <summary>
		/// Paints the page without its ClipRectangle; the clip is restored afterwards for the
		/// page's own drawing.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			if (m_ClipRectangle.IsEmpty)
			{
				base.OnPaint(e);
				return;
			}
			Region clip = e.Graphics.Clip;
			e.Graphics.ExcludeClip(m_ClipRectangle);
			base.OnPaint(e);
			e.Graphics.Clip = clip;
			clip.Dispose();
		}
		#endregion
	}
}
