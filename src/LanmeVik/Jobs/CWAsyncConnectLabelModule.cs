using CWGenericSDKModule;

namespace LanmeVik.Jobs
{
    class CWAsyncConnectLabelModule : CWGenericSDKModule.CWBaseAsyncStatus
    {
        internal delegate void delOnAsyncResult(object Value, bool bSuccess);
        internal event delOnAsyncResult _EventOnAsyncResult = null;

        private LanmeVik.Container.CWFDTSDKGuiContainer _BaseControl;

        internal CWAsyncConnectLabelModule(LanmeVik.Container.CWFDTSDKGuiContainer baseControl)
            : base(0, null)
        {
            this._BaseControl = baseControl;
        }

        public override void Release()
        {
            _BaseControl = null;
            base.Release();
        }
        /// <summary>
        /// Results go to the UI thread by BeginInvoke when the container handle exists. Otherwise
        /// the handler runs on the calling thread. After Release the container is null and the
        /// direct call is used.
        /// </summary>
        protected override void OnAsyncResult( int AsyncObjectID, object oValue, bool bSuccess )
        {
            if (_EventOnAsyncResult != null)
            {
                bool invokeSuccess = false;
                System.Windows.Forms.Control baseCtrl = _BaseControl;
                if ((baseCtrl != null) && (baseCtrl.Created))
                {
                    invokeSuccess = true;
                    object[] parameters = { oValue, bSuccess };
                    baseCtrl.BeginInvoke(_EventOnAsyncResult, parameters);
                }
                if (invokeSuccess == false)
                {
                    _EventOnAsyncResult(oValue, bSuccess);
                }
            }
         }

    }
}
