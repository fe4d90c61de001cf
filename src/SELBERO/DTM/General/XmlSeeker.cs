#region Using directives

using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.XPath;

#endregion

namespace SELBERO.DTM.General
{
	#region public class XmlSeeker
	/// <summary>
	/// Finds nodes in an XML document the frame sends, by XPath with two fixed prefixes:
	/// <c>x</c> stands for the default namespace of the document element and <c>fdt</c> for the
	/// namespace declared for the prefix fdt somewhere in the document. For example, in
	/// <code>
	/// &lt;FDT xmlns="x-schema:FDTParameterSchema.xml" xmlns:fdt="x-schema:FDTDataTypesSchema.xml"&gt;
	///   &lt;DtmDevice fdt:tag="TAG1"/&gt;
	/// &lt;/FDT&gt;
	/// </code>
	/// <c>//x:FDT/x:DtmDevice/@fdt:tag</c> finds the tag attribute. A prefix with no namespace in
	/// the document stands for no namespace.
	/// </summary>
	[ComVisible(false)]
	public class XmlSeeker
	{
		#region constants

		private const string CPREFIXDEFAULT = "x";
		private const string CPREFIXFDT = "fdt";
		private const string CXMLNSURI = "http://www.w3.org/2000/xmlns/";

		#endregion constants

		#region members

		private XmlDocument m_Document;
		private XmlNamespaceManager m_Namespaces;

		#endregion members

		#region constructor

		/// <summary>
		/// Reads the document. Text that is not XML gives a seeker that finds nothing.
		/// </summary>
		/// <param name="xml">The XML document as text.</param>
		public XmlSeeker(string xml)
		{
			try
			{
				XmlDocument doc = new XmlDocument();

				doc.XmlResolver = null;
				doc.LoadXml(xml);
				m_Namespaces = new XmlNamespaceManager(doc.NameTable);
				m_Namespaces.AddNamespace(CPREFIXDEFAULT, GetDefaultNamespace(doc.DocumentElement));
				m_Namespaces.AddNamespace(CPREFIXFDT, FindPrefixNamespace(doc, CPREFIXFDT));
				m_Document = doc;
			}
			catch (Exception e)
			{
				m_Document = null;
				m_Namespaces = null;
				Trace.WriteLine("XmlSeeker: document not read: " + e.Message);
			}
		}

		#endregion constructor

		#region public methods

		/// <summary>
		/// The first node the XPath expression selects.
		/// </summary>
		/// <param name="xpath">XPath expression; may use the prefixes x and fdt.</param>
		/// <returns>The node, or null when there is none, the expression is invalid or the
		/// document could not be read.</returns>
		public XmlNode SelectSingleNode(string xpath)
		{
			if (m_Document == null || string.IsNullOrEmpty(xpath))
			{
				return null;
			}
			try
			{
				return m_Document.SelectSingleNode(xpath, m_Namespaces);
			}
			catch (XPathException e)
			{
				Trace.WriteLine("XmlSeeker: invalid expression " + xpath + ": " + e.Message);
				return null;
			}
		}

		#endregion public methods

		#region private methods

		/// <summary>
		/// The default namespace of the document element: its own namespace when it has no
		/// prefix, otherwise the default namespace declared for it; "" when there is none.
		/// </summary>
		private static string GetDefaultNamespace(XmlElement root)
		{
			if (root == null)
			{
				return "";
			}
			if (root.Prefix == "")
			{
				return root.NamespaceURI;
			}
			return root.GetNamespaceOfPrefix("") ?? "";
		}

		/// <summary>
		/// The namespace declared for a prefix, by the first declaration in document order; ""
		/// when the prefix is declared nowhere.
		/// </summary>
		private static string FindPrefixNamespace(XmlDocument doc, string prefix)
		{
			foreach (XmlNode node in doc.SelectNodes("//*"))
			{
				XmlAttribute declaration = ((XmlElement)node).GetAttributeNode(prefix, CXMLNSURI);
				if (declaration != null)
				{
					return declaration.Value;
				}
			}
			return "";
		}

		#endregion private methods
	}
	#endregion
}
