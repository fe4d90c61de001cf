// Stand-in for the FDT frame application: the program that loads the DTM by its ProgId, lets the
// user pick a device type from its catalog, lists its functions and opens its screens.
namespace Stubs.Frame
{
	using System;
	using System.Windows.Forms;

	/// <summary>Entry point of the frame stand-in.</summary>
	internal static class Program
	{
		/// <summary>Usage text for the command line.</summary>
		private const string CUsage = "Usage: Frame.exe [--device NAME]\n  --device NAME  device type of the DTM's catalog; skips the selection dialog";

		/// <summary>
		/// Starts the frame. <c>--device NAME</c> names the device type to create, otherwise a
		/// dialog lists the DTM's catalog.
		/// </summary>
		/// <returns>0 after a normal exit, 1 when the DTM could not be started, 2 on a bad command line.</returns>
		[STAThread]
		private static int Main(string[] args)
		{
			string deviceType = null;
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--device" && i + 1 < args.Length)
					deviceType = args[++i];
				else
				{
					bool help = args[i] == "--help" || args[i] == "-h";
					Console.Error.WriteLine(help ? CUsage : "Unknown argument: " + args[i] + "\n" + CUsage);
					return help ? 0 : 2;
				}
			}

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			using (FrameForm frame = new FrameForm())
			{
				if (!frame.Start(deviceType))
					return 1;
				Application.Run(frame);
			}
			return 0;
		}
	}
}
