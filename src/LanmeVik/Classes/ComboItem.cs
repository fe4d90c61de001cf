/*
 * Pairs a display text with a separate value string, so a list control shows the text while code
 * reads the value back from the chosen item.
 */
using System.Windows.Forms;
using SDKTYPELIBLib;

namespace LanmeVik.Classes
{
	/// <summary>
	/// Summary description for ComboItem.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class ComboItem
	{
		private string		m_ItemText  = "";
		private string      m_ItemValue = "";

		/// <summary>
		/// Null arguments are stored as given and replace the empty-string defaults.
		/// </summary>
		public ComboItem(string itemtext,string itemvalue)
		{
			m_ItemText= itemtext;
            m_ItemValue = itemvalue;
		}
		/// <summary>
		/// A list control with no display member set calls ToString to draw each entry, so only the
		/// text appears.
		/// </summary>
		public override string ToString() 
		{  
			return m_ItemText;  
		}
		public string ItemText
		{
			get { return m_ItemText; }
		}
        public string ItemValue
        {
            get { return m_ItemValue; }
        }

	}
}
