using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Tests
{
	/// <summary>Runs the UI parts of the tests on one STA thread.</summary>
	internal static class Ui
	{
		private static readonly System.Collections.Concurrent.BlockingCollection<Action> s_Work = new System.Collections.Concurrent.BlockingCollection<Action>();
		private static readonly Thread s_Thread = StartThread();

		/// <summary>One UI thread for all tests: WinForms under mono posts to the first UI thread only.</summary>
		private static Thread StartThread()
		{
			Thread t = new Thread(() =>
			{
				SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
				foreach (Action work in s_Work.GetConsumingEnumerable())
					work();
			});
			t.IsBackground = true;
			t.SetApartmentState(ApartmentState.STA);
			t.Start();
			return t;
		}

		/// <summary>Runs the body on the UI thread and waits for it.</summary>
		public static void Run(Action body)
		{
			Exception error = null;
			using (ManualResetEvent done = new ManualResetEvent(false))
			{
				s_Work.Add(() =>
				{
					try { body(); }
					catch (Exception ex) { error = ex; }
					done.Set();
				});
				done.WaitOne();
			}
			if (error != null)
				throw new Exception(error.Message, error);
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

		/// <summary>When a form of the type opens, runs the answer on it.</summary>
		public static void OnDialog(string formType, Action<Form> answer)
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.GetType().Name == formType && x.Visible);
				if (f == null)
					return;
				timer.Dispose();
				answer(f);
			};
			timer.Start();
		}
	}
}
