/*
 * Declares the managed view of a COM camera component: the outgoing interface the component calls
 * to report changes, a managed event interface that mirrors it, two fixed-layout structures, the
 * default and coclass interfaces with their creatable class, and one delegate type per
 * notification. Notifications come from the component through _DXElvimexCamEvents. Managed code
 * subscribes through _DXElvimexCamEvents_Event, whose ComEventInterface attribute sends each add
 * and remove to _DXElvimexCamEvents_EventProvider. Every outgoing method has an event of the same
 * name and a delegate with the same parameter list, so adding or changing a notification means
 * changing all three together.
 */
namespace XElvimexCM140MCLLib
{
    using System.Runtime.InteropServices;
    /// <summary>
    /// A sink object must implement this interface before it can be advised on the component's
    /// connection point. FDual means members can be reached through the vtable as well as through
    /// IDispatch, so the declaration order is part of the contract and must not be rearranged.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("D10759C6-E5A5-46A2-89A6-4697FA635796")]
    [ComImport]
    public interface _DXElvimexCamEvents
    {
        /// <summary>
        /// Each method passes the value after the change, not the previous one; the bool methods
        /// carry a single flag such as whether the camera is online.
        /// </summary>
        void OnlineStatusChanged([In] bool IsCameraOnLine);
        void SynchronizationStatusChanged([In] bool IsCameraOnSynchronized);
        void SendingToCameraStatusChanged([In] bool bSending);
        void ReceivingFromCameraStatusChanged([In] bool bReceiving);
        void CommPortChanged([In] int lPortID);
        /// <summary>
        /// With no MarshalAs attribute, a string parameter on a COM interface defaults to BSTR,
        /// which matches the explicit BStr on the ModelNameChanged delegate.
        /// </summary>
        void ModelNameChanged([In] string strModelName);
        void CameraIDChanged([In] string strCameraID);
        void FirmwareVersionChanged([In] string strFirmwareVersion);
        void UserIDChanged([In] string strUserID);
        /// <summary>
        /// The int parameters arrive as raw 32-bit values from the component; no range or
        /// enumeration is checked on the managed side.
        /// </summary>
        void ShutterModeChanged([In] int lModeIndex);
        void ShutterSpeedChanged([In] int lShutterSpeed);
        void ProgrammableExposureChanged([In] int lProgrammableExposure);
        void TriggerModeChanged([In] int lModeIndex);
        void TriggerPolarityChanged([In] int lPolarity);
        void TriggerInputChanged([In] int lTriggerInput);
        void BitAllocationChanged([In] int lNewBits);
        void ScanFormatChanged([In] int lFormatIndex);
        void VBinningChanged([In] int lNewVBinningMode);
        void GainLevelChanged([In] int lNewGainLevel);
        void BlackLevelChanged([In] int lNewBlackLevel);
        /// <summary>
        /// The only notification with three values, passed as area number, offset and data in that
        /// order; the matching delegate uses the same order, so the two must change together.
        /// </summary>
        void EEPROMAreaChanged([In] int lAreaNo, [In] int lOffset, [In] int lData);
    }
    /// <summary>
    /// Managed events that match the outgoing methods one for one. ComEventInterface names
    /// _DXElvimexCamEvents as the source interface and _DXElvimexCamEvents_EventProvider as the
    /// class the runtime creates to handle += and -= on a COM object seen through this interface.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FAppObject | TypeLibTypeFlags.FDispatchable)]
    [Guid("A2BD28FD-0ADC-43AF-A4F9-2B36675A685D")]
    [ComImport]
    [ComEventInterface(typeof(_DXElvimexCamEvents), typeof(_DXElvimexCamEvents_EventProvider))]
    public interface _DXElvimexCamEvents_Event
    {
        /// <summary>
        /// Each event's delegate type has the same parameters as the outgoing method of the same
        /// name, so a handler receives exactly what the component sent.
        /// </summary>
        event _DXElvimexCamEvents_OnlineStatusChangedEventHandler OnlineStatusChanged;
        event _DXElvimexCamEvents_SynchronizationStatusChangedEventHandler SynchronizationStatusChanged;
        event _DXElvimexCamEvents_SendingToCameraStatusChangedEventHandler SendingToCameraStatusChanged;
        event _DXElvimexCamEvents_ReceivingFromCameraStatusChangedEventHandler ReceivingFromCameraStatusChanged;
        event _DXElvimexCamEvents_CommPortChangedEventHandler CommPortChanged;
        event _DXElvimexCamEvents_ModelNameChangedEventHandler ModelNameChanged;
        event _DXElvimexCamEvents_CameraIDChangedEventHandler CameraIDChanged;
        event _DXElvimexCamEvents_FirmwareVersionChangedEventHandler FirmwareVersionChanged;
        event _DXElvimexCamEvents_UserIDChangedEventHandler UserIDChanged;
        event _DXElvimexCamEvents_ShutterModeChangedEventHandler ShutterModeChanged;
        event _DXElvimexCamEvents_ShutterSpeedChangedEventHandler ShutterSpeedChanged;
        event _DXElvimexCamEvents_ProgrammableExposureChangedEventHandler ProgrammableExposureChanged;
        event _DXElvimexCamEvents_TriggerModeChangedEventHandler TriggerModeChanged;
        event _DXElvimexCamEvents_TriggerPolarityChangedEventHandler TriggerPolarityChanged;
        event _DXElvimexCamEvents_TriggerInputChangedEventHandler TriggerInputChanged;
        event _DXElvimexCamEvents_BitAllocationChangedEventHandler BitAllocationChanged;
        event _DXElvimexCamEvents_ScanFormatChangedEventHandler ScanFormatChanged;
        event _DXElvimexCamEvents_VBinningChangedEventHandler VBinningChanged;
        event _DXElvimexCamEvents_GainLevelChangedEventHandler GainLevelChanged;
        event _DXElvimexCamEvents_BlackLevelChangedEventHandler BlackLevelChanged;
        event _DXElvimexCamEvents_EEPROMAreaChangedEventHandler EEPROMAreaChanged;
    }
    /// <summary>
    /// Sequential layout with Pack=4 keeps the fields in declaration order on 4-byte boundaries.
    /// Both enum fields are int-sized, so the four fields take 4 + 4 + 4 + 4 = 16 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=4), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("FA710692-1C47-408E-B7EA-49287296A6CE")]
    public struct DAutoFunction
    {
        /// <summary>
        /// One enum type serves both the exposure mode and the white-balance mode.
        /// </summary>
        public __Enum_DXElvimexCamInterface__EAWMode_Alias AEMode;
        public int AEPeakRatio;
        public __Enum_DXElvimexCamInterface__EAWMode_Alias AWBMode;
        public int AWBPeakRatio;
    }
    /// <summary>
    /// Starts with the same four fields as DAutoFunction in the same order, so its first 16 bytes
    /// line up with that structure. Three more int-sized fields bring it to 28 bytes. Its Guid is
    /// different from DAutoFunction's, so each structure keeps its own type id.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi, Pack=4), Guid("FA710691-1C47-408E-B7EA-49287296A6CE"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public struct DAutoFunction_NUC
    {
        public __Enum_DXElvimexCamInterface__EAWMode_Alias AEMode;
        public int AEPeakRatio;
        public __Enum_DXElvimexCamInterface__EAWMode_Alias AWBMode;
        public int AWBPeakRatio;
        public int BrightMode;
        public int BrightFreeze;
        /// <summary>
        /// An int-sized enum, which keeps the 4-byte stride of the fields before it.
        /// </summary>
        public __DXElvimexCamInterface_EColorGain_Alias ColorGain;
    }
    /// <summary>
    /// Mode of the auto-exposure and auto-white-balance functions, as the component defines it.
    /// </summary>
    public enum __Enum_DXElvimexCamInterface__EAWMode_Alias
    {
    }
    /// <summary>
    /// Colour gain setting of DAutoFunction_NUC, as the component defines it.
    /// </summary>
    public enum __DXElvimexCamInterface_EColorGain_Alias
    {
    }
    /// <summary>
    /// The component's default interface. DXElvimexCam carries its id.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("3D738589-091E-4A4A-AD02-E40C4E75DEB9"), ComImport]
    public interface _DXElvimexCam
    {
    }
    /// <summary>
    /// CoClass lets callers write new DXElvimexCam() and get an instance of DXElvimexCamClass
    /// created through COM.
    /// </summary>
    [CoClass(typeof(DXElvimexCamClass)), TypeLibType(TypeLibTypeFlags.FAppObject | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("3D738589-091E-4A4A-AD02-E40C4E75DEB9"), ComImport]
    public interface DXElvimexCam : _DXElvimexCam
    {
    }
    /// <summary>
    /// ComImport class whose Guid is the class id COM activates when new DXElvimexCam() runs. The
    /// runtime creates the object through COM, so the class declares no members of its own.
    /// </summary>
    [Guid("26118D8F-DEBE-403F-98EB-157C99D59058"), ComImport]
    public class DXElvimexCamClass
    {
    }
    /// <summary>
    /// One delegate per notification, each with a fixed Guid of its own.
    /// </summary>
    [Guid("E8851843-C798-4074-8E5C-59A11BD30E6F")]
    public delegate void _DXElvimexCamEvents_OnlineStatusChangedEventHandler([In] bool IsCameraOnLine);
    [Guid("8FDF79DE-E859-4A53-9615-8563A0E3B808")]
    public delegate void _DXElvimexCamEvents_SynchronizationStatusChangedEventHandler([In] bool IsCameraOnSynchronized);
    [Guid("7DD6CDB3-35CB-4C09-B7F5-E959E404D31A")]
    public delegate void _DXElvimexCamEvents_SendingToCameraStatusChangedEventHandler([In] bool bSending);
    [Guid("05DB3CA1-2E55-4C4C-B8B0-7A9D75A8D631")]
    public delegate void _DXElvimexCamEvents_ReceivingFromCameraStatusChangedEventHandler([In] bool bReceiving);
    [Guid("8E43DEA6-6BA5-42FE-A30E-234061C35179")]
    public delegate void _DXElvimexCamEvents_CommPortChangedEventHandler([In] int lPortID);
    /// <summary>
    /// The string arrives from COM as a BSTR and is converted to a managed string before the
    /// handler runs.
    /// </summary>
    [Guid("4FF07302-8171-48DB-854E-F7B248C1C33A")]
    public delegate void _DXElvimexCamEvents_ModelNameChangedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string strModelName);
    [Guid("FC0E7C5F-E37E-4B05-B984-D9D5B467C9BD")]
    public delegate void _DXElvimexCamEvents_CameraIDChangedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string strCameraID);
    [Guid("6147D070-1261-4AFE-AB92-B7497B7E50D9")]
    public delegate void _DXElvimexCamEvents_FirmwareVersionChangedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string strFirmwareVersion);
    [Guid("C920B070-0747-4110-9F50-8F39AD67B73B")]
    public delegate void _DXElvimexCamEvents_UserIDChangedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string strUserID);
    [Guid("953795F7-F5F1-4AD3-898B-E894FEB723CD")]
    public delegate void _DXElvimexCamEvents_ShutterModeChangedEventHandler([In] int lModeIndex);
    [Guid("7D8BD576-7DEC-4E55-A8BD-39C4182C2956")]
    public delegate void _DXElvimexCamEvents_ShutterSpeedChangedEventHandler([In] int lShutterSpeed);
    [Guid("DD064C18-E051-44C7-9E08-5D5BBFB68CDD")]
    public delegate void _DXElvimexCamEvents_ProgrammableExposureChangedEventHandler([In] int lProgrammableExposure);
    [Guid("0608F64C-5A05-4D68-BDD9-6CD5FE5233BF")]
    public delegate void _DXElvimexCamEvents_TriggerModeChangedEventHandler([In] int lModeIndex);
    [Guid("0C82246E-0DF7-4C70-8BA3-97D03BE5B988")]
    public delegate void _DXElvimexCamEvents_TriggerPolarityChangedEventHandler([In] int lPolarity);
    [Guid("582FA629-583A-4959-8154-FEC0FFC60F52")]
    public delegate void _DXElvimexCamEvents_TriggerInputChangedEventHandler([In] int lTriggerInput);
    [Guid("BFC0F197-1704-4D89-9A72-E2C18FA5A351")]
    public delegate void _DXElvimexCamEvents_BitAllocationChangedEventHandler([In] int lNewBits);
    [Guid("78F351D4-F47B-40DC-AFE1-19D75FA242D2")]
    public delegate void _DXElvimexCamEvents_ScanFormatChangedEventHandler([In] int lFormatIndex);
    [Guid("F35FD47E-C370-43B2-80F1-F6721036E14E")]
    public delegate void _DXElvimexCamEvents_VBinningChangedEventHandler([In] int lNewVBinningMode);
    [Guid("55AEA68F-5D27-4483-A8CD-31FCD23C9400")]
    public delegate void _DXElvimexCamEvents_GainLevelChangedEventHandler([In] int lNewGainLevel);
    [Guid("905E8638-265B-4777-9404-BC553B260F65")]
    public delegate void _DXElvimexCamEvents_BlackLevelChangedEventHandler([In] int lNewBlackLevel);
    /// <summary>
    /// The parameter order matches EEPROMAreaChanged on the outgoing interface: area number,
    /// offset, then data.
    /// </summary>
    [Guid("BD7D217E-CABF-4C3D-8E7A-C62774B00E9C")]
    public delegate void _DXElvimexCamEvents_EEPROMAreaChangedEventHandler([In] int lAreaNo, [In] int lOffset, [In] int lData);
}
