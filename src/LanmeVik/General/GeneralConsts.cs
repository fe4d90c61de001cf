/*
 * Holds the COM class ids and ProgIDs under which the standard control container and the SDK
 * control container are registered.
 */
using System.Runtime.InteropServices;

using SDKTYPELIBLib;
using CodeWrights.JobManager;

namespace LanmeVik.General
{
    [ComVisible(false)]
    class GeneralConsts
    {
        //standard control container
        public const string CCONTAINER_CLASSID = "E75C57F7-1219-4026-8EFB-DFDCAED76F03";
        public const string CCONTAINER_PROGID = "LANMEVIK.FDTUICONTAINER";

        //SDK control container
        public const string CSDKCONTAINER_CLASSID = "AE377D47-7CFA-43FB-B12C-D8F184B1785C";
        public const string CSDKCONTAINER_PROGID = "LANMEVIK.FDTSDKUICONTAINER";
    }
}
