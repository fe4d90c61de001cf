using System.Runtime.InteropServices;

namespace SELBERO.DTM.UI.Controls
{
	/// <summary>
	/// Diagram of the window mode of a switching output: the switch-point diagram with its own pictures.
	/// </summary>
	[ComVisible(false)]
	public class ctrlModeWindow : ctrlModeSwitchpoint
	{
	}
}
