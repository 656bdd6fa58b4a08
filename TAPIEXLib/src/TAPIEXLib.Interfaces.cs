/*
 * Declares the interface surface of the TAPI control that the dialer uses: the control itself, its
 * lines and calls, two event sets, and the constants those events carry. The control's event set
 * holds everything the line-group set does, plus control-wide notifications (debug, error, info,
 * phone events, make-call requests and line replies). Those extra notifications take no call or
 * line, or take a phone instead. With these members a caller gets a line through Lines or
 * GetLineFromDeviceID, opens it, places a call with MakeCall, and drives that call (playback,
 * recording, drop) while events report its progress. The partial classes at the end declare
 * property accessors whose bodies the runtime supplies.
 */
namespace TAPIEXLib
{
    using System.Collections;
    using System.Runtime.CompilerServices;

    // The interfaces behind the interop classes, with the members the dialer calls, and the
    // TAPI constants the events name (values as in TAPI's public tapi.h).
    public interface ITAPIEx
    {
        /// <summary>
        /// Reports its outcome as a bool rather than by throwing, so a false result has to be
        /// checked by the caller.
        /// </summary>
        bool initialize();
        /// <summary>
        /// TAPILines is enumerable only through the non-generic IEnumerable, so foreach yields
        /// object and each item needs a cast to TAPILine; enumeration is the only thing it offers
        /// here.
        /// </summary>
        TAPILines Lines { get; }
        TAPILine GetLineFromDeviceID(int DeviceID);
        string WavePlayDeviceClass { get; set; }
        string WaveRecordDeviceClass { get; set; }
    }
    /// <summary>
    /// TAPIExCtl adds no members; it lets a variable typed by the control's name call every ITAPIEx
    /// member. The same pairing repeats below for line, lines, call and the other types.
    /// </summary>
    public interface TAPIExCtl : ITAPIEx { }
    /// <summary>
    /// This interface is empty, so a reference of this type offers no members at all.
    /// </summary>
    public interface _ITAPIExEvents_Event { }

    /// <summary>
    /// A class implementing this interface must supply all 45 methods, including the ones it
    /// ignores, because the interface provides no default bodies.
    /// </summary>
    public interface _ITAPIExEvents
    {
        void OnRing(TAPICall m_Call, int ringCount);
        void OnDTMF(TAPICall m_Call, int keyCode, TAPI_DIGITMODE digitMode, int tickCount);
        void OnDTMFTimeOut(TAPICall m_Call);
        void OnConnected(TAPICall m_Call, LINECONNECTEDMODE connectedMode);
        void OnIdle(TAPICall m_Call);
        void OnDebug(string msg);
        void OnError(int errCode, string errString);
        void OnDisConnected(TAPICall m_Call, LINEDISCONNECTMODE disconnectedMode);
        /// <summary>
        /// The new state arrives here as TAPI_CALLSTATE, while ITAPICall.CallState is an int, so
        /// comparing the two needs an explicit cast.
        /// </summary>
        void OnCallStateChange(TAPICall m_Call, TAPI_CALLSTATE newState);
        void OnCallerID(TAPICall m_Call, string callerName, string callerNumber);
        void OnHold(TAPICall m_Call);
        void OnInfo(int infoCode, string infoString);
        void OnGenerateComplete(TAPICall m_Call, int done);
        void OnMonitorMedia(TAPICall m_Call, LINEMEDIAMODE mediaMode);
        void OnPlayBackComplete(TAPICall m_Call);
        void OnNewCall(TAPICall m_Call);
        void OnRecordComplete(TAPICall m_Call);
        void OnBusy(TAPICall m_Call, LINEBUSYMODE busyMode);
        void OnDialTone(TAPICall m_Call, LINEDIALTONEMODE dialtoneMode);
        void OnOffering(TAPICall m_Call, LINEOFFERINGMODE offeringMode);
        void OnRecordTimeOut(TAPICall m_Call);
        void OnSpeakState(TAPICall m_Call, TTS_SPEAK_STATE newState);
        void OnSpeechRecognition(TAPICall m_Call, SR_EVENT_TYPE iEvent, string sResult);
        void OnCallInfoChanged(TAPICall m_Call, LINECALLINFOSTATE callInfoState);
        void OnSetupTransferExComplete(TAPILine line, int resultCode, int requestID);
        /// <summary>
        /// The digits come with a LINEGATHERTERM value naming the condition that ended collection,
        /// for example GATHERTERM_TERMDIGIT (0x2) or GATHERTERM_FIRSTTIMEOUT (0x4).
        /// </summary>
        void OnGatherDigitsTerminated(TAPICall m_Call, string gatheredDigits, LINEGATHERTERM terminateReason);
        void OnSilence(TAPICall m_Call);
        void OnWaveInBuffer(TAPICall m_Call);
        void OnWaveOutBuffer(TAPICall m_Call, int bufferSize);
        void OnPhoneDevSpecific(TAPIPhone m_Phone, int lParam1, int lParam2, int lParam3);
        void OnDevSpecific(TAPICall m_Call, TAPILine m_Line, int lParam1, int lParam2, int lParam3);
        void OnDevSpecificFeature(TAPILine m_Line, int lParam1, int lParam2, int lParam3);
        void OnRequestMakeCall(string destAddress, string appName, string calledParty, string comment);
        void OnDataPassThrough(TAPICall m_Call, int cbBytesRead);
        void OnDeviceStateChanged(TAPILine m_Line, LINEDEVSTATE deviceState);
        void OnSilenceStart(TAPICall m_Call, int starttime);
        void OnSilenceEnd(TAPICall m_Call, int endtime, int duration);
        void OnFrequencyDetected(TAPICall m_Call, double frequency, double secondFreq, int starttime, int duration);
        void OnFrequencyData(TAPICall m_Call);
        void OnPhoneStateChanged(TAPIPhone m_Phone, PHONESTATE pHONESTATE, int stateDetails);
        void OnTTYDetection(TAPICall m_Call, int recvChar);
        void OnLineReply(int iRequstID, int iStatus);
        void OnToneDetected(TAPICall m_Call, int appSpecific);
        void OnEndCall(TAPILine m_Line);
        void OnSpecialInfo(TAPICall m_Call, LINESPECIALINFO infoMode);
    }

    /// <summary>
    /// Each of its 38 methods has the same signature as the matching _ITAPIExEvents method and
    /// appears in the same order, so one handler body can serve both sets.
    /// </summary>
    public interface _ILineGroupEvents
    {
        void OnRing(TAPICall m_Call, int ringCount);
        void OnDTMF(TAPICall m_Call, int keyCode, TAPI_DIGITMODE digitMode, int tickCount);
        void OnDTMFTimeOut(TAPICall m_Call);
        void OnConnected(TAPICall m_Call, LINECONNECTEDMODE connectedMode);
        void OnIdle(TAPICall m_Call);
        void OnDisConnected(TAPICall m_Call, LINEDISCONNECTMODE disconnectedMode);
        void OnCallStateChange(TAPICall m_Call, TAPI_CALLSTATE newState);
        void OnCallerID(TAPICall m_Call, string callerName, string callerNumber);
        void OnHold(TAPICall m_Call);
        void OnGenerateComplete(TAPICall m_Call, int done);
        void OnMonitorMedia(TAPICall m_Call, LINEMEDIAMODE mediaMode);
        void OnPlayBackComplete(TAPICall m_Call);
        void OnNewCall(TAPICall m_Call);
        void OnRecordComplete(TAPICall m_Call);
        void OnBusy(TAPICall m_Call, LINEBUSYMODE busyMode);
        void OnDialTone(TAPICall m_Call, LINEDIALTONEMODE dialtoneMode);
        void OnOffering(TAPICall m_Call, LINEOFFERINGMODE offeringMode);
        void OnRecordTimeOut(TAPICall m_Call);
        void OnSpeakState(TAPICall m_Call, TTS_SPEAK_STATE newState);
        void OnSpeechRecognition(TAPICall m_Call, SR_EVENT_TYPE iEvent, string sResult);
        void OnCallInfoChanged(TAPICall m_Call, LINECALLINFOSTATE callInfoState);
        void OnSetupTransferExComplete(TAPILine line, int resultCode, int requestID);
        void OnGatherDigitsTerminated(TAPICall m_Call, string gatheredDigits, LINEGATHERTERM terminateReason);
        void OnSilence(TAPICall m_Call);
        void OnWaveInBuffer(TAPICall m_Call);
        void OnWaveOutBuffer(TAPICall m_Call, int bufferSize);
        void OnDevSpecific(TAPICall m_Call, TAPILine m_Line, int lParam1, int lParam2, int lParam3);
        void OnDevSpecificFeature(TAPILine m_Line, int lParam1, int lParam2, int lParam3);
        void OnDataPassThrough(TAPICall m_Call, int cbBytesRead);
        void OnDeviceStateChanged(TAPILine m_Line, LINEDEVSTATE deviceState);
        void OnSilenceStart(TAPICall m_Call, int starttime);
        void OnSilenceEnd(TAPICall m_Call, int endtime, int duration);
        void OnFrequencyDetected(TAPICall m_Call, double frequency, double secondFreq, int starttime, int duration);
        void OnFrequencyData(TAPICall m_Call);
        void OnTTYDetection(TAPICall m_Call, int recvChar);
        void OnToneDetected(TAPICall m_Call, int appSpecific);
        void OnEndCall(TAPILine m_Line);
        void OnSpecialInfo(TAPICall m_Call, LINESPECIALINFO infoMode);
    }

    public interface LineDevCaps
    {
        int GenerateDigitModes { get; }
        int MonitorDigitModes { get; }
    }

    public interface ITAPILine
    {
        LineDevCaps Caps { get; }
        string DeviceName { get; }
        int DeviceID { get; }
        /// <summary>
        /// Opened is an int, not a bool, so a test on it has to compare numerically.
        /// </summary>
        int Opened { get; }
        bool Open();
        void Close();
        TAPICall MakeCall(string PhoneNumber);
    }
    public interface TAPILine : ITAPILine { }
    public interface ITAPILines : IEnumerable { }
    public interface TAPILines : ITAPILines { }

    public interface ITAPICall
    {
        int CallState { get; }
        string CallStateString { get; }
        int DTMF_TimeOut { get; set; }
        void Drop();
        bool PlaybackFile(string FileName);
        void StopPlayBack();
        bool Record(string FileName);
        void StopRecord();
    }
    public interface TAPICall : ITAPICall { }
    /// <summary>
    /// The empty interfaces below declare no members: values of these types can be passed around
    /// and compared, but nothing can be called on them through these declarations.
    /// </summary>
    public interface ITAPICalls { }
    public interface TAPICalls : ITAPICalls { }
    public interface ITAPIAddress { }
    public interface TAPIAddress : ITAPIAddress { }
    public interface ITAPIPhone { }
    public interface TAPIPhone : ITAPIPhone { }
    public interface ITAPIPhones { }
    public interface TAPIPhones : ITAPIPhones { }
    public interface IWaveFormat { }
    public interface WaveFormat : IWaveFormat { }
    public interface IMemoryBuffers { }
    public interface MemoryBuffers : IMemoryBuffers { }
    public interface MemoryBuffer { }
    public interface AddressTranslationInfo { }

    /// <summary>
    /// Each member is a single bit, doubling from 0x2; no member has the value 0x1 or 0, so those
    /// values, though legal for the enum type, print as numbers. The enum has no [Flags] attribute,
    /// so a combined value such as 0xC (INTERACTIVEVOICE 0x4 | AUTOMATEDVOICE 0x8) also prints as
    /// 12. Test such values with (mode &amp; X) != 0 rather than ==.
    /// </summary>
    public enum LINEMEDIAMODE { MEDIAMODE_UNKNOWN = 0x2, MEDIAMODE_INTERACTIVEVOICE = 0x4, MEDIAMODE_AUTOMATEDVOICE = 0x8, MEDIAMODE_DATAMODEM = 0x10, MEDIAMODE_G3FAX = 0x20, MEDIAMODE_TDD = 0x40, MEDIAMODE_G4FAX = 0x80, MEDIAMODE_DIGITALDATA = 0x100, MEDIAMODE_TELETEX = 0x200, MEDIAMODE_VIDEOTEX = 0x400, MEDIAMODE_TELEX = 0x800, MEDIAMODE_MIXED = 0x1000, MEDIAMODE_ADSI = 0x2000, MEDIAMODE_VOICEVIEW = 0x4000, MEDIAMODE_VIDEO = 0x8000 }
    public enum LINESPECIALINFO { SPECIALINFO_NOCIRCUIT = 0x1, SPECIALINFO_CUSTIRREG = 0x2, SPECIALINFO_REORDER = 0x4, SPECIALINFO_UNKNOWN = 0x8, SPECIALINFO_UNAVAIL = 0x10 }
    public enum LINEGATHERTERM { GATHERTERM_BUFFERFULL = 0x1, GATHERTERM_TERMDIGIT = 0x2, GATHERTERM_FIRSTTIMEOUT = 0x4, GATHERTERM_INTERTIMEOUT = 0x8, GATHERTERM_CANCEL = 0x10 }
    /// <summary>
    /// The highest member, CALLINFOSTATE_CALLDATA = 0x40000000, is bit 30, the top bit an int-based
    /// enum can hold as a positive literal. 0x80000000 would not fit the default int underlying
    /// type without a cast.
    /// </summary>
    public enum LINECALLINFOSTATE { CALLINFOSTATE_OTHER = 0x1, CALLINFOSTATE_DEVSPECIFIC = 0x2, CALLINFOSTATE_BEARERMODE = 0x4, CALLINFOSTATE_RATE = 0x8, CALLINFOSTATE_MEDIAMODE = 0x10, CALLINFOSTATE_APPSPECIFIC = 0x20, CALLINFOSTATE_CALLID = 0x40, CALLINFOSTATE_RELATEDCALLID = 0x80, CALLINFOSTATE_ORIGIN = 0x100, CALLINFOSTATE_REASON = 0x200, CALLINFOSTATE_COMPLETIONID = 0x400, CALLINFOSTATE_NUMOWNERINCR = 0x800, CALLINFOSTATE_NUMOWNERDECR = 0x1000, CALLINFOSTATE_NUMMONITORS = 0x2000, CALLINFOSTATE_TRANSLATEOPTIONS = 0x4000, CALLINFOSTATE_CALLERID = 0x8000, CALLINFOSTATE_CALLEDID = 0x10000, CALLINFOSTATE_CONNECTEDID = 0x20000, CALLINFOSTATE_REDIRECTIONID = 0x40000, CALLINFOSTATE_REDIRECTINGID = 0x80000, CALLINFOSTATE_DISPLAY = 0x100000, CALLINFOSTATE_USERUSERINFO = 0x200000, CALLINFOSTATE_HIGHLEVELCOMP = 0x400000, CALLINFOSTATE_LOWLEVELCOMP = 0x800000, CALLINFOSTATE_CHARGINGINFO = 0x1000000, CALLINFOSTATE_TERMINAL = 0x2000000, CALLINFOSTATE_DIALPARAMS = 0x4000000, CALLINFOSTATE_MONITORMODES = 0x8000000, CALLINFOSTATE_TREATMENT = 0x10000000, CALLINFOSTATE_QOS = 0x20000000, CALLINFOSTATE_CALLDATA = 0x40000000 }
    public enum LINEDEVSTATE { DEVSTATE_OTHER = 0x1, DEVSTATE_RINGING = 0x2, DEVSTATE_CONNECTED = 0x4, DEVSTATE_DISCONNECTED = 0x8, DEVSTATE_MSGWAITON = 0x10, DEVSTATE_MSGWAITOFF = 0x20, DEVSTATE_INSERVICE = 0x40, DEVSTATE_OUTOFSERVICE = 0x80, DEVSTATE_MAINTENANCE = 0x100, DEVSTATE_OPEN = 0x200, DEVSTATE_CLOSE = 0x400, DEVSTATE_NUMCALLS = 0x800, DEVSTATE_NUMCOMPLETIONS = 0x1000, DEVSTATE_TERMINALS = 0x2000, DEVSTATE_ROAMMODE = 0x4000, DEVSTATE_BATTERY = 0x8000, DEVSTATE_SIGNAL = 0x10000, DEVSTATE_DEVSPECIFIC = 0x20000, DEVSTATE_REINIT = 0x40000, DEVSTATE_LOCK = 0x80000, DEVSTATE_CAPSCHANGE = 0x100000, DEVSTATE_CONFIGCHANGE = 0x200000, DEVSTATE_TRANSLATECHANGE = 0x400000, DEVSTATE_COMPLCANCEL = 0x800000, DEVSTATE_REMOVED = 0x1000000 }
    public enum LINECALLPRIVILEGE { CALLPRIVILEGE_NONE = 0x1, CALLPRIVILEGE_MONITOR = 0x2, CALLPRIVILEGE_OWNER = 0x4 }
    public enum LINETRANSLATEOPTION { TRANSLATEOPTION_CARDOVERRIDE = 0x1, TRANSLATEOPTION_CANCELCALLWAITING = 0x2, TRANSLATEOPTION_FORCELOCAL = 0x4, TRANSLATEOPTION_FORCELD = 0x8 }
    public enum LINEDEVSTATUSFLAGS { DEVSTATUSFLAGS_CONNECTED = 0x1, DEVSTATUSFLAGS_MSGWAIT = 0x2, DEVSTATUSFLAGS_INSERVICE = 0x4, DEVSTATUSFLAGS_LOCKED = 0x8 }

    public partial class TAPIExCtlClass
    {
        /// <summary>
        /// These accessors are extern with MethodImplOptions.InternalCall and
        /// MethodCodeType.Runtime, so they have no C# body and the runtime supplies their
        /// implementation. Being virtual, they can be overridden in a derived class.
        /// </summary>
        public virtual extern TAPILines Lines { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern string WavePlayDeviceClass { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }
        public virtual extern string WaveRecordDeviceClass { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }
    }

    public partial class TAPILineClass
    {
        public virtual extern LineDevCaps Caps { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern string DeviceName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern int DeviceID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern int Opened { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
    }

    public partial class TAPICallClass
    {
        public virtual extern int CallState { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern string CallStateString { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
        public virtual extern int DTMF_TimeOut { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] set; }
    }
}
