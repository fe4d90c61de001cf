#region Using directives

using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml;

using CWGenericBase;

#endregion

namespace SELBERO.DTM.Printing
{
	#region public class PrintMenu
	/// <summary>
	/// A menu of the print tree: printed as a Menu element with its label text, holding its sub
	/// menus and variables in the order they were added.
	/// </summary>
	[ComVisible(false)]
	public class PrintMenu : PrintNode
	{
		#region constants

		private const string CXMLMENU = "Menu";

		#endregion constants

		#region members

		private List<PrintNode> m_SubNodes = new List<PrintNode>();

		#endregion members

		#region constructor

		/// <summary>
		/// Creates a menu.
		/// </summary>
		/// <param name="tracer">Tracer of the business object.</param>
		/// <param name="name">VAR member name of the menu's label.</param>
		public PrintMenu(CWTracer tracer, string name)
			: base(tracer, name)
		{
		}

		#endregion constructor

		#region public methods

		/// <summary>
		/// Adds a sub menu or a variable at the end of the menu. Null is ignored.
		/// </summary>
		/// <param name="node">The menu or variable to add.</param>
		public void AddSubNode(PrintNode node)
		{
			try
			{
				Tracer.TraceIn();

				if (node != null)
				{
					m_SubNodes.Add(node);
				}

				Tracer.TraceOut();
			}
			catch (Exception ex)
			{
				Tracer.Exception(TRACE_MODULE.TM_BO, ex);
			}
		}

		#endregion public methods

		#region internal methods

		/// <summary>
		/// Appends the Menu element with the elements of all sub nodes.
		/// </summary>
		internal override void AppendXml(XmlElement parent, CWBaseDTM dtm)
		{
			XmlElement menu = parent.OwnerDocument.CreateElement(CXMLMENU);

			menu.SetAttribute(CXMLNAME, Name);
			menu.SetAttribute(CXMLLABEL, GetLabelText(dtm.Resource, Name));
			parent.AppendChild(menu);
			foreach (PrintNode node in m_SubNodes)
			{
				node.AppendXml(menu, dtm);
			}
		}

		#endregion internal methods
	}
	#endregion
}
