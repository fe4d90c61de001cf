// Stand-in for the FDT frame application: the program that loads the DTM by its ProgId, lets the
// user pick a device type from its catalog, lists its functions and opens its screens.
namespace Stubs.Frame
{
	using System;
	using System.Windows.Forms;

	/// <summary>Entry point of the frame stand-in.</summary>
	internal static class Program
	{
		/// <summary>
		/// Starts the frame. <c>--device NAME</c> names the device type of the DTM's catalog to
		/// create; without it a dialog lists the catalog.
		/// </summary>
		/// <returns>0 after a normal exit, 1 when the DTM was not started, 2 on a bad command line.</returns>
		[STAThread]
		private static int Main(string[] args)
		{
			string deviceType = null;
			if (args.Length == 2 && args[0] == "--device")
				deviceType = args[1];
			else if (args.Length != 0)
			{
				Console.Error.WriteLine("Usage: Frame.exe [--device NAME]");
				return 2;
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
