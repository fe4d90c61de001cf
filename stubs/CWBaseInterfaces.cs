// Stand-in for the vendor's GUI-connector interfaces (CWBASEINTERFACESLib) and the FDT 1.x
// interop interfaces (Jigfdt.Fdt100) that the screens implement or call.
namespace CWBASEINTERFACESLib
{
	/// <summary>Receives status-bar and connection-state pushes from the DTM.</summary>
	public interface ICWGUIInformer
	{
		void SetCustomLock(byte colBGRed, byte colBGGreen, byte colBGBlue, string bstrImagePath, bool bTransparent);
		void SetStatusPart(int iPart, int idIcon, string bstrText);
		void SetCustomStatusPart(int iPart, string bstrIconPath, string bstrText, int nWidth);
		void OnStateChanged(int iState);
		void SetLock(bool bLock);
	}

	public interface ICWGUILicense
	{
		void SetLicenseStatus(bool bShowStatus, int iStatusHeight, bool bUseExternBitmap, string bstrImagePath, int iTextXPos, string bstrText, int colFGRed, int colFGGreen, int colFGBlue, int colBGRed, int colBGGreen, int colBGBlue, string strFontName, int iFontHeight, bool bBold, bool bItalic);
	}

	/// <summary>The DTM side of one opened screen.</summary>
	public interface ICWGUIConnector
	{
		bool OnInit(string invokeId, string functionCall);
		bool OnPrepareToRelease(string invokeId);
		bool OnInnerControlCreated(string invokeId, object innerControl);
	}

	public interface ICWGUIConnector2 : ICWGUIConnector
	{
		bool SetGuiInformer(string invokeId, ICWGUIInformer informer);
	}

	public interface ICWGUIConnProvider
	{
		ICWGUIConnector GetGuiConnector();
	}

	/// <summary>Hands out the SDK module of a screen.</summary>
	public interface ISDKModuleProvider
	{
		object GetSDKModuleInterface();
	}
}

namespace Jigfdt.Fdt100
{
	/// <summary>The DTM as the frame sees it.</summary>
	public interface IDtm
	{
	}

	/// <summary>A screen the frame creates by ProgId.</summary>
	public interface IDtmActiveXControl
	{
		bool Init(string invokeId, string functionCall, IDtm dtm);
		bool PrepareToRelease();
	}
}
