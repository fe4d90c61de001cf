#region Using directives

using System;
using System.Runtime.InteropServices;
using System.Xml;

using CWGenericBase;

#endregion

namespace SELBERO.DTM.Printing
{
	#region public class PrintRootMenu
	/// <summary>
	/// The top menu of a print tree, kept by the business object under its name. It makes the
	/// documentation XML the frame asks for:
	/// <code>
	/// &lt;Documentation device="UC-30GM-IO"&gt;
	///   &lt;Menu name="MenuParameter" label="Parameter"&gt;
	///     &lt;Menu name="MenuOverview" label="..."&gt;
	///       &lt;Variable name="VarTag" label="Application tag" value="TAG1" unit=""/&gt;
	///     &lt;/Menu&gt;
	///   &lt;/Menu&gt;
	/// &lt;/Documentation&gt;
	/// </code>
	/// </summary>
	[ComVisible(false)]
	public class PrintRootMenu : PrintMenu
	{
		#region constants

		private const string CXMLDOCUMENTATION = "Documentation";
		private const string CXMLDEVICE = "device";

		#endregion constants

		#region constructor

		/// <summary>
		/// Creates a root menu.
		/// </summary>
		/// <param name="tracer">Tracer of the business object.</param>
		/// <param name="name">VAR member name of the menu's label; the business object finds the
		/// menu by it.</param>
		public PrintRootMenu(CWTracer tracer, string name)
			: base(tracer, name)
		{
		}

		#endregion constructor

		#region public methods

		/// <summary>
		/// Makes the documentation XML of the menu tree with the DTM's current labels and values.
		/// Variables whose object is invalid or missing are left out.
		/// </summary>
		/// <param name="dtm">The DTM whose labels and objects are printed.</param>
		/// <returns>The XML; "" on failure.</returns>
		public string GetPrintXml(CWBaseDTM dtm)
		{
			string xml = "";

			try
			{
				Tracer.TraceIn();

				if (dtm != null && dtm.BOModule != null)
				{
					XmlDocument doc = new XmlDocument();
					XmlElement root = doc.CreateElement(CXMLDOCUMENTATION);

					root.SetAttribute(CXMLDEVICE, dtm.DtmDeviceName);
					doc.AppendChild(root);
					AppendXml(root, dtm);
					xml = doc.OuterXml;
				}

				Tracer.TraceOut();
			}
			catch (Exception ex)
			{
				xml = "";
				Tracer.Exception(TRACE_MODULE.TM_BO, ex);
			}
			return xml;
		}

		#endregion public methods
	}
	#endregion
}
