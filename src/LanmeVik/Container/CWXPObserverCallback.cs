/*
 * Receives SDK observer updates for two fixed handles, the user level and the data-set lock state,
 * and passes the integer values to the hosting container's handlers. Must not be called after
 * Release, because the parent reference is then null.
 */
using System;

using SDKTYPELIBLib;
using CWGenericSDKModule;
using CodeWrights.JobManager;
using LanmeVik.GenericControl;
using LanmeVik.Jobs;

namespace LanmeVik.Container
{
    class CWXPObserverCallback : CWGenericSDKModule.IXPObserverCallback
    {
        internal const string _cstrUserLevel = "__DDC__FDTUserLevel";
        internal const string _cstrDataSetLock = "__DDC__DATASETLOCKSTATE";

        /// <summary>
        /// Expected values of iVariable in OnUpdate.
        /// </summary>
        internal enum enHandles : int { USER_LEVEL = 0, DATA_SET_LOCK = 1 }

        //the container hosting this object;
        private LanmeVik.Container.CWFDTSDKGuiContainer m_Parent = null;

        internal CWXPObserverCallback(LanmeVik.Container.CWFDTSDKGuiContainer parent)
        {
            m_Parent = parent;
        }

        internal void Release()
        {
            m_Parent = null;
        }

        /// <summary>
        /// Only SDK_DDO_VALUE updates are handled. Other observer kinds are only logged, and
        /// unknown handles are ignored.
        /// </summary>
        public void OnUpdate(int iVariable, enumSDKStdAttributeObserver enObserver, object newValue)
        {
            switch (enObserver)
            {
                case enumSDKStdAttributeObserver.SDK_DDO_VALUE:
                    switch ((enHandles)iVariable)
                    {
                        case enHandles.USER_LEVEL:
                            // The value is converted with Convert.ToInt32 and cast to the
                            // user-level enum, so a value that cannot be converted throws here.
                            m_Parent.Handle_UserLevelUpdate ((CWGenericSDKModule.CWBaseSDKControl.enUserLevel)Convert.ToInt32(newValue));
                            break;
                        case enHandles.DATA_SET_LOCK:
                            {
                                m_Parent.Handle_DataSetLock(Convert.ToInt32(newValue));
                                break;
                            }
                        default:
                            break;
                    }
                    break;
                default:
                    CWLog.LogDebugInfo("Unhandled case in OnUpdate");
                    break;
            }
        }

    }
}
