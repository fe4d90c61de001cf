/*
 * Base for disposable IO-Link objects that carry a tracer: the public Dispose runs the subclass's
 * Dispose(true) once and skips the finalizer only when that returns true; otherwise the finalizer
 * later calls Dispose(false).
 */
using System;
using System.Runtime.InteropServices;

using CWGenericBase;

namespace SELBERO.DTM.IOLink
{
	#region public abstract class IOLinkBaseClass
	[ComVisibleAttribute(false)]
	public abstract class IOLinkBaseClass : IDisposable
	{
		private bool m_Disposed = false;
		private CWTracer m_Tracer;


		public IOLinkBaseClass(CWGenericBase.CWTracer tracer) {
			m_Tracer = tracer;
		}


		~IOLinkBaseClass() {
			Dispose(false);
		}


		public void Dispose() {
			if (!m_Disposed) {
				if (Dispose(true)) {
					GC.SuppressFinalize(this);
				}
				m_Disposed = true;
			}
		}


		protected abstract bool Dispose(bool disposing);


		internal bool IsDisposed { get { return m_Disposed; } }
		protected CWTracer Tracer { get { return m_Tracer; } }
	}
	#endregion
}
