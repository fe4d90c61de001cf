/*
 * Adapts the device to an FDT frame as a COM-registered device DTM built on the CWDeviceDTM base.
 * The constructor wires a communication module and a business object and starts a label module,
 * and the overrides answer the base class's requests for parameters, functions, catalog
 * information and documentation. CalculateFunctions defines the menu entries by id: the help and
 * export entries are carried out directly in HandleIDtm_InvokeFunctionRequest, while the other
 * entries name a GUI control ProgId. The device tag is kept in ParamDeviceTag of the active
 * dataset, both when parameters are reported and when the frame sets them. Exceptions in the
 * overrides are traced rather than rethrown, so failures reach the caller only as false results or
 * partly filled outputs.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using System.Collections;
using System.IO;
using CWGenericBase;
using CodeWrights.JobManager;
using SDKTYPELIBLib;

using SELBERO.DTM.GMIOL;
using SELBERO.DTM.General;
using SELBERO.DTM.Cmds;
using SELBERO.DTM.BusinessObject;
using SELBERO.DTM.UI.Controls;
using SELBERO.DTM.Printing;
using SELBERO.DTM.IOLink;

using CodeWrights.SDKModule.LabelModule;
using XPComponent.CustomSDK1Manager;


namespace SELBERO.DTM.GMIOL
{
    /// <summary>
    /// Main interface to the CWBaseDTM.
    /// </summary>
    /// <module>DtmMain</module>
    [ComVisible(true), Guid("282F5FCE-F7D5-42CC-A95E-F8EC6F50C0A1")]
    [ProgId("BririNor.DtmMain")]
    public class DtmMain : CWDeviceDTM
    {
        /// <summary>
        /// COM registration passes the same GUID string as the class Guid attribute, so the two
        /// must be kept identical.
        /// </summary>
        [ComRegisterFunction()]
        public static void RegisterClass(string key)
        {
            CWBaseDTM.RegisterAll(key, "282F5FCE-F7D5-42CC-A95E-F8EC6F50C0A1");
        }
        [ComUnregisterFunction()]
        static void UnregisterClass(string key)
        {
            CWBaseDTM.UnregisterAll(key, "282F5FCE-F7D5-42CC-A95E-F8EC6F50C0A1");
        }

        #region ctor

        /// <summary>
        /// Construktor. 
        /// </summary>
        public DtmMain()
        {
            // Exceptions are traced and swallowed, so the object is still created even if
            // initialization or the label module start throws. A false result from
            // InitializeComponents only shows a message box, and construction carries on.
            try
            {
                Tracer.TraceIn();

                //ExportMode on 
                Configuration.ExportMode = CWBaseDefinitions.EXPORT.EXPORT_ON;

                // The business object is created with DtmDataPath, the same path that
                // HandleIDtmInformation_GetInformation passes to GetDTMInfo for each catalog
                // entry.
                if (!InitializeComponents(new DtmComm(Tracer), new DtmBo(DtmDataPath)))
                    MessageBox.Show("Environment could not be initialized!");

                //load XPComponent
                Components.AddComponent("SDKManager", new CustomSDK1Manager.XPCustomManager());
                // The manager is read back through the component registry. The label module is
                // started only if the manager implements ICompModuleProvider2; otherwise this step
                // is skipped without notice.
                IComponent oSDKManager = Components.GetComponent("SDKManager");

                if (oSDKManager is ICompModuleProvider2)
                {
                    ICompModuleProvider2 oSDKManager2 = oSDKManager as ICompModuleProvider2;

                    Type oModule = typeof(LabelModuleBase);
                    oSDKManager2.StartModule("LabelModule", oModule, "", 0);
                }

                Tracer.TraceOut();
            }
            catch (Exception ex)
            {
                Tracer.Exception(TRACE_MODULE.TM_MAIN, ex);
            }
        }
        #endregion ctor

        #region override events

        /// <summary>
        /// Method to calculate DTM7 parameter in XML language
        /// </summary>
        /// <param name="ParameterInfo">ParameterInfo</param>
        /// <returns>true if success</returns>
        protected override bool CalculateParameters(ref ParameterInfo ParameterInfo)
        {
            // Stays false if any step throws, so a ParameterInfo that was only partly filled is
            // reported with false.
            bool rtn = false;
            try
            {
                Tracer.TraceIn();

                // The vendor, access type, version and date strings here match those used for the
                // catalog entry, but the name comes from DtmDeviceName.
                ParameterInfo.Initialize(DtmDeviceName, "DORDEVEL+QUADALIO GmbH", CWBaseDefinitions.DTMACCESS.DTM_SOFTWARE, "1.1.0.0", DtmConsts.CDEV_DATE);

                //description of the DTM
                ParameterInfo.Description = ((BaseBo)BOModule).GetLangString(VAR.LabelDeviceDescription.ToString(), "");

                ParameterInfo.AddLanguage(CWBaseDefinitions.LANGUAGE_ID.EN);
                ParameterInfo.AddLanguage(CWBaseDefinitions.LANGUAGE_ID.DE);

                // IO-Link over a serial communication type is the only bus category declared.
                string strSupportedBusTypes = IOLinkConsts.CPROTID_IOLINK;
                ParameterInfo.AddBusCategory(strSupportedBusTypes, IOLinkConsts.CPROTNAME_IOLINK, CWBaseDefinitions.COMMTYPE.COMMTYPE_SERIAL);

                // The tag reported to the frame is the ParamDeviceTag value of the active dataset,
                // the same object that HandleIDtmParameter_SetParameters writes when the frame
                // sends a new tag.
                ParameterInfo.Tag = BOModule.GetObject(CWBaseDefinitions.DATASET.DS_ACTIVE, (int)PAR.ParamDeviceTag).String;
                
                rtn = true;

                Tracer.TraceOut();
            }
            catch (Exception ex)
            {
                Tracer.Exception(TRACE_MODULE.TM_MAIN, ex);
            }
            return rtn;
        }

        /// <summary>
        /// Method to calculate available function groups.
        /// </summary>
        /// <param name="FuncInfo">FuncInfo</param>
        /// <returns>true if success</returns>
        protected override bool CalculateFunctions(ref CWBaseDefinitions.FunctionInfo FuncInfo)
        {
            // Each entry carries a function id. FKT_SHOW_HELP and FKT_EXPORT_DTMDATA have no
            // control ProgId and are executed in HandleIDtm_InvokeFunctionRequest. FKT_PARAMETERS
            // and the fixed ids 120, 130, 140, 150 and 300 pass a control ProgId as the last
            // argument.
            bool rtn = false;
            try
            {
                Tracer.TraceIn();

                // Entries added to FktGrp rather than FuncInfo belong to the process value group
                // created below.
                CWBaseDefinitions.FunctionInfo FktGrp = null;

                //menu parameter
                FuncInfo.AddStandardFunction(CWBaseDefinitions.APPLIDS.APPLICATION_LINK, "", "", (int)FKTS.FKT_PARAMETERS, CWBaseDefinitions.STATUS.ACCESS_AUTHORIZED, CWBaseDefinitions.FEATURE.FEATURE_ENABLED, "", "", 
                                                               CWBaseDefinitions.DATASET.DS_ACTIVE, "BririNor.ConfigurationControl");

                //menu Group
                FktGrp = FuncInfo.CreateFunctionGroup(CWBaseDefinitions.APPLIDS.APPLICATION_PROCESSVALUE, "", "", CWBaseDefinitions.STATUS.ACCESS_AUTHORIZED);
                
                //menu process value -> measure
                FktGrp.AddUserFunction(((BaseBo)BOModule).GetLangString(VAR.MenuDistance.ToString(),"#Measurement#"), "", "", 120, CWBaseDefinitions.STATUS.ACCESS_AUTHORIZED,
                                                                    CWBaseDefinitions.FEATURE.FEATURE_HIDDEN, "", "", CWBaseDefinitions.DATASET.DS_ACTIVE, "BririNor.MeasurementControl");
                //menu process value -> trend
                FktGrp.AddUserFunction(((BaseBo)BOModule).GetLangString(VAR.MenuTrend.ToString(), "#Trend#"), "", "", 130, CWBaseDefinitions.STATUS.ACCESS_AUTHORIZED, 
                                                                    CWBaseDefinitions.FEATURE.FEATURE_HIDDEN, "", "", CWBaseDefinitions.DATASET.DS_ACTIVE, "BririNor.TrendControl");

                //menu diagnostics 
                FuncInfo.AddStandardFunction(CWBaseDefinitions.APPLIDS.APPLICATION_DIAGNOSIS, "", "", 140, CWBaseDefinitions.STATUS.ACCESS_AUTHORIZED,
                                                                  CWBaseDefinitions.FEATURE.FEATURE_HIDDEN, "", "", CWBaseDefinitions.DATASET.DS_ACTIVE, "BririNor.DiagnosisControl");
                //menu help
                FuncInfo.AddUserFunction(((BaseBo)BOModule).GetLangString(VAR.MenuHelp.ToString(), "#Help...#"), "", "", (int)FKTS.FKT_SHOW_HELP, CWBaseDefinitions.STATUS.ACCESS_AUTHORIZED,
                                                                    CWBaseDefinitions.FEATURE.FEATURE_ENABLED, "", "", CWBaseDefinitions.DATASET.DS_ACTIVE);
                //menu export dtm data
                FuncInfo.AddUserFunction(((BaseBo)BOModule).GetLangString(VAR.MenuExport.ToString(), "#Export#"), "", "", (int)FKTS.FKT_EXPORT_DTMDATA, CWBaseDefinitions.STATUS.ACCESS_AUTHORIZED,
                                                                CWBaseDefinitions.FEATURE.FEATURE_ENABLED, "", "", CWBaseDefinitions.DATASET.DS_ACTIVE);
                //menu service
                FuncInfo.AddUserFunction(((BaseBo)BOModule).GetLangString(VAR.MenuService.ToString(), "#Service#"), "", "", 150, CWBaseDefinitions.STATUS.ACCESS_AUTHORIZED,
                                                                CWBaseDefinitions.FEATURE.FEATURE_HIDDEN, "", "", CWBaseDefinitions.DATASET.DS_ACTIVE, "BririNor.ServiceControl");
                //menu about
                FuncInfo.AddUserFunction(((BaseBo)BOModule).GetLangString(VAR.LabelAbout.ToString(), "#About#"), "", "", 300, CWBaseDefinitions.STATUS.ACCESS_AUTHORIZED,
                                                               CWBaseDefinitions.FEATURE.FEATURE_HIDDEN, "", "", CWBaseDefinitions.DATASET.DS_ACTIVE, "BririNor.AboutControl");

                // Reached only when every entry was added; an exception midway leaves the earlier
                // entries in FuncInfo and returns false.
                rtn = true;

                Tracer.TraceOut();
            }
            catch (Exception ex)
            {
                Tracer.Exception(TRACE_MODULE.TM_MAIN, ex);
            }
            return rtn;
        }

        /// <summary>
        /// Method to handle event LoadPersistentData (LoadDtmData/XmlLoadDTMData)
        /// </summary>
        protected override void Handle_LoadPersistentData(Hashtable xmlres)
        {
            try
            {
                Tracer.TraceIn();
                
                // The base class loads the persisted data first, so the business object is
                // notified only after its values are in place.
                base.Handle_LoadPersistentData(xmlres);

                ((DtmBo)BOModule).OnPersistentDataLoaded();

                Tracer.TraceOut();
            }
            catch (Exception ex)
            {
                Tracer.Exception(TRACE_MODULE.TM_MAIN, ex);
            }
        }

        /// <summary>
        /// Overridden Method to verify License Mode and to switch to Demo Mode if valid license is unavailable
        /// </summary>
        /// <param name="DtmDeviceName">DtmDeviceName</param>
        /// <returns>true if success</returns>
        protected override bool CheckLicense(string DtmDeviceName)
        {
            // Returns true for every device name, so no license check is made here.
            return true;
        }

        /// <summary>
        /// Overridden Method to unlock License
        /// </summary>
        protected override void UncheckLicense()
        { }
        #endregion


        #region IDTM Event
        /// <summary>
        /// Calculates and returns  XML document containing the available functions of the DTM.
        /// </summary>
        /// <param name="operationState">Operation state in which the calculation of the functions shall succeed.</param>
        /// <param name="FktInfo">XML document containing the submenu functions that shall be added to the parent application. </param>
        /// <returns>True method terminated successfully; False method terminated with error.</returns>
        protected override bool HandleIDtm_GetFunctions(string operationState, ref string FktInfo)
        {
            bool retVal = false;
            try
            {
                Tracer.TraceIn();

                // The function list is recalculated before the base class builds FktInfo; if
                // recalculation fails, FktInfo is left as passed in and false is returned.
                retVal = RecalculateFunctions(false);

                if (retVal)
                {
                    retVal = base.HandleIDtm_GetFunctions(operationState, ref FktInfo);
                }

                Tracer.TraceOut();
            }
            catch (Exception ex)
            {
                Tracer.Exception(TRACE_MODULE.TM_MAIN, ex);
            }
            return retVal;
        }

        /// <summary>
        /// Invoked method to add a submenu function
        /// </summary>
        /// <param name="invokeId">invokeId</param>
        /// <param name="functionId">Function ID of the submenu function</param>
        /// <param name="functionCall">Function Call of the submenu function</param>
        /// <returns>True - method terminated successfully; false method terminated with error</returns>
        protected override bool HandleIDtm_InvokeFunctionRequest(string invokeId, long functionId, string functionCall)
        {
            // Stays false for ids not handled below and when the chosen action fails or throws.
            bool retVal = false;
            try
            {
                Tracer.TraceIn();

                //functionID und functionCall provided by DTM
                bool bEventAlreadyFired = false;
                // Only the help and export ids are handled here; any other id returns false and
                // raises no finished event.
                switch ((FKTS)functionId)
                {
                    #region helpfile
                    case FKTS.FKT_SHOW_HELP:
                        {
                            //open helpfile
                            string fileName = "";
                            // The $(LCID) placeholder is replaced by the language id in uppercase
                            // hex; for example, LanguageId 1031 gives "407" and 1033 gives "409".
                            fileName = ((BaseBo)BOModule).DeviceDesription.HelpFilename.Replace("$(LCID)", LanguageId.ToString("X"));
                            // If the language-specific file does not exist, the default help file
                            // name is used with the same substitution, and that file's existence
                            // is not checked before the shell call.
                            if (!File.Exists(fileName))
                            {
                                fileName = ((BaseBo)BOModule).DeviceDesription.DefHelpFilename.Replace("$(LCID)", LanguageId.ToString("X"));
                            }

                            retVal = CToolFunctions.RunShellExecute(fileName);

                            // Marks the request as handled, so the frame is told it finished with
                            // the shell call's result.
                            bEventAlreadyFired = true;
                        }
                        break;
                    #endregion

                    #region exportfile
                    case FKTS.FKT_EXPORT_DTMDATA:
                        {
                            ExportImportDeviceData oExportImportDeviceData = new ExportImportDeviceData(Tracer, (BaseBo)BOModule);

                            retVal = oExportImportDeviceData.ExportToFile();

                            oExportImportDeviceData = null;

                            bEventAlreadyFired = true;
                        }
                        break;
                    #endregion

                    
                    default:
                        break;
                }

                // The finished event is raised only after the action has run, carrying the same
                // result the method returns.
                if (bEventAlreadyFired)
                {
                    Events.OnInvokedFunctionFinished(invokeId, retVal);
                }
                Tracer.TraceOut();
            }
            catch (Exception ex)
            {
                Tracer.Exception(TRACE_MODULE.TM_MAIN, ex);
            }
            return retVal;
        }

        /// <summary>
        /// Calculates and returns the DTM catalog information as XML document.
        /// </summary>
        /// <param name="DtmInfo">DtmInfo.</param>
        protected override void HandleIDtmInformation_GetInformation(ref InformationInfo DtmInfo)
        {
            try
            {
                Tracer.TraceIn();

                string[] sDeviceList = null;

                // The catalog name is a fixed string here, unlike CalculateParameters, which uses
                // DtmDeviceName.
                DtmInfo.Initialize("UC-30GM-IO", "DORDEVEL+QUADALIO GmbH", CWBaseDefinitions.DTMACCESS.DTM_SOFTWARE, "1.1.0.0", DtmConsts.CDEV_DATE);

                // A null device list adds no device types. Each name is looked up again in
                // DeviceDescriptionList to build its entry, and if one entry throws, the types
                // added before it remain.
                sDeviceList = ((BaseBo)BOModule).DeviceDescriptionList.GetDeviceNameList();

                //add all supported device types
                if (!ReferenceEquals(sDeviceList, null)) for (int i = 0; i < sDeviceList.Length; i++)
                    {
                        DtmInfo.AddDeviceType(DtmConsts.GetDTMInfo(sDeviceList[i], ((BaseBo)BOModule).DeviceDescriptionList.GetDescriptionByName(sDeviceList[i]), base.DtmDataPath));
                    }

                Tracer.TraceOut();
            }
            catch (Exception ex)
            {
                Tracer.Exception(TRACE_MODULE.TM_MAIN, ex);
            }
        }

        /// <summary>
        /// Creates string in xml language with DTM Documentation
        /// </summary>
        /// <param name="strXMLFDTFunctionCall">strXMLFDTFunctionCall</param>
        /// <param name="functionId">functionId</param>
        /// <param name="strXMLFDTDocumentation">strXMLFDTDocumentation</param>
        /// <returns>true if success</returns>
        protected override bool HandleIDtmDocumentation_GetDocumentation(string strXMLFDTFunctionCall, int functionId, ref string strXMLFDTDocumentation)
        {
            bool retVal = false;
            try
            {
                Tracer.TraceIn();

                string menu = "";

                //menu
                switch ((FKTS)functionId)
                {
                    // Only the parameter function has printable documentation; any other id leaves
                    // menu empty and returns false.
                    case FKTS.FKT_PARAMETERS:
                        menu = VAR.MenuParameter.ToString();
                        break;
                    default:
                        break;
                }

                if (menu != "")
                {
                    // GetPrintMenu may return null, and an empty XML string is also counted as
                    // failure.
                    PrintRootMenu printdoc = ((BaseBo)BOModule).GetPrintMenu(menu);
                    if (printdoc != null)
                    {
                        //generate XML
                        strXMLFDTDocumentation = printdoc.GetPrintXml(this);
                        retVal = (strXMLFDTDocumentation != "");
                    }
                }

                Tracer.TraceOut();
            }
            catch (Exception ex)
            {
                Tracer.Exception(TRACE_MODULE.TM_MAIN, ex);
            }
            return retVal;
        }
        #endregion


        /// <summary>
        /// rewrite method from the base class
        /// </summary>
        protected override bool HandleIDtmParameter_SetParameters(string parameterPath, string FdtXmlDocument)
        {
            bool rtn = false;
            try
            {
                Tracer.TraceIn();

                // The frame's XML is searched for the tag attribute of the DtmDevice element. When
                // the attribute is present, its text overwrites ParamDeviceTag in the active
                // dataset and marks it changed before the base class processes the same document.
                XmlSeeker seeker = new XmlSeeker(FdtXmlDocument);
                XmlNode node = null;
                node = seeker.SelectSingleNode("//x:FDT/x:DtmDevice/@fdt:tag");
                if (node != null)
                {
                    CWGenericDataType gen = ((DtmBo)BOModule).GetObject(CWBaseDefinitions.DATASET.DS_ACTIVE, (int)PAR.ParamDeviceTag);
                    gen.Value = node.InnerText;
                    gen.Status = CWBaseDefinitions.OBJECT_STATUS.OBJ_STATUS_CHANGED;
                }


                // Called even when no tag attribute was found, and its result becomes the return
                // value; a tag already written stays set if this call fails.
                rtn = base.HandleIDtmParameter_SetParameters(parameterPath, FdtXmlDocument);

                Tracer.TraceOut();
            }
            catch (Exception ex)
            {
                Tracer.Exception(TRACE_MODULE.TM_MAIN, ex);
            }

            return rtn;
        }

    } // DtmMain
}
