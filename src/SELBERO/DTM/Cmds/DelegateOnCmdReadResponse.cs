namespace SELBERO.DTM.Cmds
{
	/// <summary>
	/// Raised by a command when its read response has been decoded.
	/// </summary>
	public delegate void DelegateOnCmdReadResponse(object source, bool success);
}
