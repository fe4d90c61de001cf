using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace Tests
{
	/// <summary>Runs the UI parts of the tests on one STA thread with a message loop.</summary>
	internal static class Ui
	{
		private static readonly object s_Lock = new object();

		/// <summary>Runs the body on a new STA thread with a WinForms synchronization context.</summary>
		public static void Run(Action body)
		{
			lock (s_Lock)
			{
				Exception error = null;
				Thread t = new Thread(() =>
				{
					SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
					try { body(); }
					catch (Exception ex) { error = ex; }
				});
				t.SetApartmentState(ApartmentState.STA);
				t.Start();
				t.Join();
				if (error != null)
					throw new Exception(error.Message, error);
			}
		}

		/// <summary>Pumps messages until the condition holds or 5 s pass.</summary>
		public static bool WaitFor(Func<bool> condition, int ms = 5000)
		{
			Stopwatch sw = Stopwatch.StartNew();
			while (!condition())
			{
				if (sw.ElapsedMilliseconds > ms)
					return false;
				Application.DoEvents();
				Thread.Sleep(10);
			}
			return true;
		}
	}
}
