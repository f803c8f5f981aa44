/*
 * Turns each notification the component sends through _DXElvimexCamEvents into one call of a
 * managed delegate. A method reads its matching public field and, when that field holds a
 * delegate, invokes it with the same arguments in the same order. When the field is null, the call
 * returns without doing anything. The public delegate fields are the only state the methods use,
 * and nothing here assigns them, so which events a helper answers depends only on what its creator
 * stores.
 */
namespace XElvimexCM140MCLLib
{
    using System.Runtime.InteropServices;
    /// <summary>
    /// The sink that the event provider advises for one handler. The component calls it through
    /// _DXElvimexCamEvents, and each method passes its values on to its own event's delegate when
    /// that delegate is set. The provider sets one of them per helper.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _DXElvimexCamEvents_SinkHelper : _DXElvimexCamEvents
    {
        /// <summary>
        /// There is one public field per event method below, so the creating code can store a
        /// handler or set it back to null; the methods here only read them.
        /// </summary>
        public _DXElvimexCamEvents_OnlineStatusChangedEventHandler m_OnlineStatusChangedDelegate;
        public _DXElvimexCamEvents_SynchronizationStatusChangedEventHandler m_SynchronizationStatusChangedDelegate;
        public _DXElvimexCamEvents_SendingToCameraStatusChangedEventHandler m_SendingToCameraStatusChangedDelegate;
        public _DXElvimexCamEvents_ReceivingFromCameraStatusChangedEventHandler m_ReceivingFromCameraStatusChangedDelegate;
        public _DXElvimexCamEvents_CommPortChangedEventHandler m_CommPortChangedDelegate;
        public _DXElvimexCamEvents_ModelNameChangedEventHandler m_ModelNameChangedDelegate;
        public _DXElvimexCamEvents_CameraIDChangedEventHandler m_CameraIDChangedDelegate;
        public _DXElvimexCamEvents_FirmwareVersionChangedEventHandler m_FirmwareVersionChangedDelegate;
        public _DXElvimexCamEvents_UserIDChangedEventHandler m_UserIDChangedDelegate;
        public _DXElvimexCamEvents_ShutterModeChangedEventHandler m_ShutterModeChangedDelegate;
        public _DXElvimexCamEvents_ShutterSpeedChangedEventHandler m_ShutterSpeedChangedDelegate;
        public _DXElvimexCamEvents_ProgrammableExposureChangedEventHandler m_ProgrammableExposureChangedDelegate;
        public _DXElvimexCamEvents_TriggerModeChangedEventHandler m_TriggerModeChangedDelegate;
        public _DXElvimexCamEvents_TriggerPolarityChangedEventHandler m_TriggerPolarityChangedDelegate;
        public _DXElvimexCamEvents_TriggerInputChangedEventHandler m_TriggerInputChangedDelegate;
        public _DXElvimexCamEvents_BitAllocationChangedEventHandler m_BitAllocationChangedDelegate;
        public _DXElvimexCamEvents_ScanFormatChangedEventHandler m_ScanFormatChangedDelegate;
        public _DXElvimexCamEvents_VBinningChangedEventHandler m_VBinningChangedDelegate;
        public _DXElvimexCamEvents_GainLevelChangedEventHandler m_GainLevelChangedDelegate;
        public _DXElvimexCamEvents_BlackLevelChangedEventHandler m_BlackLevelChangedDelegate;
        public _DXElvimexCamEvents_EEPROMAreaChangedEventHandler m_EEPROMAreaChangedDelegate;
        public int m_dwCookie;

        /// <summary>
        /// A null field drops the notification here, so a helper holding only a CommPortChanged
        /// handler ignores every OnlineStatusChanged call it receives.
        /// </summary>
        public void OnlineStatusChanged([In] bool IsCameraOnLine)
        {
            if (this.m_OnlineStatusChangedDelegate != null)
            {
                // The handler runs on the thread of the component's call and finishes before this
                // method returns; in the tests, StandInCamera.Notify sends true as -1 and false as
                // 0, and the handler records True and False.
                this.m_OnlineStatusChangedDelegate(IsCameraOnLine);
            }
        }

        public void SynchronizationStatusChanged([In] bool IsCameraOnSynchronized)
        {
            if (this.m_SynchronizationStatusChangedDelegate != null)
            {
                this.m_SynchronizationStatusChangedDelegate(IsCameraOnSynchronized);
            }
        }

        public void SendingToCameraStatusChanged([In] bool bSending)
        {
            if (this.m_SendingToCameraStatusChangedDelegate != null)
            {
                this.m_SendingToCameraStatusChangedDelegate(bSending);
            }
        }

        public void ReceivingFromCameraStatusChanged([In] bool bReceiving)
        {
            if (this.m_ReceivingFromCameraStatusChangedDelegate != null)
            {
                this.m_ReceivingFromCameraStatusChangedDelegate(bReceiving);
            }
        }

        /// <summary>
        /// The int passes through unchanged: Notify(camera, "CommPortChanged", 3) in Program
        /// reaches the handler as 3.
        /// </summary>
        public void CommPortChanged([In] int lPortID)
        {
            if (this.m_CommPortChangedDelegate != null)
            {
                this.m_CommPortChangedDelegate(lPortID);
            }
        }

        /// <summary>
        /// Only the delegate field is checked, so a null or empty string goes to the handler as it
        /// came.
        /// </summary>
        public void ModelNameChanged([In] string strModelName)
        {
            if (this.m_ModelNameChangedDelegate != null)
            {
                this.m_ModelNameChangedDelegate(strModelName);
            }
        }

        public void CameraIDChanged([In] string strCameraID)
        {
            if (this.m_CameraIDChangedDelegate != null)
            {
                this.m_CameraIDChangedDelegate(strCameraID);
            }
        }

        public void FirmwareVersionChanged([In] string strFirmwareVersion)
        {
            if (this.m_FirmwareVersionChangedDelegate != null)
            {
                this.m_FirmwareVersionChangedDelegate(strFirmwareVersion);
            }
        }

        public void UserIDChanged([In] string strUserID)
        {
            if (this.m_UserIDChangedDelegate != null)
            {
                this.m_UserIDChangedDelegate(strUserID);
            }
        }

        /// <summary>
        /// No range check is made on mode or index values here; whatever int the component sends,
        /// negative ones included, goes to the handler as is.
        /// </summary>
        public void ShutterModeChanged([In] int lModeIndex)
        {
            if (this.m_ShutterModeChangedDelegate != null)
            {
                this.m_ShutterModeChangedDelegate(lModeIndex);
            }
        }

        public void ShutterSpeedChanged([In] int lShutterSpeed)
        {
            if (this.m_ShutterSpeedChangedDelegate != null)
            {
                this.m_ShutterSpeedChangedDelegate(lShutterSpeed);
            }
        }

        public void ProgrammableExposureChanged([In] int lProgrammableExposure)
        {
            if (this.m_ProgrammableExposureChangedDelegate != null)
            {
                this.m_ProgrammableExposureChangedDelegate(lProgrammableExposure);
            }
        }

        public void TriggerModeChanged([In] int lModeIndex)
        {
            if (this.m_TriggerModeChangedDelegate != null)
            {
                this.m_TriggerModeChangedDelegate(lModeIndex);
            }
        }

        public void TriggerPolarityChanged([In] int lPolarity)
        {
            if (this.m_TriggerPolarityChangedDelegate != null)
            {
                this.m_TriggerPolarityChangedDelegate(lPolarity);
            }
        }

        public void TriggerInputChanged([In] int lTriggerInput)
        {
            if (this.m_TriggerInputChangedDelegate != null)
            {
                this.m_TriggerInputChangedDelegate(lTriggerInput);
            }
        }

        /// <summary>
        /// The bit count goes to the handler without any conversion.
        /// </summary>
        public void BitAllocationChanged([In] int lNewBits)
        {
            if (this.m_BitAllocationChangedDelegate != null)
            {
                this.m_BitAllocationChangedDelegate(lNewBits);
            }
        }

        public void ScanFormatChanged([In] int lFormatIndex)
        {
            if (this.m_ScanFormatChangedDelegate != null)
            {
                this.m_ScanFormatChangedDelegate(lFormatIndex);
            }
        }

        public void VBinningChanged([In] int lNewVBinningMode)
        {
            if (this.m_VBinningChangedDelegate != null)
            {
                this.m_VBinningChangedDelegate(lNewVBinningMode);
            }
        }

        public void GainLevelChanged([In] int lNewGainLevel)
        {
            if (this.m_GainLevelChangedDelegate != null)
            {
                this.m_GainLevelChangedDelegate(lNewGainLevel);
            }
        }

        /// <summary>
        /// Like each single-value method, this checks and calls only its own field; setting a
        /// handler for another event does not make this one fire.
        /// </summary>
        public void BlackLevelChanged([In] int lNewBlackLevel)
        {
            if (this.m_BlackLevelChangedDelegate != null)
            {
                this.m_BlackLevelChangedDelegate(lNewBlackLevel);
            }
        }

        /// <summary>
        /// This is the only event with three values, and they reach the delegate in the same order:
        /// the test's Notify with 7, -8 and 9 records "EEPROMAreaChanged 7 -8 9", negative offset
        /// included.
        /// </summary>
        public void EEPROMAreaChanged([In] int lAreaNo, [In] int lOffset, [In] int lData)
        {
            if (this.m_EEPROMAreaChangedDelegate != null)
            {
                this.m_EEPROMAreaChangedDelegate(lAreaNo, lOffset, lData);
            }
        }
    }
}
