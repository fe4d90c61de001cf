/*
 * Business object for an IO-Link sensor DTM that builds its variable dataset and print menu tree
 * from a device description, and registers one command object per IO-Link index and subindex.
 * OnInitializeDataset must run first, since it fills m_CmdList and the two ordered lists that
 * GetCmd, WriteGUIValue and the transaction callbacks read. Change handlers on dataset objects
 * turn raw values into display strings and check the connected device's identifiers. WriteGUIValue
 * lets the base store a value, then requests transactions with this object as callback, so results
 * return through the ITransactionCallback methods. A confirmed factory reset chains into a full
 * read-back.
 */
#region

using System;
using System.Collections;
using System.Runtime.InteropServices;
using CWBaseDefinitions;
using CWGenericBase;
using SELBERO.DTM.BusinessObject;
using SELBERO.DTM.Cmds;
using SELBERO.DTM.DeviceDescription;
using SELBERO.DTM.General;
using SELBERO.DTM.IOLink;
using SELBERO.DTM.Printing;
using SELBERO.DTM.UI.Forms;

#endregion

namespace SELBERO.DTM.GMIOL
{
    /// <summary>
    /// Implements ITransactionCallback explicitly and passes itself to every TransactionRequest it
    /// makes, so read and write results for its commands come back to the two callback methods at
    /// the end of the class. ComVisible(false) keeps the class out of COM type exposure.
    /// </summary>
    [ComVisible(false)]
    public class DtmBo : BaseBo, ITransactionCallback
    {
        #region members

        /// <summary>
        /// Holds every registered command, keyed by its Hashkey string. GetCmd rebuilds the same
        /// key from index and subindex through IoLinkBaseCmd.GetHashKey, so the two must agree for
        /// lookups to succeed. Keys are unique because Hashtable.Add throws on a repeated key.
        /// </summary>
        private Hashtable m_CmdList;
        /// <summary>
        /// Holds the commands that are read back after a factory reset, in registration order, and
        /// is exposed through UpDownloadCmdList. The order of the AddCmd calls in
        /// OnInitializeDataset is the order in which their reads are queued.
        /// </summary>
        private ArrayList m_UpDownloadCmdList;
        /// <summary>
        /// Holds the commands flagged for connect, in registration order. After a factory reset
        /// they are queued for reading after the up/download commands. A command may sit in both
        /// lists.
        /// </summary>
        private ArrayList m_ConnectCmdList;
        /// <summary>
        /// Created at the end of OnInitializeDataset around the process-data command at index 237,
        /// which is in neither list.
        /// </summary>
        private DtmCyclicDataReader m_CyclicDataReader;

        /// <summary>
        /// Filled by the factory-settings dialog through its out parameter. OnTransactionResponse
        /// reads it when the system command write succeeds, and clears it once the read-back is
        /// queued.
        /// </summary>
        private Boolean m_UploadAfterResetFactorySettings = false;
        /// <summary>
        /// Expected identifier bytes copied from the device description in OnInitializeDataset.
        /// OnDeviceValidate compares the bytes read from the device against these five, and they
        /// stay 0 until initialization runs.
        /// </summary>
        private byte m_IOLinkVendorId1 = 0;
        private byte m_IOLinkVendorId2 = 0;
        private byte m_IOLinkDeviceId1 = 0;
        private byte m_IOLinkDeviceId2 = 0;
        private byte m_IOLinkDeviceId3 = 0;

        /// <summary>
        /// Localized no-echo text shown in place of a distance. OnDistanceChanged looks it up
        /// lazily and reuses it while the language id stays the same.
        /// </summary>
        private string m_NoEchoStr = "";

        /// <summary>
        /// Language id that m_NoEchoStr was fetched for; a different DTMModule.LanguageId triggers
        /// a new lookup.
        /// </summary>
        private int m_LanguageId = 0;

        #endregion members

        #region constructor destructor

        /// <summary>
        /// initial bo
        /// </summary>
        public DtmBo(string datapath)
            : base(datapath)
        {
            // The three collections exist from construction until OnRelease sets them to null, so
            // adding or looking up commands after release hits a null reference.
            m_CmdList = new Hashtable();
            m_UpDownloadCmdList = new ArrayList();
            m_ConnectCmdList = new ArrayList();
        }

        #endregion constructor destructor

        /// <summary>
        /// Registers a command: always in m_CmdList, then in whichever ordered lists the flags
        /// select. The hashtable insert comes first, so a duplicate key throws before either list
        /// is touched.
        /// </summary>
        void AddCmd(IoLinkBaseCmd cmd, Boolean updownloadflag, Boolean connectflag)
        {
            m_CmdList.Add(cmd.Hashkey, cmd);
            if (updownloadflag)
            {
                m_UpDownloadCmdList.Add(cmd);
            }
            if (connectflag)
            {
                m_ConnectCmdList.Add(cmd);
            }
        }

        /// <summary>
        /// Two-flag form for commands that are never needed at connect time.
        /// </summary>
        void AddCmd(IoLinkBaseCmd cmd, Boolean updownloadflag)
        {
            AddCmd(cmd, updownloadflag, false);
        }

        /// <summary>
        /// Wraps a string read/write of one IO-Link index around a single dataset object. The VAR
        /// value cast to int is the object id that the command reads from and writes to.
        /// </summary>
        void AddStringCmd(UInt16 iolinkindex, VAR var, Boolean updownloadflag, Boolean connectflag)
        {
            AddCmd(new IoLinkCmdString(this, iolinkindex, (int) var), updownloadflag, connectflag);
        }

        void AddStringCmd(UInt16 iolinkindex, VAR var, Boolean updownloadflag)
        {
            AddStringCmd(iolinkindex, var, updownloadflag, false);
        }

        /// <summary>
        /// Word commands are never placed in the connect list, and the same holds for the DWord
        /// variant below.
        /// </summary>
        void AddWordCmd(UInt16 iolinkindex, VAR var, Boolean updownloadflag)
        {
            AddCmd(new IoLinkCmdWord(this, iolinkindex, (int) var), updownloadflag, false);
        }

        /// <summary>
        /// Used for the 32-bit user code at index 192. Like the word commands, it is only ever
        /// registered for up/download and never for connect.
        /// </summary>
        void AddDWordCmd(UInt16 iolinkindex, VAR var, Boolean updownloadflag)
        {
            AddCmd(new IoLinkCmdDWord(this, iolinkindex, (int) var), updownloadflag, false);
        }

        /// <summary>
        /// device is connected who want to connect (online mode)
        /// </summary>
        public void OnDeviceTypeConnectedChanged(CWGenericDataType Changed)
        {
            // Change handler attached to VarDeviceTypeConnected. The string read from the device
            // must equal DTMModule.DtmDeviceName exactly, as an ordinal and case-sensitive
            // comparison; otherwise the connection is dropped and an error is reported.
            try
            {
                Tracer.TraceIn();

                String DeviceNotCompitible = "";

                if (Changed.String != DTMModule.DtmDeviceName)
                {
                    // The reason text carries the reported name, so a device answering "ABC"
                    // yields "Other device connected (ABC)".
                    DeviceNotCompitible = "Other device connected (" + Changed.String + ")";
                }

                if (DeviceNotCompitible != "")
                {
                    String Message = "";
                    // GetLabel gets an empty default text, and as its last argument the device
                    // name and the reason joined by '|'.
                    Message = CToolFunctions.GetLabel(DTMModule.Resource, "GLOBAL", IOLinkConsts.CMSG_DEVICENOTCOMPATIBLE, "", DTMModule.DtmDeviceName + "|" + DeviceNotCompitible, false);
                    // The disconnect is requested before the message is raised, so the error
                    // reaches the user after the disconnect has been asked for.
                    CommModule.DisconnectRequest();
                    DTMModule.Events.OnErrorMessage(Message);
                }

                Tracer.TraceOut();
            }
            catch (Exception e)
            {
                // Exceptions are traced and swallowed here, as in every change handler defined in
                // this class, so a failing check never propagates into the code that changed the
                // value.
                Tracer.Exception(TRACE_MODULE.TM_BO, e);
            }
        }

        /// <summary>
        /// Attached only to VarDeviceId3, so the check runs when the last identifier byte changes
        /// and assumes the other four already hold the values just read. Bytes are compared in the
        /// fixed order vendor 1, vendor 2, device 1, device 2, device 3. Only the first mismatch is
        /// reported: if vendor 2 differs, no device byte is checked.
        /// </summary>
        public void OnDeviceValidate(CWGenericDataType Changed)
        {
            try
            {
                Tracer.TraceIn();
                String DeviceNotCompitible = "";
                CWGenericDataType gdt;

                // Each comparison reads the byte view of the stored object, while the message
                // shows its string view.
                gdt = GetObject(DATASET.DATASET_VISU, (int) VAR.VarVendorId1);
                if (gdt.Byte != m_IOLinkVendorId1)
                {
                    DeviceNotCompitible = "Vendor ID1(" + gdt.String + ") invalid";
                }
                else
                {
                    gdt = GetObject(DATASET.DATASET_VISU, (int) VAR.VarVendorId2);
                    if (gdt.Byte != m_IOLinkVendorId2)
                    {
                        DeviceNotCompitible = "Vendor ID2(" + gdt.String + ") invalid";
                    }
                    else
                    {
                        gdt = GetObject(DATASET.DATASET_VISU, (int) VAR.VarDeviceId1);
                        if (gdt.Byte != m_IOLinkDeviceId1)
                        {
                            DeviceNotCompitible = "Device ID1(" + gdt.String + ") invalid";
                        }
                        else
                        {
                            gdt = GetObject(DATASET.DATASET_VISU, (int) VAR.VarDeviceId2);
                            if (gdt.Byte != m_IOLinkDeviceId2)
                            {
                                DeviceNotCompitible = "Device ID2(" + gdt.String + ") invalid";
                            }
                            else
                            {
                                gdt = GetObject(DATASET.DATASET_VISU, (int) VAR.VarDeviceId3);
                                if (gdt.Byte != m_IOLinkDeviceId3)
                                {
                                    DeviceNotCompitible = "Device ID3(" + gdt.String + ") invalid";
                                }
                            }
                        }
                    }
                }

                // Any mismatch leads to the same disconnect-then-report sequence as a wrong device
                // type.
                if (DeviceNotCompitible != "")
                {
                    String Message = "";
                    Message = CToolFunctions.GetLabel(DTMModule.Resource, "GLOBAL", IOLinkConsts.CMSG_DEVICENOTCOMPATIBLE, "", DTMModule.DtmDeviceName + "|" + DeviceNotCompitible, false);
                    CommModule.DisconnectRequest();
                    DTMModule.Events.OnErrorMessage(Message);
                }

                Tracer.TraceOut();
            }
            catch (Exception e)
            {
                Tracer.Exception(TRACE_MODULE.TM_BO, e);
            }
        }

        public void OnVendorIdChanged(CWGenericDataType Changed)
        {
            try
            {
                Tracer.TraceIn();
                // Formats the vendor id as at least four uppercase hex digits, so 291 becomes
                // "0x0123" and 26 becomes "0x001A". The text variable gets the raw value's
                // ToString.
                GetObject(DATASET.DATASET_VISU, (int) VAR.VarVendorIdHex).Value = "0x" + Changed.Int.ToString("X4");
                GetObject(DATASET.DATASET_VISU, (int) VAR.VarVendorIdText).Value = Changed.Value.ToString();
                Tracer.TraceOut();
            }
            catch (Exception e)
            {
                Tracer.Exception(TRACE_MODULE.TM_BO, e);
            }
        }

        public void OnDeviceIdChanged(CWGenericDataType Changed)
        {
            try
            {
                Tracer.TraceIn();
                // Device ids get six hex digits, so 4660 becomes "0x001234". Here the raw value is
                // cast from object to int, rather than read through Int as the vendor and function
                // handlers do.
                GetObject(DATASET.DATASET_VISU, (int) VAR.VarDeviceIdHex).Value = "0x" + ((int) Changed.Value).ToString("X6");
                GetObject(DATASET.DATASET_VISU, (int) VAR.VarDeviceIdText).Value = Changed.Value.ToString();
                Tracer.TraceOut();
            }
            catch (Exception e)
            {
                Tracer.Exception(TRACE_MODULE.TM_BO, e);
            }
        }

        public void OnFunctionIdChanged(CWGenericDataType Changed)
        {
            try
            {
                Tracer.TraceIn();
                // Uses the same four-digit hex rule as the vendor id, so 1 becomes "0x0001".
                GetObject(DATASET.DATASET_VISU, (int) VAR.VarFunctionIdHex).Value = "0x" + Changed.Int.ToString("X4");
                GetObject(DATASET.DATASET_VISU, (int) VAR.VarFunctionIdText).Value = Changed.Value.ToString();
                Tracer.TraceOut();
            }
            catch (Exception e)
            {
                Tracer.Exception(TRACE_MODULE.TM_BO, e);
            }
        }

        public void OnTemperatureChanged(CWGenericDataType Changed)
        {
            try
            {
                Tracer.TraceIn();
                // VarTemperature is filled by the process-data command. Only its string view is
                // mirrored into the display object, whose initial text is "-/-".
                GetObject(DATASET.DATASET_VISU, (int) VAR.VarDisplayTemperature).Value = Changed.String;
                Tracer.TraceOut();
            }
            catch (Exception e)
            {
                Tracer.Exception(TRACE_MODULE.TM_BO, e);
            }
        }

        /// <summary>
        /// Maps the evaluation method to which of its six sub-parameters are valid. Center enables
        /// P_W, P_D and P_C; front edge enables M; marker enables A_A and A_S. Any other value
        /// leaves all three flags false, so every sub-parameter is marked invalid. Also run from
        /// OnPersistentDataLoaded.
        /// </summary>
        public void OnEvalutationMethodChanged(CWGenericDataType Changed)
        {
            try
            {
                Tracer.TraceIn();
                bool flag_visu_m = false;
                bool flag_visu_p = false;
                bool flag_visu_a = false;

                switch (Changed.Int)
                {
                    case (int) EvaluationMethodType.evmtCenter:
                        flag_visu_p = true;
                        break;
                    case (int) EvaluationMethodType.evmtFrontEdge:
                        flag_visu_m = true;
                        break;
                    case (int) EvaluationMethodType.evmtMarker:
                        flag_visu_a = true;
                        break;
                }

                // All six are always written, so switching method clears the previous method's
                // validity as well as setting the new one.
                GetObject(DATASET.DATASET_VISU, (int) VAR.VarEvaluationMethod_M).Validity = flag_visu_m;
                GetObject(DATASET.DATASET_VISU, (int) VAR.VarEvaluationMethod_P_W).Validity = flag_visu_p;
                GetObject(DATASET.DATASET_VISU, (int) VAR.VarEvaluationMethod_P_D).Validity = flag_visu_p;
                GetObject(DATASET.DATASET_VISU, (int) VAR.VarEvaluationMethod_P_C).Validity = flag_visu_p;
                GetObject(DATASET.DATASET_VISU, (int) VAR.VarEvaluationMethod_A_A).Validity = flag_visu_a;
                GetObject(DATASET.DATASET_VISU, (int) VAR.VarEvaluationMethod_A_S).Validity = flag_visu_a;

                Tracer.TraceOut();
            }
            catch (Exception e)
            {
                Tracer.Exception(TRACE_MODULE.TM_BO, e);
            }
        }

        /// <summary>
        /// Attached to VarDistanceInt, which the process-data command fills; one change updates
        /// four display objects from the same integer. For example, 1234 with validity true gives
        /// "1234", "0x04D2", "0b0000010011010010" and "1234 mm".
        /// </summary>
        public void OnDistanceChanged(CWGenericDataType Changed)
        {
            try
            {
                Tracer.TraceIn();
                CWGenericDataType gdt = GetObject(DATASET.DATASET_VISU, (int) VAR.VarDistance);

                int Distance = Changed.Int;

                // Zero or negative distances leave the plain distance blank, but the hex, binary
                // and value strings below are still produced.
                if (Changed.Int > 0)
                {
                    gdt.Value = Changed.Int.ToString();
                }
                else
                {
                    gdt.Value = "";
                }

                // The plain distance takes over the incoming validity, while the other three
                // objects keep their own.
                gdt.Validity = Changed.Validity;

                gdt = GetObject(DATASET.DATASET_VISU, (int) VAR.VarDistanceHex);
                // X4 and PadLeft only widen and never cut, so a value above 0xFFFF or a negative
                // one yields more digits. For example, -1 becomes "0xFFFFFFFF" in hex and 32 ones
                // in binary.
                gdt.Value = "0x" + Distance.ToString("X4");
                gdt = GetObject(DATASET.DATASET_VISU, (int) VAR.VarDistanceBinary);
                gdt.Value = "0b" + Convert.ToString(Distance, 2).PadLeft(16, '0');
                gdt = GetObject(DATASET.DATASET_VISU, (int) VAR.VarDistanceValue);
                // An invalid reading shows the localized no-echo text instead of a number. The
                // label lookup runs only when the module's language id differs from the cached
                // one.
                if (!Changed.Validity)
                {
                    if (DTMModule.LanguageId != m_LanguageId)
                    {
                        m_NoEchoStr = GetLangString(VAR.LabelNoEcho.ToString(), "NOECHO");
                        m_LanguageId = DTMModule.LanguageId;
                    }
                    gdt.Value = m_NoEchoStr;
                }
                else
                {
                    // A valid reading always gets the mm suffix, so a valid 0 shows "0 mm" while
                    // the plain distance above stays blank.
                    gdt.Value = Distance.ToString() + " mm";
                }

                Tracer.TraceOut();
            }
            catch (Exception e)
            {
                Tracer.Exception(TRACE_MODULE.TM_BO, e);
            }
        }

        /// <summary>
        /// After the base preparation succeeds, the stored local-controls mode is copied into
        /// VarLocalControlsModeCurrent, the object bound to the index 113 command, so the download
        /// writes the chosen mode. When the base returns false, nothing is copied and false is
        /// returned.
        /// </summary>
        public override bool PrepareDownload()
        {
            bool RetVal = false;
            RetVal = base.PrepareDownload();
            if (RetVal)
            {
                CWGenericDataType gdt = base.GetObject(DATASET.DATASET_VISU, (int) VAR.VarLocalControlsMode);
                base.GetObject(DATASET.DATASET_VISU, (int) VAR.VarLocalControlsModeCurrent).Value = gdt.Value;
            }
            return RetVal;
        }

        #region override of BaseBo

        /// <summary>
        /// Initialize the dataset
        /// </summary>
        protected override void OnInitializeDataset(DeviceDesription DevDescription)
        {
            // Builds the dataset, the print menu tree and the command table from the device
            // description, in that order. The expected identifier bytes are taken first because
            // OnDeviceValidate compares against them.
            try
            {
                Tracer.TraceIn();

                m_IOLinkVendorId1 = DevDescription.IoLinkVendorId1;
                m_IOLinkVendorId2 = DevDescription.IoLinkVendorId2;
                m_IOLinkDeviceId1 = DevDescription.IoLinkDeviceId1;
                m_IOLinkDeviceId2 = DevDescription.IoLinkDeviceId2;
                m_IOLinkDeviceId3 = DevDescription.IoLinkDeviceId3;

                // Static description values are added as non-persistent objects. In later calls,
                // the boolean after the persistence flag is computed from device capabilities,
                // such as the number of digital outputs.
                AddObjectInt((int) VAR.VarDeviceName, DevDescription.DeviceName, "", PERSISTENT.NON_PERSISTENT, true, null, false);
                AddObjectInt((int) VAR.VarDevicePicture, DevDescription.DevicePicture, "", PERSISTENT.NON_PERSISTENT, true, null, false);
                AddObjectInt((int) VAR.VarServicePicture, DevDescription.ServicePicture, "", PERSISTENT.NON_PERSISTENT, true, null, false);
                AddObjectInt((int) VAR.VarDeviceNumOutputDigital, DevDescription.NumDigitalOutput, "", PERSISTENT.NON_PERSISTENT, true, null, false);
                AddObjectInt((int) VAR.VarDeviceAnalogOutputType, DevDescription.AnalogOutputType, "", PERSISTENT.NON_PERSISTENT, true, null, false);
                AddObjectInt((int) VAR.VarDeviceMeasurementDistance, DevDescription.MeasurementDistance, "", PERSISTENT.NON_PERSISTENT, true, null, false);
                // Boolean description flags are stored as 1 or 0.
                AddObjectInt((int) VAR.VarNoEchoSwitchPoint, (DevDescription.NoEchoSwitchPoint ? 1 : 0), "", PERSISTENT.NON_PERSISTENT, true, null, false);
                AddObjectInt((int) VAR.VarSwitchNegativ, (DevDescription.SwitchNegativ ? 1 : 0), "", PERSISTENT.NON_PERSISTENT, true, null, false);
                AddObjectInt((int) VAR.VarSystemCmd, 0, "", PERSISTENT.NON_PERSISTENT, true, null, false);
                AddObjectInt((int) VAR.ButtonClose, 0, "", PERSISTENT.NON_PERSISTENT, true, null, false);
                AddObjectInt((int) VAR.ButtonApply, 0, "", PERSISTENT.NON_PERSISTENT, true, null, false);
                AddObjectInt((int) VAR.ButtonDiscard, 0, "", PERSISTENT.NON_PERSISTENT, true, null, false);
                AddObjectInt((int) VAR.ButtonDefault, 0, "", PERSISTENT.NON_PERSISTENT, true, null, false);
                AddObjectInt((int) VAR.VarDeviceGroup, "UC-PROG1", "", PERSISTENT.NON_PERSISTENT, true, null, false);
                AddObjectInt((int) VAR.VarDtmVersion, "1.1.0.0", "", PERSISTENT.NON_PERSISTENT, true, null, false);
                AddObjectInt((int) VAR.VarDtmBuildDate, DtmConsts.CDEV_DATE.ToShortDateString(), "", PERSISTENT.NON_PERSISTENT, true, null, false);
                AddObjectInt((int) VAR.MenuOverview, "", "", PERSISTENT.NON_PERSISTENT, true, null, false);

                // From here on, most read-only objects use the overload that takes an
                // enumReadOnlyHandling value. The longest form adds a trailing value, usually
                // matching the default, such as "-/-" or 0.
                AddObjectInt((int) VAR.VarDeviceManufacturer, "EXAMPLE SENSORS GmbH", "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyHand, false);
                AddObjectInt((int) VAR.VarDeviceType, DevDescription.DeviceName, "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyHand, false);
                // Starts equal to the expected name, and its handler compares every later value
                // against DtmDeviceName.
                AddObjectInt((int) VAR.VarDeviceTypeConnected, DevDescription.DeviceName, "", PERSISTENT.NON_PERSISTENT, true, new ObjectChanged(OnDeviceTypeConnectedChanged), enumReadOnlyHandling.ReadOnlyHand, false);
                // The function text comes from the language resources at initialization, with an
                // empty fallback.
                AddObjectInt((int) VAR.VarDeviceFunction, GetLangString(VAR.LabelDeviceDescription.ToString(), ""), "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyHand, false);
                AddObjectInt((int) VAR.VarDevicePartNumber, DevDescription.DevicePartnumber, "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyHand, false);
                AddObjectInt((int) VAR.VarDeviceSerial, "-/-", "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyHand, false, false, "-/-");
                // The tag is persistent and wired to OnTagChanged, which DtmBo inherits since it
                // does not define it.
                AddObjectInt((int) VAR.VarTag, "", "", PERSISTENT.PERSISTENT, true, new ObjectChanged(OnTagChanged), false);
                AddObjectInt((int) VAR.VarUserCode1, "", "", PERSISTENT.PERSISTENT, true, null, true);
                AddObjectInt((int) VAR.VarUserCode2, "", "", PERSISTENT.PERSISTENT, true, null, true);
                // None of the five identifier bytes carries a handler except device id 3, which
                // runs OnDeviceValidate. The combined vendor, device and function ids instead feed
                // their hex and text display objects.
                AddObjectInt((int) VAR.VarVendorId1, 0, "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyHand, false, false, null);
                AddObjectInt((int) VAR.VarVendorId2, 0, "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyHand, false, false, null);
                AddObjectInt((int) VAR.VarVendorId, 0, "", PERSISTENT.NON_PERSISTENT, true, new ObjectChanged(OnVendorIdChanged), enumReadOnlyHandling.ReadOnlyHand, false, false, 0);
                AddObjectInt((int) VAR.VarDeviceId, 0, "", PERSISTENT.NON_PERSISTENT, true, new ObjectChanged(OnDeviceIdChanged), enumReadOnlyHandling.ReadOnlyHand, false, false, 0);
                AddObjectInt((int) VAR.VarDeviceId1, 0, "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyHand, false, false, null);
                AddObjectInt((int) VAR.VarDeviceId2, 0, "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyHand, false, false, null);
                AddObjectInt((int) VAR.VarDeviceId3, 0, "", PERSISTENT.NON_PERSISTENT, true, new ObjectChanged(OnDeviceValidate), enumReadOnlyHandling.ReadOnlyHand, false, false, null);
                AddObjectInt((int) VAR.VarVendorIdText, "-/-", "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyHand, false, false, "-/-");
                AddObjectInt((int) VAR.VarDeviceIdText, "-/-", "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyHand, false, false, "-/-");
                AddObjectInt((int) VAR.VarFunctionId, 0, "", PERSISTENT.NON_PERSISTENT, true, new ObjectChanged(OnFunctionIdChanged), enumReadOnlyHandling.ReadOnlyHand, false, false, 0);
                AddObjectInt((int) VAR.VarVendorIdHex, "-/-", "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyHand, false, false, "-/-");
                AddObjectInt((int) VAR.VarFunctionIdText, "-/-", "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyHand, false, false, "-/-");
                AddObjectInt((int) VAR.VarDeviceIdHex, "-/-", "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyHand, false, false, "-/-");
                AddObjectInt((int) VAR.VarFunctionIdHex, "-/-", "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyHand, false, false, "-/-");
                AddObjectInt((int) VAR.MenuMeasurement, "", "", PERSISTENT.NON_PERSISTENT, true, null, false);
                // Persistent parameters start at 0 and are the values that the measurement,
                // temperature and evaluation commands registered below read and write.
                AddObjectInt((int) VAR.VarBeamWidth, 0, "", PERSISTENT.PERSISTENT, true, null, true);
                AddObjectInt((int) VAR.VarConstantBurstTime, 0, "", PERSISTENT.PERSISTENT, true, null, true);
                AddObjectInt((int) VAR.VarSensorCycleTime, 0, "ms", PERSISTENT.PERSISTENT, true, null, true);
                AddObjectInt((int) VAR.VarBlindRange, 0, "mm", PERSISTENT.PERSISTENT, true, null, true);
                AddObjectInt((int) VAR.VarRangeReduction, 0, "mm", PERSISTENT.PERSISTENT, true, null, true);
                AddObjectInt((int) VAR.VarMeasurementMode, 0, "", PERSISTENT.PERSISTENT, true, null, true);
                AddObjectInt((int) VAR.MenuTemperature, "", "", PERSISTENT.NON_PERSISTENT, true, null, false); //"Temperature"
                AddObjectInt((int) VAR.VarTemperature, 0, "°C", PERSISTENT.NON_PERSISTENT, true, new ObjectChanged(OnTemperatureChanged), enumReadOnlyHandling.ReadOnlyHand, false);
                AddObjectInt((int) VAR.VarDisplayTemperature, "-/-", "°C", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyHand, false, false, "-/-");
                AddObjectInt((int) VAR.VarTemperatureCompensation, 0, "", PERSISTENT.PERSISTENT, true, null, true);
                AddObjectInt((int) VAR.VarTemperatureOffset, 0, "", PERSISTENT.PERSISTENT, true, null, true);
                // Working temperature starts at 25 °C and is handled as ReadOnly.
                AddObjectInt((int) VAR.VarWorkingTemperature, 25, "°C", PERSISTENT.PERSISTENT, true, null, enumReadOnlyHandling.ReadOnly, true);
                // Action trigger: WriteGUIValue reacts to a write of this button by running
                // DtmSetAmbientTemperature.
                AddObjectInt((int) VAR.ButtonSetAmbientTemperature, 0, "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyThis, false);
                AddObjectInt((int) VAR.MenuEvaluation, "", "", PERSISTENT.NON_PERSISTENT, true, null, false); //"Evaluation"
                // Only the method selector has a change handler; it enables or disables the six
                // sub-parameters below.
                AddObjectInt((int) VAR.VarEvaluationMethod, 0, "", PERSISTENT.PERSISTENT, true, new ObjectChanged(OnEvalutationMethodChanged), true);
                AddObjectInt((int) VAR.VarEvaluationMethod_M, 52, "", PERSISTENT.PERSISTENT, true, null, true);
                AddObjectInt((int) VAR.VarEvaluationMethod_P_W, 0, "", PERSISTENT.PERSISTENT, true, null, true);
                AddObjectInt((int) VAR.VarEvaluationMethod_P_D, 0, "%", PERSISTENT.PERSISTENT, true, null, true);
                AddObjectInt((int) VAR.VarEvaluationMethod_P_C, 0, "", PERSISTENT.PERSISTENT, true, null, true);
                AddObjectInt((int) VAR.VarEvaluationMethod_A_A, 0, "", PERSISTENT.PERSISTENT, true, null, true);
                AddObjectInt((int) VAR.VarEvaluationMethod_A_S, 0, "", PERSISTENT.PERSISTENT, true, null, true);
                AddObjectInt((int) VAR.VarNoEchoMode, 0, "", PERSISTENT.PERSISTENT, true, null, enumReadOnlyHandling.ReadOnly, true);
                AddObjectInt((int) VAR.VarNoEchoOnDelay, 0, "", PERSISTENT.PERSISTENT, true, null, enumReadOnlyHandling.ReadOnly, true);
                AddObjectInt((int) VAR.VarNoEchoOffDelay, 0, "", PERSISTENT.PERSISTENT, true, null, enumReadOnlyHandling.ReadOnly, true);
                AddObjectInt((int) VAR.VarOutputModeAnalog, 0, "", PERSISTENT.PERSISTENT, true, null, true);
                // Bound to the index 112 byte command that sits only in the connect list, and also
                // filled by the process-data command.
                AddObjectInt((int) VAR.VarOutputModeAnalogDevice, 0, "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyHand, false, true, 2);
                AddObjectInt((int) VAR.VarSwitchOutputMode1, 0, "", PERSISTENT.PERSISTENT, false, null, true);
                AddObjectInt((int) VAR.VarSwitchOutputMode2, 0, "", PERSISTENT.PERSISTENT, true, null, true);

                // First-output objects exist only when the description reports at least one
                // digital output. The second channel's delays and barrier offset are added here
                // too, because the index 64 and 65 commands that use them are registered under
                // this same condition.
                if (DevDescription.NumDigitalOutput > 0)
                {
                    //Output1
                    AddObjectInt((int) VAR.MenuOutput1, "", "", PERSISTENT.NON_PERSISTENT, true, null, false);
                    AddObjectInt((int) VAR.VarOutputFunction1, 0, "", PERSISTENT.PERSISTENT, true, null, true);
                    AddObjectInt((int) VAR.VarOutputSignalPolarity1, 0, "", PERSISTENT.PERSISTENT, true, null, true);
                    AddObjectInt((int) VAR.VarSwitchDistance11, 0, "mm", PERSISTENT.PERSISTENT, true, null, true);
                    AddObjectInt((int) VAR.VarSwitchDistance21, 0, "mm", PERSISTENT.PERSISTENT, true, null, true);
                    AddObjectInt((int) VAR.VarSwitchDistanceDetermine11, 0, "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyThis, false, false, 0);
                    AddObjectInt((int) VAR.VarSwitchDistanceDetermine21, 0, "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyThis, false, false, 0);
                    AddObjectInt((int) VAR.ButtonSwitchDistanceDetermine11, 0, "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyThis, false);
                    AddObjectInt((int) VAR.ButtonSwitchDistanceDetermine21, 0, "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyThis, false);

                    AddObjectInt((int) VAR.VarSwitchHysteresisPercent1, 0, "%", PERSISTENT.PERSISTENT, true, null, true);
                    AddObjectInt((int) VAR.VarOutputOnDelay1, 0, "cycles", PERSISTENT.PERSISTENT, true, null, true);
                    AddObjectInt((int) VAR.VarOutputOffDelay1, 0, "cycles", PERSISTENT.PERSISTENT, true, null, true);
                    AddObjectInt((int) VAR.VarOutputOnDelay2, 0, "cycles", PERSISTENT.PERSISTENT, true, null, true);
                    AddObjectInt((int) VAR.VarOutputOffDelay2, 0, "cycles", PERSISTENT.PERSISTENT, true, null, true);
                    AddObjectInt((int) VAR.VarBarrierOffset1, 0, "%", PERSISTENT.PERSISTENT, true, null, true);
                    AddObjectInt((int) VAR.VarBarrierOffset2, 0, "%", PERSISTENT.PERSISTENT, true, null, true);
                }

                // Second-output objects need at least two digital outputs, matching the index 62
                // and 63 commands further down.
                if (DevDescription.NumDigitalOutput > 1)
                {
                    //Output2
                    AddObjectInt((int) VAR.MenuOutput2, "", "", PERSISTENT.NON_PERSISTENT, true, null, false);

                    AddObjectInt((int) VAR.VarOutputFunction2, 0, "", PERSISTENT.PERSISTENT, true, null, true);
                    AddObjectInt((int) VAR.VarOutputSignalPolarity2, 0, "", PERSISTENT.PERSISTENT, true, null, true);
                    AddObjectInt((int) VAR.VarSwitchDistance12, 0, "mm", PERSISTENT.PERSISTENT, true, null, true);
                    AddObjectInt((int) VAR.VarSwitchDistance22, 0, "mm", PERSISTENT.PERSISTENT, true, null, true);
                    AddObjectInt((int) VAR.VarSwitchDistanceDetermine12, 0, "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyThis, false, false, 0);
                    AddObjectInt((int) VAR.VarSwitchDistanceDetermine22, 0, "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyThis, false, false, 0);
                    AddObjectInt((int) VAR.ButtonSwitchDistanceDetermine12, 0, "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyThis, false);
                    AddObjectInt((int) VAR.ButtonSwitchDistanceDetermine22, 0, "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyThis, false);

                    AddObjectInt((int) VAR.VarSwitchHysteresisPercent2, 0, "%", PERSISTENT.PERSISTENT, true, null, true);
                }

                // Analog-output objects are added only when the description names an analog output
                // type. The index 66 and 67 commands use the same test.
                if (DevDescription.AnalogOutputType != "")
                {
                    //Analog
                    AddObjectInt((int) VAR.MenuOutputAnalog, "", "", PERSISTENT.NON_PERSISTENT, true, null, false);

                    AddObjectInt((int) VAR.VarOutputFunctionAnalog, 0, "", PERSISTENT.PERSISTENT, true, null, true);
                    AddObjectInt((int) VAR.VarOutputAnalogHysteresis, 0, "", PERSISTENT.PERSISTENT, true, null, true);
                    AddObjectInt((int) VAR.VarOutputAnalogReplacementValues, 0, "", PERSISTENT.PERSISTENT, true, null, true);

                    AddObjectInt((int) VAR.VarSwitchDistance1Analog, 0, "mm", PERSISTENT.PERSISTENT, true, null, true);
                    AddObjectInt((int) VAR.VarSwitchDistance2Analog, 0, "mm", PERSISTENT.PERSISTENT, true, null, true);

                    AddObjectInt((int) VAR.VarSwitchDistanceDetermine1Analog, 0, "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyThis, false, false, 0);
                    AddObjectInt((int) VAR.VarSwitchDistanceDetermine2Analog, 0, "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyThis, false, false, 0);
                    AddObjectInt((int) VAR.ButtonSwitchDistanceDetermine1Analog, 0, "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyThis, false);
                    AddObjectInt((int) VAR.ButtonSwitchDistanceDetermine2Analog, 0, "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyThis, false);
                }

                //Sync
                AddObjectInt((int) VAR.MenuSynchronisation, "", "", PERSISTENT.NON_PERSISTENT, true, null, false);
                AddObjectInt((int) VAR.VarSynchronisation, 0, "", PERSISTENT.PERSISTENT, true, null, true);
                AddObjectInt((int) VAR.VarSynchronisationAmountOfDevices, 0, "", PERSISTENT.PERSISTENT, true, null, true);

                //Error Behavior
                AddObjectInt((int) VAR.MenuError, "", "", PERSISTENT.NON_PERSISTENT, true, null, false);
                // The error-behavior objects always exist, but their capability flag follows the
                // output counts and the analog type, the same tests used for the output blocks.
                AddObjectInt((int) VAR.VarFailureOutputReactionMode, 0, "", PERSISTENT.PERSISTENT, DevDescription.NumDigitalOutput > 0, null, enumReadOnlyHandling.ReadOnly, true);
                AddObjectInt((int) VAR.VarFailureOutput1ErrorMode, 0, "", PERSISTENT.PERSISTENT, DevDescription.NumDigitalOutput > 0, null, enumReadOnlyHandling.ReadOnly, true);
                AddObjectInt((int) VAR.VarFailureOutput2ErrorMode, 0, "", PERSISTENT.PERSISTENT, DevDescription.NumDigitalOutput > 1, null, enumReadOnlyHandling.ReadOnly, true);
                AddObjectInt((int) VAR.VarFailureOutputAnalogErrorMode, 0, "", PERSISTENT.PERSISTENT, DevDescription.AnalogOutputType != "", null, enumReadOnlyHandling.ReadOnly, true);
                AddObjectInt((int) VAR.VarFailureOutputOpenLoopDetection, 0, "", PERSISTENT.PERSISTENT, DevDescription.AnalogOutputType != "", null, enumReadOnlyHandling.ReadOnly, true);

                AddObjectInt((int) VAR.MenuProcessDataContent, "", "", PERSISTENT.NON_PERSISTENT, true, null, false);
                AddObjectInt((int) VAR.VarAnalogData, 0, "", PERSISTENT.PERSISTENT, true, null, enumReadOnlyHandling.ReadOnly, true);

                // The user interface menu is flagged when either a teach input or input keys
                // exist, while its variables below depend on input keys alone.
                AddObjectInt((int) VAR.MenuUserInterface, "", "", PERSISTENT.NON_PERSISTENT, DevDescription.TeachInputAvailable || DevDescription.InputKeysAvailable, null, false);

                // The persistent mode is what the user edits, and the non-persistent Current copy
                // is what the index 113 command transfers. PrepareDownload keeps them in step
                // before a download, and the read branch of OnTransactionBlockStateChange does so
                // after a read block.
                AddObjectInt((int) VAR.VarLocalControlsMode, 0, "", PERSISTENT.PERSISTENT, DevDescription.InputKeysAvailable, null, true);
                AddObjectInt((int) VAR.VarLocalControlsModeCurrent, 0, "", PERSISTENT.NON_PERSISTENT, DevDescription.InputKeysAvailable, null, false);

                // VarDistance is a display string. The integer source VarDistanceInt carries the
                // change handler that rewrites it together with the hex, binary and value strings.
                AddObjectInt((int) VAR.VarDistance, "", "mm", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnly, false, false, "");
                AddObjectInt((int) VAR.VarDistanceInt, 0, "", PERSISTENT.NON_PERSISTENT, true, new ObjectChanged(OnDistanceChanged), enumReadOnlyHandling.ReadOnly, false, false, 0);

                AddObjectInt((int) VAR.VarDistanceHex, "-/-", "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyHand, false, false, "-/-");
                AddObjectInt((int) VAR.VarDistanceBinary, "-/-", "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyHand, false, false, "-/-");
                AddObjectInt((int) VAR.VarDistanceValue, "-/-", "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyHand, false, false, "-/-");

                // Switch states and the Q2 label follow the output count, as the error-behavior
                // objects do.
                AddObjectInt((int) VAR.VarSwitch1, 0, "", PERSISTENT.NON_PERSISTENT, DevDescription.NumDigitalOutput > 0, null, enumReadOnlyHandling.ReadOnly, false, false, 0);
                AddObjectInt((int) VAR.VarSwitch2, 0, "", PERSISTENT.NON_PERSISTENT, DevDescription.NumDigitalOutput > 1, null, enumReadOnlyHandling.ReadOnly, false, false, 0);
                AddObjectInt((int) VAR.LabelQ2, 0, "", PERSISTENT.NON_PERSISTENT, DevDescription.NumDigitalOutput > 1, null, enumReadOnlyHandling.ReadOnlyHand, false, false, 0);

                AddObjectInt((int) VAR.VarAnalogOut, "-/-", "", PERSISTENT.NON_PERSISTENT, DevDescription.AnalogOutputType != "", null, enumReadOnlyHandling.ReadOnly, false, false, "-/-");

                AddObjectInt((int) VAR.MenuTrend, "", "", PERSISTENT.NON_PERSISTENT, true, null, false);

                // Trend channels are persistent. ADR, IOUT and UOUT are always flagged false, DAC
                // follows the analog type, and SS1 and SS2 follow the output count.
                AddObjectInt((int) VAR.VarTrendAD, 0, "", PERSISTENT.PERSISTENT, true, null, enumReadOnlyHandling.ReadOnly, false, false, null);
                AddObjectInt((int) VAR.VarTrendADR, 0, "", PERSISTENT.PERSISTENT, false, null, enumReadOnlyHandling.ReadOnly, false, false, null);
                AddObjectInt((int) VAR.VarTrendDAC, 0, "", PERSISTENT.PERSISTENT, DevDescription.AnalogOutputType != "", null, enumReadOnlyHandling.ReadOnly, false, false, null);
                AddObjectInt((int) VAR.VarTrendEC, 0, "", PERSISTENT.PERSISTENT, true, null, enumReadOnlyHandling.ReadOnly, false, false, null);
                AddObjectInt((int) VAR.VarTrendTEM, 0, "", PERSISTENT.PERSISTENT, true, null, enumReadOnlyHandling.ReadOnly, false, false, null);
                AddObjectInt((int) VAR.VarTrendAMP, 0, "", PERSISTENT.PERSISTENT, true, null, enumReadOnlyHandling.ReadOnly, false, false, null);
                AddObjectInt((int) VAR.VarTrendSS1, 0, "", PERSISTENT.PERSISTENT, DevDescription.NumDigitalOutput > 0, null, enumReadOnlyHandling.ReadOnly, false, false, null);
                AddObjectInt((int) VAR.VarTrendSS2, 0, "", PERSISTENT.PERSISTENT, DevDescription.NumDigitalOutput > 1, null, enumReadOnlyHandling.ReadOnly, false, false, null);
                AddObjectInt((int) VAR.VarTrendERR, 0, "", PERSISTENT.PERSISTENT, true, null, enumReadOnlyHandling.ReadOnly, false, false, null);
                AddObjectInt((int) VAR.VarTrendIOUT, 0, "", PERSISTENT.PERSISTENT, false, null, enumReadOnlyHandling.ReadOnly, false, false, null);
                AddObjectInt((int) VAR.VarTrendUOUT, 0, "", PERSISTENT.PERSISTENT, false, null, enumReadOnlyHandling.ReadOnly, false, false, null);
                AddObjectInt((int) VAR.VarTrendCycleTime, 0, "", PERSISTENT.PERSISTENT, true, null, enumReadOnlyHandling.ReadOnly, false, false, null);
                AddObjectInt((int) VAR.VarTrendData, "", "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnly, false);

                AddObjectInt((int) VAR.VarFirmware, "-/-", "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyHand, false, false, "-/-");
                AddObjectInt((int) VAR.VarHardware, "-/-", "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyHand, false, false, "-/-");

                AddObjectInt((int) VAR.VarProtocolRevision, "-/-", "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyHand, false, false, "-/-");
                AddObjectInt((int) VAR.VarMinFrameCycleTime, "-/-", "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyHand, false, false, "-/-");
                AddObjectInt((int) VAR.VarProcessDataInput, "-/-", "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyHand, false, false, "-/-");
                AddObjectInt((int) VAR.VarProcessDataOutput, "-/-", "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyHand, false, false, "-/-");
                AddObjectInt((int) VAR.VarSIOSupport, "-/-", "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyHand, false, false, "-/-");

                // The last-event fields and the status flags below start as "-/-" or 0 and are
                // targets of the process-data command at index 237.
                AddObjectInt((int) VAR.VarLastEventCode, "-/-", "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyHand, false, false, "-/-");
                AddObjectInt((int) VAR.VarLastEventMode, "-/-", "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyHand, false, false, "-/-");
                AddObjectInt((int) VAR.VarLastEventCategory, "-/-", "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyHand, false, false, "-/-");
                AddObjectInt((int) VAR.VarLastEventInstance, "-/-", "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyHand, false, false, "-/-");

                AddObjectInt((int) VAR.VarEchoReceived, 0, "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyHand, false, false, 0);
                AddObjectInt((int) VAR.VarResultValid, 0, "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyHand, false, false, 0);
                AddObjectInt((int) VAR.VarNoEchoError, 0, "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyHand, false, false, 0);
                // Device error follows the input-keys capability and parameter changed follows the
                // teach-input capability. Parameter changed is also the flag that
                // ButtonLocalControlsOverride checks before asking for confirmation.
                AddObjectInt((int) VAR.VarDeviceError, 0, "", PERSISTENT.NON_PERSISTENT, DevDescription.InputKeysAvailable, null, enumReadOnlyHandling.ReadOnlyHand, false, false, 0);
                AddObjectInt((int) VAR.VarParameterChanged, 0, "", PERSISTENT.NON_PERSISTENT, DevDescription.TeachInputAvailable, null, enumReadOnlyHandling.ReadOnlyHand, false, false, 0);

                AddObjectInt((int) VAR.MenuService, "", "", PERSISTENT.NON_PERSISTENT, true, null, false);
                // Service objects are action triggers handled in WriteGUIValue. The locator
                // indication value itself is the byte written to index 127.
                AddObjectInt((int) VAR.VarLocatorIndication, 0, "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyThis, false, false, 0);
                AddObjectInt((int) VAR.ButtonFactorySettings, 0, "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyThis, false, false, 0);
                AddObjectInt((int) VAR.ButtonLocalControlsOverride, 0, "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyThis, false, false, 0);
                AddObjectInt((int) VAR.ButtonLocalControlsDisable, 0, "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyThis, false, false, 0);
                AddObjectInt((int) VAR.VarButton1State, 0, "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyThis, false, false, 0);
                AddObjectInt((int) VAR.VarButton2State, 0, "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyThis, false, false, 0);
                AddObjectInt((int) VAR.VarAccessControl, 0, "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnlyHand, false);
                AddObjectInt((int) VAR.VarLocalControlsModeService, 0, "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnly, false, false, 0);

                AddObjectInt((int) VAR.VarValidateVariable, "", "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnly, false);
                AddObjectInt((int) VAR.VarLastValidationFail, "", "", PERSISTENT.NON_PERSISTENT, true, null, enumReadOnlyHandling.ReadOnly, false);
                // These two objects are passed as the validation variables. They are added just
                // before this call so they already exist when it runs.
                SetValidationVariables((int) VAR.VarValidateVariable, (int) VAR.VarLastValidationFail);

                //Helptext additional
                PrintRootMenu mainhelp = new PrintRootMenu(this.Tracer, VAR.MenuParameter.ToString());
                // The print tree starts from a root labeled by MenuParameter, which AddPrintMenu
                // registers. The Overview menu hangs under it, and the Parameter menu is in turn
                // added under Overview rather than under the root.
                PrintMenu menu = null;
                PrintMenu smenu = null;
                PrintMenu ssmenu = null;
                AddPrintMenu(mainhelp);

                //Overview
                menu = new PrintMenu(this.Tracer, VAR.MenuOverview.ToString());
                mainhelp.AddSubNode(menu);

                // PrintVariable nodes name dataset objects by their VAR enum name, the same name
                // that GetVariableName returns for an id.
                ssmenu = new PrintMenu(this.Tracer, VAR.LabelSensorInfo.ToString());
                ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarDeviceManufacturer.ToString()));
                ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarDeviceType.ToString()));
                ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarDeviceFunction.ToString()));
                ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarDevicePartNumber.ToString()));
                ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarDeviceSerial.ToString()));
                menu.AddSubNode(ssmenu);

                ssmenu = new PrintMenu(this.Tracer, VAR.LabelUserSpecificInfo.ToString());
                ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarUserCode1.ToString()));
                ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarUserCode2.ToString()));
                ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarTag.ToString()));
                menu.AddSubNode(ssmenu);

                //Parameter
                smenu = new PrintMenu(this.Tracer, VAR.MenuParameter.ToString());
                menu.AddSubNode(smenu);

                ssmenu = new PrintMenu(this.Tracer, VAR.MenuMeasurement.ToString());
                ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarBeamWidth.ToString()));
                ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarConstantBurstTime.ToString()));
                ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarSensorCycleTime.ToString()));
                ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarBlindRange.ToString()));
                ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarRangeReduction.ToString()));
                ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarMeasurementMode.ToString()));
                smenu.AddSubNode(ssmenu);

                ssmenu = new PrintMenu(this.Tracer, VAR.MenuTemperature.ToString());
                ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarDisplayTemperature.ToString()));
                ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarTemperatureCompensation.ToString()));
                ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarWorkingTemperature.ToString()));
                smenu.AddSubNode(ssmenu);

                ssmenu = new PrintMenu(this.Tracer, VAR.MenuEvaluation.ToString());
                ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarEvaluationMethod.ToString()));
                ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarEvaluationMethod_M.ToString()));
                ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarEvaluationMethod_P_W.ToString()));
                ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarEvaluationMethod_P_D.ToString()));
                ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarEvaluationMethod_P_C.ToString()));
                ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarEvaluationMethod_A_A.ToString()));
                ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarEvaluationMethod_A_S.ToString()));
                smenu.AddSubNode(ssmenu);

                ssmenu = new PrintMenu(this.Tracer, VAR.LabelNoEchoBehavior.ToString());
                ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarNoEchoMode.ToString()));
                ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarNoEchoOnDelay.ToString()));
                ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarNoEchoOffDelay.ToString()));
                smenu.AddSubNode(ssmenu);

                // Print sections for outputs use the same capability tests as the dataset, so they
                // name first- and second-output objects only when those were added.
                if (DevDescription.NumDigitalOutput > 0)
                {
                    ssmenu = new PrintMenu(this.Tracer, VAR.MenuOutput1.ToString());
                    ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarOutputFunction1.ToString()));
                    ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarOutputSignalPolarity1.ToString()));
                    ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarSwitchOutputMode1.ToString()));
                    ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarSwitchDistance11.ToString()));
                    ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarSwitchDistance21.ToString()));
                    ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarSwitchHysteresisPercent1.ToString()));
                    ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarBarrierOffset1.ToString()));
                    ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarOutputOnDelay1.ToString()));
                    ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarOutputOffDelay1.ToString()));
                    smenu.AddSubNode(ssmenu);
                }

                if (DevDescription.NumDigitalOutput > 1)
                {
                    ssmenu = new PrintMenu(this.Tracer, VAR.MenuOutput2.ToString());
                    ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarOutputFunction2.ToString()));
                    ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarOutputSignalPolarity2.ToString()));
                    ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarSwitchOutputMode2.ToString()));
                    ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarSwitchDistance12.ToString()));
                    ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarSwitchDistance22.ToString()));
                    ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarSwitchHysteresisPercent2.ToString()));
                    ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarBarrierOffset2.ToString()));
                    ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarOutputOnDelay2.ToString()));
                    ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarOutputOffDelay2.ToString()));
                    smenu.AddSubNode(ssmenu);
                }

                if (DevDescription.AnalogOutputType != "")
                {
                    ssmenu = new PrintMenu(this.Tracer, VAR.MenuOutputAnalog.ToString());
                    ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarOutputFunctionAnalog.ToString()));
                    ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarSwitchDistance1Analog.ToString()));
                    ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarSwitchDistance2Analog.ToString()));
                    smenu.AddSubNode(ssmenu);
                }

                //Synchronisation
                ssmenu = new PrintMenu(this.Tracer, VAR.MenuSynchronisation.ToString());
                ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarSynchronisation.ToString()));
                ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarSynchronisationAmountOfDevices.ToString()));
                smenu.AddSubNode(ssmenu);

                //Error Behavior
                ssmenu = new PrintMenu(this.Tracer, VAR.MenuError.ToString());
                smenu.AddSubNode(ssmenu);
                // Error behavior goes one level deeper: the failure-output variables sit in their
                // own submenu inside the MenuError node, and all five are listed regardless of
                // capabilities.
                PrintMenu sssmenu = new PrintMenu(this.Tracer, VAR.LabelFailureOutput.ToString());
                sssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarFailureOutputReactionMode.ToString()));
                sssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarFailureOutput1ErrorMode.ToString()));
                sssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarFailureOutput2ErrorMode.ToString()));
                sssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarFailureOutputAnalogErrorMode.ToString()));
                sssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarFailureOutputOpenLoopDetection.ToString()));
                ssmenu.AddSubNode(sssmenu);

                //User Indication
                ssmenu = new PrintMenu(this.Tracer, VAR.MenuUserInterface.ToString());
                // Only the persistent local-controls mode is printed, not its Current copy.
                ssmenu.AddSubNode(new PrintVariable(this.Tracer, VAR.VarLocalControlsMode.ToString()));
                smenu.AddSubNode(ssmenu);

                //read write define
                //01 NR Device Info
                AddCmd(new IoLinkCmdIolinkInfo(this, (int) VAR.VarVendorId, (int) VAR.VarDeviceId, (int) VAR.VarFunctionId, (int) VAR.VarMinFrameCycleTime, (int) VAR.VarProtocolRevision, (int) VAR.VarProcessDataInput, (int) VAR.VarProcessDataOutput, (int) VAR.VarSIOSupport, (int) VAR.VarVendorId1, (int) VAR.VarVendorId2, (int) VAR.VarDeviceId1, (int) VAR.VarDeviceId2, (int) VAR.VarDeviceId3), true, true);

                //11 PD Input Device Type Connected (Info)
                AddStringCmd(18, VAR.VarDeviceTypeConnected, true, true); //string

                //14 NR Serial Number
                AddStringCmd(21, VAR.VarDeviceSerial, true, true); //string

                //15 NR Hardware Revision
                AddStringCmd(22, VAR.VarHardware, true, true);

                //16 NR Firmware Revision
                AddStringCmd(23, VAR.VarFirmware, true, true);

                //17 DC Tag Parameter
                AddStringCmd(24, VAR.VarTag, true);

                //21 DC User Code
                AddDWordCmd(192, VAR.VarUserCode1, true);
                // Of the commands registered so far, the combined info command, the device-type
                // string at index 18 and the serial, hardware and firmware strings enter both
                // lists. The tag and the two user codes enter only the up/download list.
                AddWordCmd(193, VAR.VarUserCode2, true);

                //31 DC Device Parameter       
                AddCmd(new IoLinkCmdMeasurement(this, 97,
                                                (int) VAR.VarBeamWidth, //beam
                                                (int) VAR.VarConstantBurstTime, //constant burst time
                                                (int) VAR.VarSensorCycleTime, //sensor cycle time
                                                (int) VAR.VarMeasurementMode, //ExtendedBlindZoneMeasurementMode
                                                (int) VAR.VarBlindRange, //RangeReduction (blanking)
                                                (int) VAR.VarRangeReduction //Measurement range
                                                ), true);
                // Temperature parameters use index 100 in the up/download list. A second index 100
                // command for the offset follows in neither list, reachable only through GetCmd.
                // Their keys come from IoLinkBaseCmd.Hashkey and must differ; otherwise
                // Hashtable.Add throws, and the catch below skips every later registration,
                // including the process-data reader.
                AddCmd(new IoLinkCmdTemperature(this, 100, (int) VAR.VarTemperatureCompensation, (int) VAR.VarTemperatureOffset, (int) VAR.VarWorkingTemperature), true);
                AddCmd(new IoLinkCmdTemperatureSub2(this, 100, (int) VAR.VarTemperatureOffset), false);
                // Evaluation data at index 98. The variable ids are passed in the order the
                // IoLinkCmdEvaluation constructor expects, which lists A_S before A_A.
                AddCmd(new IoLinkCmdEvaluation(this, 98, (int) VAR.VarEvaluationMethod, (int) VAR.VarEvaluationMethod_M, (int) VAR.VarEvaluationMethod_P_W, (int) VAR.VarEvaluationMethod_P_D, (int) VAR.VarEvaluationMethod_P_C, (int) VAR.VarEvaluationMethod_A_S, (int) VAR.VarEvaluationMethod_A_A, (int) VAR.VarNoEchoMode, (int) VAR.VarNoEchoOnDelay, (int) VAR.VarNoEchoOffDelay), true);

                //32 Switching output
                AddCmd(new IoLinkCmdByte(this, 112, 3, (int) VAR.VarOutputModeAnalogDevice), false, true);
                // Index 112 is used by two commands: the byte command above, which is in the
                // connect list only, and this output-mode command for up/download. Their hash keys
                // must differ for both to register.
                AddCmd(new IoLinkCmdOutputMode(this, 112, (int) VAR.VarSwitchOutputMode1, (int) VAR.VarSwitchOutputMode2, (int) VAR.VarOutputModeAnalog), true);
                if (DevDescription.NumDigitalOutput > 0)
                {
                    // Barrier offsets (64), output delays (65), output 1 mode (61) and output 1
                    // switch distances (60) need at least one digital output. Commands 64 and 65
                    // also take the second channel's values.
                    AddCmd(new IoLinkCmdDigitaBarrierOffset(this, 64, (int) VAR.VarBarrierOffset1, (int) VAR.VarBarrierOffset2), true);
                    AddCmd(new IoLinkCmdOutputDelay(this, 65, (int) VAR.VarOutputOnDelay1, (int) VAR.VarOutputOffDelay1, (int) VAR.VarOutputOnDelay2, (int) VAR.VarOutputOffDelay2), true);
                    AddCmd(new IoLinkCmdDigitalOutputMode(this, 61, (int) VAR.VarOutputFunction1, (int) VAR.VarOutputSignalPolarity1, (int) VAR.VarSwitchHysteresisPercent1), true);
                    AddCmd(new IoLinkCmdDigitalOutput(this, 60, (int) VAR.VarSwitchDistance11, (int) VAR.VarSwitchDistance21), true);
                }
                if (DevDescription.NumDigitalOutput > 1)
                {
                    // Output 2 uses the same command classes as output 1, at indexes 63 and 62.
                    AddCmd(new IoLinkCmdDigitalOutputMode(this, 63, (int) VAR.VarOutputFunction2, (int) VAR.VarOutputSignalPolarity2, (int) VAR.VarSwitchHysteresisPercent2), true);
                    AddCmd(new IoLinkCmdDigitalOutput(this, 62, (int) VAR.VarSwitchDistance12, (int) VAR.VarSwitchDistance22), true);
                }

                //33 Analog Output Parameter
                if (DevDescription.AnalogOutputType != "")
                {
                    // The analog switch window at index 66 reuses IoLinkCmdDigitalOutput, the
                    // class used for the digital switch distances.
                    AddCmd(new IoLinkCmdDigitalOutput(this, 66, (int) VAR.VarSwitchDistance1Analog, (int) VAR.VarSwitchDistance2Analog), true);
                    AddCmd(new IoLinkCmdAnalogOutputMode(this, 67, (int) VAR.VarOutputFunctionAnalog, (int) VAR.VarOutputAnalogHysteresis, (int) VAR.VarOutputAnalogReplacementValues), true);
                }

                //46 Synchronisation
                AddCmd(new IoLinkCmdSynchronisation(this, 101, (int) VAR.VarSynchronisation, (int) VAR.VarSynchronisationAmountOfDevices), true);

                //47 Misc
                AddCmd(new IoLinkCmdErrorMode(this, 102, (int) VAR.VarFailureOutputReactionMode, (int) VAR.VarFailureOutput1ErrorMode, (int) VAR.VarFailureOutput2ErrorMode, (int) VAR.VarFailureOutputAnalogErrorMode, (int) VAR.VarFailureOutputOpenLoopDetection), true);

                //78 Process Control
                AddCmd(new IoLinkCmdProcessControl(this, 99, (int) VAR.VarAnalogData), true); //ProcessControl_var

                //80 TeachIn/KeyLock
                AddCmd(new IoLinkCmdLocalControls(this, 113, (int) VAR.VarLocalControlsModeCurrent), true, true); //LocalControlsInput_var

                //85 Process data Mode
                AddCmd(new IoLinkCmdByte(this, 103, (int) VAR.VarAccessControl), false, true);

                //90 Memory
                AddCmd(new IoLinkCmdByte(this, 2, (int) VAR.VarSystemCmd), false); //System Command

                // Locator indication at index 127 is in the connect list only, and WriteGUIValue
                // looks it up as GetCmd(127, 0). The system command at index 2, registered just
                // above, is in neither list and is written only by the factory-reset button. The
                // access-control byte at 103 is connect-only and is written by the local-controls
                // buttons.
                AddCmd(new IoLinkCmdByte(this, 127, (int) VAR.VarLocatorIndication), false, true);

                // The process-data command at index 237 takes the measurement distance from the
                // description and the ids of every object it fills. The ids must follow the
                // constructor's parameter order; since all are plain ints, the compiler cannot
                // catch a swap.
                IoLinkBaseCmd cmdpd = new IoLinkCmdProcessData(this, 237,
                                                               DevDescription.MeasurementDistance,
                                                               (int) VAR.VarDistanceInt, //Distance
                                                               (int) VAR.VarTemperature, //Temperature
                                                               (int) VAR.VarSwitch1,
                                                               (int) VAR.VarSwitch2,
                                                               (int) VAR.VarTrendData,
                                               (int) VAR.VarEchoReceived,
                                               (int) VAR.VarResultValid,
                                               (int) VAR.VarNoEchoError,
                                               (int) VAR.VarDeviceError,
                                               (int) VAR.VarParameterChanged,
                                               (int) VAR.VarButton1State,
                                               (int) VAR.VarButton2State,
                                               (int) VAR.VarLastEventInstance,
                                               (int) VAR.VarLastEventMode,
                                               (int) VAR.VarLastEventCategory,
                                               (int) VAR.VarLastEventCode,
                                               (int) VAR.VarLocalControlsModeCurrent,
                                               (int) VAR.VarLocalControlsModeService,                                               
                                               (int) VAR.VarAccessControl,
                                               (int) VAR.VarOutputModeAnalogDevice,
                                               (int) VAR.VarAnalogOut
                                               );
                // Process data is registered for lookup only and sits in neither list, so a
                // post-reset read-back never queues it. The cyclic reader created next is given
                // the command directly.
                AddCmd(cmdpd, false);
                m_CyclicDataReader = new DtmCyclicDataReader(DTMModule, cmdpd);

                Tracer.TraceOut();
            }
            catch (Exception e)
            {
                // An exception anywhere above is traced and swallowed, leaving the dataset, print
                // tree and command table as far as they got.
                Tracer.Exception(TRACE_MODULE.TM_BO, e);
            }
        }

        /// <summary>
        /// Maps an object id back to its VAR name for the base class. An id with no matching member
        /// gives its number as text, as Enum.ToString does.
        /// </summary>
        protected override string GetVariableName(int var)
        {
            return ((VAR) var).ToString();
        }

        /// <summary>
        ///real cleanup
        /// </summary>
        protected override void OnRelease()
        {
            // Base cleanup runs first, then the command table and lists are dropped. After
            // release, GetCmd and AddCmd hit a null reference and the list properties return null.
            base.OnRelease();
            m_CmdList = null;
            m_UpDownloadCmdList = null;
            m_ConnectCmdList = null;
        }

        #endregion override of BaseBo

        /// <summary>
        /// The base stores the GUI value first, and the switch runs its side effect only when that
        /// succeeds. In the transaction-issuing cases, the side effect's own result then replaces
        /// the return value.
        /// </summary>
        public override bool WriteGUIValue(DATASET enDataSet, int ObjectId, object Value)
        {
            bool bret = false;
            bret = base.WriteGUIValue(enDataSet, ObjectId, Value);
            if (bret)
            {
                int distance = 0;
                CWGenericDataType gdt = null;
                bool ConfirmDataChanged = false;
                DtmSetAmbientTemperature dsat;
                switch ((VAR) ObjectId)
                {
                    case VAR.ButtonSetAmbientTemperature:
                        // The ambient-temperature helper gets the index 100, subindex 2 command,
                        // and its result becomes the return value.
                        dsat = new DtmSetAmbientTemperature(DTMModule, GetCmd(100, 2));
                        bret = dsat.SetAmbientTemperature();
                        break;

                    case VAR.ButtonSwitchDistanceDetermine11:
                    case VAR.ButtonSwitchDistanceDetermine21:
                    case VAR.ButtonSwitchDistanceDetermine12:
                    case VAR.ButtonSwitchDistanceDetermine22:
                    case VAR.ButtonSwitchDistanceDetermine1Analog:
                    case VAR.ButtonSwitchDistanceDetermine2Analog:
                        // Determine buttons copy the current measured distance into the matching
                        // Determine object, but only when the distance is valid and above 0. For
                        // example, a valid 850 with ButtonSwitchDistanceDetermine12 sets
                        // VarSwitchDistanceDetermine12 to 850. An invalid or zero distance changes
                        // nothing and raises the no-value message instead.
                        gdt = GetObject(DATASET.DATASET_VISU, (int) VAR.VarDistanceInt);

                        if (gdt.Validity)
                        {
                            distance = gdt.Int;
                            if (distance > 0)
                            {
                                switch ((VAR) ObjectId)
                                {
                                    case VAR.ButtonSwitchDistanceDetermine11:
                                        GetObject(DATASET.DATASET_VISU, (int) VAR.VarSwitchDistanceDetermine11).Value = distance;
                                        break;
                                    case VAR.ButtonSwitchDistanceDetermine21:
                                        GetObject(DATASET.DATASET_VISU, (int) VAR.VarSwitchDistanceDetermine21).Value = distance;
                                        break;
                                    case VAR.ButtonSwitchDistanceDetermine12:
                                        GetObject(DATASET.DATASET_VISU, (int) VAR.VarSwitchDistanceDetermine12).Value = distance;
                                        break;
                                    case VAR.ButtonSwitchDistanceDetermine22:
                                        GetObject(DATASET.DATASET_VISU, (int) VAR.VarSwitchDistanceDetermine22).Value = distance;
                                        break;
                                    case VAR.ButtonSwitchDistanceDetermine1Analog:
                                        GetObject(DATASET.DATASET_VISU, (int) VAR.VarSwitchDistanceDetermine1Analog).Value = distance;
                                        break;
                                    case VAR.ButtonSwitchDistanceDetermine2Analog:
                                        GetObject(DATASET.DATASET_VISU, (int) VAR.VarSwitchDistanceDetermine2Analog).Value = distance;
                                        break;
                                }
                                ConfirmDataChanged = true;
                            }
                        }

                        // ConfirmDataChanged serves as the copied flag here. The return value
                        // stays the base result either way.
                        if (!ConfirmDataChanged)
                        {
                            string sMsg = "";
                            sMsg = CToolFunctions.GetLabel(DTMModule.Resource, "GLOBAL", IOLinkConsts.CMSG_MSGNOMEASUREMENTVALUEAVAILABLE, "No value available", "", false);
                            DTMModule.Events.OnErrorMessage(sMsg);
                        }

                        break;

                    case VAR.ButtonDefault:
                        // Resets every value through the base, passing a message resource key.
                        ResetAllValuesToDefault("MsgResetDtmToDefaults");
                        break;

                    case VAR.VarLocatorIndication:
                        // The base has already stored the new locator value, so writing the index
                        // 127 command sends that value to the device.
                        bret = CommModule.TransactionRequest(GetCmd(127, 0).GetWriteTransaction(CommModule.CommunicationReference), this);
                        break;

                    case VAR.ButtonFactorySettings:
                        // The dialog both confirms the reset and reports, through its out
                        // parameter, whether to read everything back afterwards. On confirmation,
                        // the system command byte is set to the device-settings reset value and
                        // written via index 2; the response handler then decides on the read-back.
                        if (frmFactorySettings.ShowDialog(out m_UploadAfterResetFactorySettings, (DtmMain) DTMModule))
                        {
                            GetObject(DATASET.DATASET_VISU, (int) VAR.VarSystemCmd).Value = (byte) SystemCommandReset.DeviceSettings;
                            bret = CommModule.TransactionRequest(GetCmd(2, 0).GetWriteTransaction(CommModule.CommunicationReference), this);
                        }

                        break;

                    case VAR.ButtonLocalControlsOverride:
                        // Override asks first only when the device reports changed parameters
                        // (non-zero): Yes clears the flag and continues, while No, the default
                        // button, stops. With no reported change it continues directly. Either
                        // way, the continuation sets access control to 1 and writes index 103.
                        gdt = GetObject(DATASET.DATASET_VISU, (int) VAR.VarParameterChanged);
                        if (gdt.Int != 0)
                        {
                            string sMsg = CToolFunctions.GetLabel(DTMModule.Resource, "GLOBAL", VAR.MsgDeviceDataChanged.ToString(), "Data changed", "", false);
                            ConfirmDataChanged = DTMModule.Dialog.FdtMessageBox(sMsg, MSGBOXTYPE.MSGBOXTYPE_QUESTION, MSGBOXBTNGROUP.MSGBOXBTNGROUP_YESNO, MSGBOXBTN.MSGBOXBTN_NO) == MSGBOXBTN.MSGBOXBTN_YES;
                            if (ConfirmDataChanged)
                            {
                                gdt.Value = 0;
                            }
                        }
                        else
                        {
                            ConfirmDataChanged = true;
                        }

                        if (ConfirmDataChanged)
                        {
                            gdt = GetObject(DATASET.DATASET_VISU, (int) VAR.VarAccessControl);
                            //change to true
                            gdt.Value = 1;
                            bret = CommModule.TransactionRequest(GetCmd(103, 0).GetWriteTransaction(CommModule.CommunicationReference), this);
                        }
                        break;

                    case VAR.ButtonLocalControlsDisable:
                        // Disable writes access control 0 via index 103 without any confirmation,
                        // reversing the override.
                        CWGenericDataType RemoteTestModeCurrentState = GetObject(DATASET.DATASET_VISU, (int) VAR.VarAccessControl);
                        //change to false
                        RemoteTestModeCurrentState.Value = 0;
                        bret = CommModule.TransactionRequest(GetCmd(103, 0).GetWriteTransaction(CommModule.CommunicationReference), this);
                        break;
                }
            }
            // Returns the base result, or the side effect's result where one replaced it.
            return bret;
        }

        /// <summary>
        /// Exposed to other classes of the assembly; both properties return null after OnRelease.
        /// </summary>
        internal ArrayList UpDownloadCmdList
        {
            get { return m_UpDownloadCmdList; }
        }

        internal ArrayList ConnectCmdList
        {
            get { return m_ConnectCmdList; }
        }

        /// <summary>
        /// Expected identifier bytes from the device description, 0 before initialization.
        /// </summary>
        internal byte IoLinkVendorId1
        {
            get { return m_IOLinkVendorId1; }
        }

        internal byte IoLinkVendorId2
        {
            get { return m_IOLinkVendorId2; }
        }

        internal byte IoLinkDeviceId1
        {
            get { return m_IOLinkDeviceId1; }
        }

        internal byte IoLinkDeviceId2
        {
            get { return m_IOLinkDeviceId2; }
        }

        internal byte IoLinkDeviceId3
        {
            get { return m_IOLinkDeviceId3; }
        }

        /// <summary>
        /// Reruns the evaluation-method handler with the stored value, so the six sub-parameter
        /// validities match the persisted method.
        /// </summary>
        internal void OnPersistentDataLoaded()
        {
            OnEvalutationMethodChanged(GetObject(DATASET.DATASET_VISU, (int) VAR.VarEvaluationMethod));
        }

        /// <summary>
        /// Looks a command up by index and subindex through the same key builder used at
        /// registration. Returns null when none is registered, for example before initialization or
        /// for an index this device does not use.
        /// </summary>
        internal IoLinkBaseCmd GetCmd(UInt16 iolinkindex, Byte iolinksubindex)
        {
            IoLinkBaseCmd RetVal = null;

            string HashKey = IoLinkBaseCmd.GetHashKey(iolinkindex, iolinksubindex);
            if (m_CmdList.ContainsKey(HashKey))
            {
                RetVal = m_CmdList[HashKey] as IoLinkBaseCmd;
            }

            return RetVal;
        }

        /// <summary>
        /// Only finished blocks are handled. Both read and write blocks clear the parameter-changed
        /// flag and reset the to-be-written state of the persistent local-controls mode. A read
        /// block first copies the device's Current mode into it, so the edited setting matches what
        /// was read. Other transaction types are ignored.
        /// </summary>
        void ITransactionCallback.OnTransactionBlockStateChange(TransactionBlock TBlock, TBLOCK_STATE blockState)
        {
            if (blockState == TBLOCK_STATE.TBLOCK_STATE_FINISHED)
            {
                CWGenericDataType gdt = null;
                switch (TBlock.Type)
                {
                    case TRANSACTION_TYPE.TRANSACTION_TYPE_WRITE:
                        // After a finished write, the changed flag and the pending-write state of
                        // the local controls mode are cleared.
                        GetObject(DATASET.DATASET_VISU, (int) VAR.VarParameterChanged).Value = 0;
                        gdt = GetObject(DATASET.DATASET_VISU, (int) VAR.VarLocalControlsMode);
                        ResetBoValueToBeWrittenState(gdt);
                        break;

                    case TRANSACTION_TYPE.TRANSACTION_TYPE_READ:
                        GetObject(DATASET.DATASET_VISU, (int) VAR.VarParameterChanged).Value = 0;
                        gdt = GetObject(DATASET.DATASET_VISU, (int) VAR.VarLocalControlsMode);
                        gdt.Value = GetObject(DATASET.DATASET_VISU, (int) VAR.VarLocalControlsModeCurrent).Value;
                        ResetBoValueToBeWrittenState(gdt);
                        break;
                }
            }
        }

        /// <summary>
        /// Routes each transaction result to the command registered for its index and subindex. A
        /// read result goes to OnReadTransactionResponse, and anything else is treated as a write
        /// result. Results for unregistered keys are dropped.
        /// </summary>
        void ITransactionCallback.OnTransactionResponse(BaseTransactionInfo TInfo)
        {
            //Read Callback
            IOLinkReadTransactionInfo RTInfo = TInfo as IOLinkReadTransactionInfo;
            if (RTInfo != null)
            {
                IoLinkBaseCmd cmd = GetCmd(RTInfo.ReadIndex, RTInfo.ReadSubIndex);
                if (cmd != null)
                {
                    cmd.OnReadTransactionResponse(RTInfo);
                }
            }
                //Write Callback
            else
            {
                IOLinkWriteTransactionInfo WTInfo = TInfo as IOLinkWriteTransactionInfo;
                IoLinkBaseCmd cmd = GetCmd(WTInfo.WriteIndex, WTInfo.WriteSubIndex);
                if (cmd != null)
                {
                    // The write handler's boolean result gates the read-back below.
                    bool ret = cmd.OnWriteTransactionResponse(WTInfo);
                    // A factory reset triggers one read-back only when all four conditions hold:
                    // the write succeeded, the dialog asked for a read-back, the command is index
                    // 2, and its first data byte is the device-settings reset value.
                    if (ret && m_UploadAfterResetFactorySettings && cmd.IoLinkIndex == 2 && WTInfo.DataRequest[0] == (byte) SystemCommandReset.DeviceSettings)
                    {
                        TransactionQueue tq = new TransactionQueue();
                        // Every up/download command is queued first, then every connect command,
                        // each in registration order. A command in both lists is read twice, and
                        // commands in neither list, such as process data, are not read.
                        for (int i = 0; i < m_UpDownloadCmdList.Count; i++)
                        {
                            tq.Enqueue(((IoLinkBaseCmd)m_UpDownloadCmdList[i]).GetReadTransaction(CommModule.CommunicationReference));
                        }
                        for (int i = 0; i < m_ConnectCmdList.Count; i++)
                        {
                            tq.Enqueue(((IoLinkBaseCmd)m_ConnectCmdList[i]).GetReadTransaction(CommModule.CommunicationReference));
                        }
                        // The reads go out as one urgent read block with a fresh GUID and this
                        // object as callback, so the read branch of OnTransactionBlockStateChange
                        // runs when the block finishes.
                        CommModule.TransactionRequest(new TransactionBlock(tq, this,
                                                                           TRANSACTION_TYPE.TRANSACTION_TYPE_READ,
                                                                           TRANSACTION_PRIORITY.TRANSACTION_PRIORITY_URGENT,
                                                                           TBLOCK_ATTRIBUTES.TBLOCK_ATTRIBUTE_NONE,
                                                                           System.Guid.NewGuid().ToString(),
                                                                           "Upload"));
                        // Clearing the flag limits the read-back to this one reset. A later write
                        // of index 2 without a new dialog answer queues nothing.
                        m_UploadAfterResetFactorySettings = false;
                    }
                }
            }
        }
    }
}
