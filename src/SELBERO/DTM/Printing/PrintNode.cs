#region Using directives

using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Xml;

using CWGenericBase;

#endregion

namespace SELBERO.DTM.Printing
{
	#region public abstract class PrintNode
	/// <summary>
	/// One node of a print tree (the device documentation): a menu or a variable, named by the
	/// VAR member name of the label (menu) or object (variable) it prints.
	/// </summary>
	[ComVisible(false)]
	public abstract class PrintNode
	{
		#region constants

		/// <summary>
		/// Label scope of the variable, menu and button labels: they are unscoped.
		/// </summary>
		private const string CLABELSCOPE = "";

		/// <summary>
		/// Attribute names the menus and variables share in the documentation XML.
		/// </summary>
		protected const string CXMLNAME = "name";
		protected const string CXMLLABEL = "label";

		#endregion constants

		#region members

		private CWTracer m_Tracer;
		private string m_Name;

		#endregion members

		#region constructor

		/// <summary>
		/// Creates a node.
		/// </summary>
		/// <param name="tracer">Tracer of the business object.</param>
		/// <param name="name">VAR member name of the menu label or of the object.</param>
		protected PrintNode(CWTracer tracer, string name)
		{
			m_Tracer = tracer;
			m_Name = name ?? "";
		}

		#endregion constructor

		#region properties

		/// <summary>
		/// VAR member name of the node.
		/// </summary>
		public string Name
		{
			get { return m_Name; }
		}

		/// <summary>
		/// Tracer of the business object.
		/// </summary>
		protected CWTracer Tracer
		{
			get { return m_Tracer; }
		}

		#endregion properties

		#region internal methods

		/// <summary>
		/// Appends the node's documentation element to parent. A node that has nothing to print
		/// appends nothing.
		/// </summary>
		/// <param name="parent">Element the node's element is appended to.</param>
		/// <param name="dtm">The DTM whose labels and objects are printed.</param>
		internal abstract void AppendXml(XmlElement parent, CWBaseDTM dtm);

		/// <summary>
		/// The label text of a VAR name in the DTM's language; the name itself when there is no
		/// label. A literal "\n" in the label becomes a line break.
		/// </summary>
		/// <param name="resource">The DTM's label resource.</param>
		/// <param name="name">VAR member name.</param>
		internal static string GetLabelText(PacResource resource, string name)
		{
			string text = "";

			if (resource != null)
			{
				text = resource.GetResourceLabel(CLABELSCOPE, name);
			}
			if (string.IsNullOrEmpty(text))
			{
				return name;
			}
			return text.Replace("\\n", "\n");
		}

		/// <summary>
		/// The value of an object as text. When the label of the object's VAR name has an item
		/// list ("data=text|data=text"), the text of the item whose data equals the value;
		/// otherwise, or when no item matches, the value itself.
		/// </summary>
		/// <param name="resource">The DTM's label resource.</param>
		/// <param name="name">VAR member name of the object.</param>
		/// <param name="obj">The object.</param>
		internal static string GetValueText(PacResource resource, string name, CWGenericDataType obj)
		{
			string value = obj.String;
			string items = "";

			if (resource != null)
			{
				items = resource.GetResourceItems(CLABELSCOPE, name);
			}
			if (string.IsNullOrEmpty(items))
			{
				return value;
			}
			foreach (string item in items.Split('|'))
			{
				int i = item.IndexOf('=');
				if (i > 0 && IsSameValue(item.Substring(0, i).Trim(), value.Trim()))
				{
					return item.Substring(i + 1);
				}
			}
			return value;
		}

		#endregion internal methods

		#region private methods

		/// <summary>
		/// True when the item data and the value are equal as text or as numbers.
		/// </summary>
		private static bool IsSameValue(string data, string value)
		{
			double d;
			double v;

			if (data == value)
			{
				return true;
			}
			return double.TryParse(data, NumberStyles.Float, CultureInfo.InvariantCulture, out d)
				&& double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out v)
				&& d == v;
		}

		#endregion private methods
	}
	#endregion
}
