#region Using directives

using System;
using System.Runtime.InteropServices;
using System.Xml;

using CWBaseDefinitions;
using CWGenericBase;

#endregion

namespace SELBERO.DTM.Printing
{
	#region public class PrintVariable
	/// <summary>
	/// A variable of the print tree: printed as a Variable element with the label, the value text
	/// and the unit of the object of that VAR name. An invalid or missing object is left out.
	/// </summary>
	[ComVisible(false)]
	public class PrintVariable : PrintNode
	{
		#region constants

		private const string CXMLVARIABLE = "Variable";
		private const string CXMLVALUE = "value";
		private const string CXMLUNIT = "unit";

		#endregion constants

		#region constructor

		/// <summary>
		/// Creates a variable.
		/// </summary>
		/// <param name="tracer">Tracer of the business object.</param>
		/// <param name="varName">VAR member name of the object.</param>
		public PrintVariable(CWTracer tracer, string varName)
			: base(tracer, varName)
		{
		}

		#endregion constructor

		#region internal methods

		/// <summary>
		/// Appends the Variable element, unless the object is missing or invalid.
		/// </summary>
		internal override void AppendXml(XmlElement parent, CWBaseDTM dtm)
		{
			CWBusinessObject bo = dtm.BOModule;
			CWGenericDataType obj = bo.GetObject(DATASET.DS_ACTIVE, bo.GetObjectId(Name));
			XmlElement variable;

			if (obj == null || !obj.Validity)
			{
				return;
			}
			variable = parent.OwnerDocument.CreateElement(CXMLVARIABLE);
			variable.SetAttribute(CXMLNAME, Name);
			variable.SetAttribute(CXMLLABEL, GetLabelText(dtm.Resource, Name));
			variable.SetAttribute(CXMLVALUE, GetValueText(dtm.Resource, Name, obj));
			variable.SetAttribute(CXMLUNIT, obj.Unit);
			parent.AppendChild(variable);
		}

		#endregion internal methods
	}
	#endregion
}
