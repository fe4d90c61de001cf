// Stand-in for the vendor's job manager (CodeWrights.JobManager): queues jobs and runs them one
// after the other, on the UI thread when the manager was made there, otherwise on a worker thread.
namespace CodeWrights.JobManager
{
	using System;
	using System.Collections.Generic;
	using System.Threading;

	public delegate bool delAsyncJobExecute(clsAsyncJob job, bool bSynchronous);

	/// <summary>A job: an id, a name and the method that executes it.</summary>
	public class clsAsyncJob
	{
		public clsAsyncJob(int id, string name, delAsyncJobExecute executer)
		{
			Id = id;
			Name = name;
			Executer = executer;
		}

		public int Id { get; private set; }
		public string Name { get; private set; }
		public delAsyncJobExecute Executer { get; private set; }
	}

	/// <summary>Runs queued jobs in order.</summary>
	public class clsJobManager
	{
		private readonly Queue<clsAsyncJob> m_Jobs = new Queue<clsAsyncJob>();
		private readonly SynchronizationContext m_Context;
		private bool m_Running;

		public clsJobManager(bool bSynchronous, int maxJobs, Type owner, string name)
		{
			m_Context = SynchronizationContext.Current;
		}

		public clsJobManager() : this(false, -1, null, "")
		{
		}

		public bool QueueJob(clsAsyncJob job)
		{
			if (job == null || job.Executer == null)
				return false;
			lock (m_Jobs)
			{
				m_Jobs.Enqueue(job);
				if (m_Running)
					return true;
				m_Running = true;
			}
			if (m_Context != null)
				m_Context.Post(_ => RunJobs(), null);
			else
				ThreadPool.QueueUserWorkItem(_ => RunJobs());
			return true;
		}

		private void RunJobs()
		{
			while (true)
			{
				clsAsyncJob job;
				lock (m_Jobs)
				{
					if (m_Jobs.Count == 0)
					{
						m_Running = false;
						return;
					}
					job = m_Jobs.Dequeue();
				}
				try
				{
					job.Executer(job, false);
				}
				catch (Exception ex)
				{
					System.Diagnostics.Trace.WriteLine(job.Name + ": " + ex);
				}
			}
		}
	}

	/// <summary>The DTM's job manager; jobs that show windows run on the thread that made it.</summary>
	public class clsInvokeManager : clsJobManager
	{
	}
}

namespace CodeWrights.WinForms.Controls
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	public enum ToolTipStaticPosition
	{
		FollowUP,
	}

	/// <summary>Text of a tooltip.</summary>
	public class ToolTipInfo
	{
		public static readonly ToolTipInfo Empty = new ToolTipInfo("");

		public ToolTipInfo(string text)
		{
			Text = text;
		}

		public string Text { get; private set; }
	}

	/// <summary>Shows tooltips that stay at a control.</summary>
	public class ToolTipManager : IDisposable
	{
		private readonly ToolTip m_ToolTip;

		public ToolTipManager(IContainer container)
		{
			m_ToolTip = container == null ? new ToolTip() : new ToolTip(container);
		}

		public int AutoPopDelay { set { m_ToolTip.AutoPopDelay = value; } }
		public int InitialDelay { set { m_ToolTip.InitialDelay = value; } }
		public bool IsBalloon { set { m_ToolTip.IsBalloon = value; } }
		public int MaxWidth { get; set; }
		public int ReshowDelay { set { m_ToolTip.ReshowDelay = value; } }

		public void SetStaticToolTip(Control control, ToolTipInfo info, ToolTipStaticPosition position)
		{
			m_ToolTip.SetToolTip(control, info == null ? "" : info.Text);
		}

		public void Dispose()
		{
			m_ToolTip.Dispose();
		}
	}
}
