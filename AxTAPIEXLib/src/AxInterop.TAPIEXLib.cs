#pragma warning disable 1591

namespace AxTAPIEXLib {
    
    
    /// <summary>
    ///_ITAPIExEvents_OnRingEvent
    ///</summary>
    public class _ITAPIExEvents_OnRingEvent {
        /// <summary>
        /// The call reference is stored as passed, and null is accepted. The field is public and
        /// writable, so any code holding the same instance sees a later reassignment.
        /// </summary>
        public TAPIEXLib.TAPICall m_Call;
        /// <summary>
        /// Stored with no range check, so zero or a negative count is kept. For example, passing 3
        /// leaves ringCount at 3.
        /// </summary>
        public int ringCount;
        /// <summary>
        /// The parameters share the field names, so the body must qualify each target with this. An
        /// unqualified m_Call = m_Call would assign the parameter to itself and leave the field
        /// null.
        /// </summary>
        public _ITAPIExEvents_OnRingEvent(TAPIEXLib.TAPICall m_Call, int ringCount) {
            this.m_Call = m_Call;
            this.ringCount = ringCount;
        }
    }
    
    /// <summary>
    ///_ITAPIExEvents_OnDTMFEvent
    ///</summary>
    public class _ITAPIExEvents_OnDTMFEvent {
        public TAPIEXLib.TAPICall m_Call;
        public int keyCode;
        /// <summary>
        /// The field is typed as an enum, but C# allows any int to be cast to an enum type, so an
        /// undefined value is stored unchanged and readers should not assume it matches a named
        /// member.
        /// </summary>
        public TAPIEXLib.TAPI_DIGITMODE digitMode;
        /// <summary>
        /// Copied as a plain int with no unit conversion, so readers must interpret it the same way
        /// the creator did.
        /// </summary>
        public int tickCount;
        public _ITAPIExEvents_OnDTMFEvent(TAPIEXLib.TAPICall m_Call, int keyCode, TAPIEXLib.TAPI_DIGITMODE digitMode, int tickCount) {
            this.m_Call = m_Call;
            this.keyCode = keyCode;
            this.digitMode = digitMode;
            this.tickCount = tickCount;
        }
    }
    
    /// <summary>
    ///_ITAPIExEvents_OnDTMFTimeOutEvent
    ///</summary>
    public class _ITAPIExEvents_OnDTMFTimeOutEvent {
        public TAPIEXLib.TAPICall m_Call;
        /// <summary>
        /// Only the call reference is captured here, so any further detail about the event must
        /// come from somewhere other than this object.
        /// </summary>
        public _ITAPIExEvents_OnDTMFTimeOutEvent(TAPIEXLib.TAPICall m_Call) {
            this.m_Call = m_Call;
        }
    }
    
    /// <summary>
    ///_ITAPIExEvents_OnConnectedEvent
    ///</summary>
    public class _ITAPIExEvents_OnConnectedEvent {
        public TAPIEXLib.TAPICall m_Call;
        /// <summary>
        /// The same enum caveat applies: the constructor copies any value, defined or not.
        /// </summary>
        public TAPIEXLib.LINECONNECTEDMODE connectedMode;
        public _ITAPIExEvents_OnConnectedEvent(TAPIEXLib.TAPICall m_Call, TAPIEXLib.LINECONNECTEDMODE connectedMode) {
            this.m_Call = m_Call;
            this.connectedMode = connectedMode;
        }
    }
    
    /// <summary>
    ///_ITAPIExEvents_OnIdleEvent
    ///</summary>
    public class _ITAPIExEvents_OnIdleEvent {
        public TAPIEXLib.TAPICall m_Call;
        public _ITAPIExEvents_OnIdleEvent(TAPIEXLib.TAPICall m_Call) {
            this.m_Call = m_Call;
        }
    }
    
    /// <summary>
    ///_ITAPIExEvents_OnDebugEvent
    ///</summary>
    public class _ITAPIExEvents_OnDebugEvent {
        /// <summary>
        /// The only payload is this string, and null or empty text is kept as given.
        /// </summary>
        public string msg;
        public _ITAPIExEvents_OnDebugEvent(string msg) {
            this.msg = msg;
        }
    }
    
    /// <summary>
    ///_ITAPIExEvents_OnErrorEvent
    ///</summary>
    public class _ITAPIExEvents_OnErrorEvent {
        public int errCode;
        public string errString;
        /// <summary>
        /// No call reference is carried, so this object alone does not tie the error to any call.
        /// Both values are stored unchecked.
        /// </summary>
        public _ITAPIExEvents_OnErrorEvent(int errCode, string errString) {
            this.errCode = errCode;
            this.errString = errString;
        }
    }
    
    /// <summary>
    ///_ITAPIExEvents_OnDisConnectedEvent
    ///</summary>
    public class _ITAPIExEvents_OnDisConnectedEvent {
        public TAPIEXLib.TAPICall m_Call;
        /// <summary>
        /// This field is named disconnectedMode while its class spells DisConnected, so searches
        /// must use each spelling as it stands.
        /// </summary>
        public TAPIEXLib.LINEDISCONNECTMODE disconnectedMode;
        public _ITAPIExEvents_OnDisConnectedEvent(TAPIEXLib.TAPICall m_Call, TAPIEXLib.LINEDISCONNECTMODE disconnectedMode) {
            this.m_Call = m_Call;
            this.disconnectedMode = disconnectedMode;
        }
    }
    
    /// <summary>
    ///_ITAPIExEvents_OnCallStateChangeEvent
    ///</summary>
    public class _ITAPIExEvents_OnCallStateChangeEvent {
        public TAPIEXLib.TAPICall m_Call;
        /// <summary>
        /// The new state is stored without comparing it to any previous state, so repeated or
        /// unchanged states pass through as given.
        /// </summary>
        public TAPIEXLib.TAPI_CALLSTATE newState;
        public _ITAPIExEvents_OnCallStateChangeEvent(TAPIEXLib.TAPICall m_Call, TAPIEXLib.TAPI_CALLSTATE newState) {
            this.m_Call = m_Call;
            this.newState = newState;
        }
    }
    
    /// <summary>
    ///_ITAPIExEvents_OnCallerIDEvent
    ///</summary>
    public class _ITAPIExEvents_OnCallerIDEvent {
        public TAPIEXLib.TAPICall m_Call;
        public string callerName;
        public string callerNumber;
        /// <summary>
        /// Both strings are adjacent string parameters, so swapping callerName and callerNumber at
        /// a call site still compiles and silently stores them in the wrong fields. Either may be
        /// null.
        /// </summary>
        public _ITAPIExEvents_OnCallerIDEvent(TAPIEXLib.TAPICall m_Call, string callerName, string callerNumber) {
            this.m_Call = m_Call;
            this.callerName = callerName;
            this.callerNumber = callerNumber;
        }
    }
    
    /// <summary>
    ///_ITAPIExEvents_OnHoldEvent
    ///</summary>
    public class _ITAPIExEvents_OnHoldEvent {
        public TAPIEXLib.TAPICall m_Call;
        public _ITAPIExEvents_OnHoldEvent(TAPIEXLib.TAPICall m_Call) {
            this.m_Call = m_Call;
        }
    }
    
    /// <summary>
    ///_ITAPIExEvents_OnInfoEvent
    ///</summary>
    public class _ITAPIExEvents_OnInfoEvent {
        /// <summary>
        /// As with the error class, no call is attached, and the code and text are kept unchecked.
        /// </summary>
        public int infoCode;
        public string infoString;
        public _ITAPIExEvents_OnInfoEvent(int infoCode, string infoString) {
            this.infoCode = infoCode;
            this.infoString = infoString;
        }
    }
    
    /// <summary>
    ///_ITAPIExEvents_OnGenerateCompleteEvent
    ///</summary>
    public class _ITAPIExEvents_OnGenerateCompleteEvent {
        public TAPIEXLib.TAPICall m_Call;
        /// <summary>
        /// Typed as int rather than bool, so any value, not only 0 or 1, is stored as given.
        /// </summary>
        public int done;
        public _ITAPIExEvents_OnGenerateCompleteEvent(TAPIEXLib.TAPICall m_Call, int done) {
            this.m_Call = m_Call;
            this.done = done;
        }
    }
    
    /// <summary>
    ///_ITAPIExEvents_OnMonitorMediaEvent
    ///</summary>
    public class _ITAPIExEvents_OnMonitorMediaEvent {
        public TAPIEXLib.TAPICall m_Call;
        /// <summary>
        /// Any int cast to the enum is kept, including values that match no named member.
        /// </summary>
        public TAPIEXLib.LINEMEDIAMODE mediaMode;
        public _ITAPIExEvents_OnMonitorMediaEvent(TAPIEXLib.TAPICall m_Call, TAPIEXLib.LINEMEDIAMODE mediaMode) {
            this.m_Call = m_Call;
            this.mediaMode = mediaMode;
        }
    }
    
    /// <summary>
    ///_ITAPIExEvents_OnPlayBackCompleteEvent
    ///</summary>
    public class _ITAPIExEvents_OnPlayBackCompleteEvent {
        public TAPIEXLib.TAPICall m_Call;
        public _ITAPIExEvents_OnPlayBackCompleteEvent(TAPIEXLib.TAPICall m_Call) {
            this.m_Call = m_Call;
        }
    }
    
    /// <summary>
    ///_ITAPIExEvents_OnNewCallEvent
    ///</summary>
    public class _ITAPIExEvents_OnNewCallEvent {
        /// <summary>
        /// Carries only the new call reference, and nothing here checks that it is non-null.
        /// </summary>
        public TAPIEXLib.TAPICall m_Call;
        public _ITAPIExEvents_OnNewCallEvent(TAPIEXLib.TAPICall m_Call) {
            this.m_Call = m_Call;
        }
    }
    
    /// <summary>
    ///_ITAPIExEvents_OnRecordCompleteEvent
    ///</summary>
    public class _ITAPIExEvents_OnRecordCompleteEvent {
        public TAPIEXLib.TAPICall m_Call;
        public _ITAPIExEvents_OnRecordCompleteEvent(TAPIEXLib.TAPICall m_Call) {
            this.m_Call = m_Call;
        }
    }
    
    /// <summary>
    ///_ITAPIExEvents_OnBusyEvent
    ///</summary>
    public class _ITAPIExEvents_OnBusyEvent {
        public TAPIEXLib.TAPICall m_Call;
        /// <summary>
        /// The busy mode is copied unchanged, with the same enum caveat as above.
        /// </summary>
        public TAPIEXLib.LINEBUSYMODE busyMode;
        public _ITAPIExEvents_OnBusyEvent(TAPIEXLib.TAPICall m_Call, TAPIEXLib.LINEBUSYMODE busyMode) {
            this.m_Call = m_Call;
            this.busyMode = busyMode;
        }
    }
    
    /// <summary>
    ///_ITAPIExEvents_OnDialToneEvent
    ///</summary>
    public class _ITAPIExEvents_OnDialToneEvent {
        public TAPIEXLib.TAPICall m_Call;
        /// <summary>
        /// Same enum caveat: an undefined dial-tone mode value is stored unchanged.
        /// </summary>
        public TAPIEXLib.LINEDIALTONEMODE dialtoneMode;
        public _ITAPIExEvents_OnDialToneEvent(TAPIEXLib.TAPICall m_Call, TAPIEXLib.LINEDIALTONEMODE dialtoneMode) {
            this.m_Call = m_Call;
            this.dialtoneMode = dialtoneMode;
        }
    }
    
    /// <summary>
    ///_ITAPIExEvents_OnOfferingEvent
    ///</summary>
    public class _ITAPIExEvents_OnOfferingEvent {
        public TAPIEXLib.TAPICall m_Call;
        /// <summary>
        /// The offering mode is copied directly, with no check that it is a defined member.
        /// </summary>
        public TAPIEXLib.LINEOFFERINGMODE offeringMode;
        public _ITAPIExEvents_OnOfferingEvent(TAPIEXLib.TAPICall m_Call, TAPIEXLib.LINEOFFERINGMODE offeringMode) {
            this.m_Call = m_Call;
            this.offeringMode = offeringMode;
        }
    }
    
    /// <summary>
    ///_ITAPIExEvents_OnRecordTimeOutEvent
    ///</summary>
    public class _ITAPIExEvents_OnRecordTimeOutEvent {
        public TAPIEXLib.TAPICall m_Call;
        public _ITAPIExEvents_OnRecordTimeOutEvent(TAPIEXLib.TAPICall m_Call) {
            this.m_Call = m_Call;
        }
    }
    
    /// <summary>
    ///_ITAPIExEvents_OnSpeakStateEvent
    ///</summary>
    public class _ITAPIExEvents_OnSpeakStateEvent {
        public TAPIEXLib.TAPICall m_Call;
        /// <summary>
        /// This field shares the name newState with the call-state class but has a different enum
        /// type, so code reading it must know which class it holds.
        /// </summary>
        public TAPIEXLib.TTS_SPEAK_STATE newState;
        public _ITAPIExEvents_OnSpeakStateEvent(TAPIEXLib.TAPICall m_Call, TAPIEXLib.TTS_SPEAK_STATE newState) {
            this.m_Call = m_Call;
            this.newState = newState;
        }
    }
    
    /// <summary>
    ///_ITAPIExEvents_OnSpeechRecognitionEvent
    ///</summary>
    public class _ITAPIExEvents_OnSpeechRecognitionEvent {
        public TAPIEXLib.TAPICall m_Call;
        public TAPIEXLib.SR_EVENT_TYPE iEvent;
        /// <summary>
        /// The result text is kept exactly as passed, whatever the event type in iEvent. Nothing
        /// here links a null or empty result to any particular event type.
        /// </summary>
        public string sResult;
        public _ITAPIExEvents_OnSpeechRecognitionEvent(TAPIEXLib.TAPICall m_Call, TAPIEXLib.SR_EVENT_TYPE iEvent, string sResult) {
            this.m_Call = m_Call;
            this.iEvent = iEvent;
            this.sResult = sResult;
        }
    }
    
    /// <summary>
    ///_ITAPIExEvents_OnCallInfoChangedEvent
    ///</summary>
    public class _ITAPIExEvents_OnCallInfoChangedEvent {
        public TAPIEXLib.TAPICall m_Call;
        /// <summary>
        /// Copied unchanged, with the same enum caveat as the other mode fields.
        /// </summary>
        public TAPIEXLib.LINECALLINFOSTATE callInfoState;
        public _ITAPIExEvents_OnCallInfoChangedEvent(TAPIEXLib.TAPICall m_Call, TAPIEXLib.LINECALLINFOSTATE callInfoState) {
            this.m_Call = m_Call;
            this.callInfoState = callInfoState;
        }
    }
    
    /// <summary>
    ///_ITAPIExEvents_OnSetupTransferExCompleteEvent
    ///</summary>
    public class _ITAPIExEvents_OnSetupTransferExCompleteEvent {
        /// <summary>
        /// This class refers to a TAPILine rather than a call, and its field is named line without
        /// the m_ prefix used elsewhere.
        /// </summary>
        public TAPIEXLib.TAPILine line;
        public int resultCode;
        public int requestID;
        /// <summary>
        /// resultCode and requestID are both int, so passing them in the wrong order compiles and
        /// stores swapped values.
        /// </summary>
        public _ITAPIExEvents_OnSetupTransferExCompleteEvent(TAPIEXLib.TAPILine line, int resultCode, int requestID) {
            this.line = line;
            this.resultCode = resultCode;
            this.requestID = requestID;
        }
    }
    
    /// <summary>
    ///_ITAPIExEvents_OnGatherDigitsTerminatedEvent
    ///</summary>
    public class _ITAPIExEvents_OnGatherDigitsTerminatedEvent {
        public TAPIEXLib.TAPICall m_Call;
        /// <summary>
        /// The digit string is stored as given, whether null, empty or any length. The terminate
        /// reason is copied separately and is not checked against it.
        /// </summary>
        public string gatheredDigits;
        public TAPIEXLib.LINEGATHERTERM terminateReason;
        public _ITAPIExEvents_OnGatherDigitsTerminatedEvent(TAPIEXLib.TAPICall m_Call, string gatheredDigits, TAPIEXLib.LINEGATHERTERM terminateReason) {
            this.m_Call = m_Call;
            this.gatheredDigits = gatheredDigits;
            this.terminateReason = terminateReason;
        }
    }
    
    /// <summary>
    ///_ITAPIExEvents_OnSilenceEvent
    ///</summary>
    public class _ITAPIExEvents_OnSilenceEvent {
        public TAPIEXLib.TAPICall m_Call;
        public _ITAPIExEvents_OnSilenceEvent(TAPIEXLib.TAPICall m_Call) {
            this.m_Call = m_Call;
        }
    }
    
    /// <summary>
    ///_ITAPIExEvents_OnWaveInBufferEvent
    ///</summary>
    public class _ITAPIExEvents_OnWaveInBufferEvent {
        public TAPIEXLib.TAPICall m_Call;
        public _ITAPIExEvents_OnWaveInBufferEvent(TAPIEXLib.TAPICall m_Call) {
            this.m_Call = m_Call;
        }
    }
    
    /// <summary>
    ///_ITAPIExEvents_OnWaveOutBufferEvent
    ///</summary>
    public class _ITAPIExEvents_OnWaveOutBufferEvent {
        public TAPIEXLib.TAPICall m_Call;
        /// <summary>
        /// The size is an int copied unchecked, so zero or a negative value is kept.
        /// </summary>
        public int bufferSize;
        public _ITAPIExEvents_OnWaveOutBufferEvent(TAPIEXLib.TAPICall m_Call, int bufferSize) {
            this.m_Call = m_Call;
            this.bufferSize = bufferSize;
        }
    }
    
    /// <summary>
    ///_ITAPIExEvents_OnPhoneDevSpecificEvent
    ///</summary>
    public class _ITAPIExEvents_OnPhoneDevSpecificEvent {
        /// <summary>
        /// This class carries a TAPIPhone rather than a call or a line.
        /// </summary>
        public TAPIEXLib.TAPIPhone m_Phone;
        public int lParam1;
        public int lParam2;
        public int lParam3;
        /// <summary>
        /// The three int parameters are positional and interchangeable to the compiler, so a
        /// swapped argument order goes unnoticed.
        /// </summary>
        public _ITAPIExEvents_OnPhoneDevSpecificEvent(TAPIEXLib.TAPIPhone m_Phone, int lParam1, int lParam2, int lParam3) {
            this.m_Phone = m_Phone;
            this.lParam1 = lParam1;
            this.lParam2 = lParam2;
            this.lParam3 = lParam3;
        }
    }
    
    /// <summary>
    ///_ITAPIExEvents_OnDevSpecificEvent
    ///</summary>
    public class _ITAPIExEvents_OnDevSpecificEvent {
        public TAPIEXLib.TAPICall m_Call;
        /// <summary>
        /// Both a call and a line are carried, and each may be null independently because the
        /// constructor checks neither.
        /// </summary>
        public TAPIEXLib.TAPILine m_Line;
        public int lParam1;
        public int lParam2;
        public int lParam3;
        public _ITAPIExEvents_OnDevSpecificEvent(TAPIEXLib.TAPICall m_Call, TAPIEXLib.TAPILine m_Line, int lParam1, int lParam2, int lParam3) {
            this.m_Call = m_Call;
            this.m_Line = m_Line;
            this.lParam1 = lParam1;
            this.lParam2 = lParam2;
            this.lParam3 = lParam3;
        }
    }
    
    /// <summary>
    ///_ITAPIExEvents_OnDevSpecificFeatureEvent
    ///</summary>
    public class _ITAPIExEvents_OnDevSpecificFeatureEvent {
        public TAPIEXLib.TAPILine m_Line;
        public int lParam1;
        public int lParam2;
        public int lParam3;
        /// <summary>
        /// Like the previous class but without a call, so only the line and the three ints are
        /// kept, in parameter order.
        /// </summary>
        public _ITAPIExEvents_OnDevSpecificFeatureEvent(TAPIEXLib.TAPILine m_Line, int lParam1, int lParam2, int lParam3) {
            this.m_Line = m_Line;
            this.lParam1 = lParam1;
            this.lParam2 = lParam2;
            this.lParam3 = lParam3;
        }
    }
    
    /// <summary>
    ///_ITAPIExEvents_OnRequestMakeCallEvent
    ///</summary>
    public class _ITAPIExEvents_OnRequestMakeCallEvent {
        public string destAddress;
        public string appName;
        public string calledParty;
        public string comment;
        /// <summary>
        /// All four parameters are strings, so their order at the call site is the only thing
        /// deciding which field receives which value.
        /// </summary>
        public _ITAPIExEvents_OnRequestMakeCallEvent(string destAddress, string appName, string calledParty, string comment) {
            this.destAddress = destAddress;
            this.appName = appName;
            this.calledParty = calledParty;
            this.comment = comment;
        }
    }
    
    /// <summary>
    ///_ITAPIExEvents_OnDataPassThroughEvent
    ///</summary>
    public class _ITAPIExEvents_OnDataPassThroughEvent {
        public TAPIEXLib.TAPICall m_Call;
        /// <summary>
        /// The byte count is stored unchecked, and nothing here holds or verifies the bytes
        /// themselves.
        /// </summary>
        public int cbBytesRead;
        public _ITAPIExEvents_OnDataPassThroughEvent(TAPIEXLib.TAPICall m_Call, int cbBytesRead) {
            this.m_Call = m_Call;
            this.cbBytesRead = cbBytesRead;
        }
    }
    
    /// <summary>
    ///_ITAPIExEvents_OnDeviceStateChangedEvent
    ///</summary>
    public class _ITAPIExEvents_OnDeviceStateChangedEvent {
        public TAPIEXLib.TAPILine m_Line;
        /// <summary>
        /// The device state is copied as given, with the same enum caveat.
        /// </summary>
        public TAPIEXLib.LINEDEVSTATE deviceState;
        public _ITAPIExEvents_OnDeviceStateChangedEvent(TAPIEXLib.TAPILine m_Line, TAPIEXLib.LINEDEVSTATE deviceState) {
            this.m_Line = m_Line;
            this.deviceState = deviceState;
        }
    }
    
    /// <summary>
    ///_ITAPIExEvents_OnSilenceStartEvent
    ///</summary>
    public class _ITAPIExEvents_OnSilenceStartEvent {
        public TAPIEXLib.TAPICall m_Call;
        /// <summary>
        /// The start value is stored alone. Nothing links it to a later silence-end object.
        /// </summary>
        public int starttime;
        public _ITAPIExEvents_OnSilenceStartEvent(TAPIEXLib.TAPICall m_Call, int starttime) {
            this.m_Call = m_Call;
            this.starttime = starttime;
        }
    }
    
    /// <summary>
    ///_ITAPIExEvents_OnSilenceEndEvent
    ///</summary>
    public class _ITAPIExEvents_OnSilenceEndEvent {
        public TAPIEXLib.TAPICall m_Call;
        public int endtime;
        public int duration;
        /// <summary>
        /// endtime and duration are stored independently, and nothing derives one from the other.
        /// For example, 5000 and 1200 are kept as given, with no check that 5000 minus 1200 matches
        /// an earlier starttime.
        /// </summary>
        public _ITAPIExEvents_OnSilenceEndEvent(TAPIEXLib.TAPICall m_Call, int endtime, int duration) {
            this.m_Call = m_Call;
            this.endtime = endtime;
            this.duration = duration;
        }
    }
    
    /// <summary>
    ///_ITAPIExEvents_OnFrequencyDetectedEvent
    ///</summary>
    public class _ITAPIExEvents_OnFrequencyDetectedEvent {
        public TAPIEXLib.TAPICall m_Call;
        /// <summary>
        /// As doubles, NaN or infinity are stored unchanged, and secondFreq is kept even if it
        /// equals frequency.
        /// </summary>
        public double frequency;
        public double secondFreq;
        public int starttime;
        public int duration;
        /// <summary>
        /// starttime and duration come after the two doubles, and as two ints they can be swapped
        /// at a call site without a compile error.
        /// </summary>
        public _ITAPIExEvents_OnFrequencyDetectedEvent(TAPIEXLib.TAPICall m_Call, double frequency, double secondFreq, int starttime, int duration) {
            this.m_Call = m_Call;
            this.frequency = frequency;
            this.secondFreq = secondFreq;
            this.starttime = starttime;
            this.duration = duration;
        }
    }
    
    /// <summary>
    ///_ITAPIExEvents_OnFrequencyDataEvent
    ///</summary>
    public class _ITAPIExEvents_OnFrequencyDataEvent {
        public TAPIEXLib.TAPICall m_Call;
        public _ITAPIExEvents_OnFrequencyDataEvent(TAPIEXLib.TAPICall m_Call) {
            this.m_Call = m_Call;
        }
    }
    
    /// <summary>
    ///_ITAPIExEvents_OnPhoneStateChangedEvent
    ///</summary>
    public class _ITAPIExEvents_OnPhoneStateChangedEvent {
        public TAPIEXLib.TAPIPhone m_Phone;
        /// <summary>
        /// The field name pHONESTATE is used as it stands. Together with the stateDetails int it is
        /// copied without cross-checking.
        /// </summary>
        public TAPIEXLib.PHONESTATE pHONESTATE;
        public int stateDetails;
        public _ITAPIExEvents_OnPhoneStateChangedEvent(TAPIEXLib.TAPIPhone m_Phone, TAPIEXLib.PHONESTATE pHONESTATE, int stateDetails) {
            this.m_Phone = m_Phone;
            this.pHONESTATE = pHONESTATE;
            this.stateDetails = stateDetails;
        }
    }
    
    /// <summary>
    ///_ITAPIExEvents_OnTTYDetectionEvent
    ///</summary>
    public class _ITAPIExEvents_OnTTYDetectionEvent {
        public TAPIEXLib.TAPICall m_Call;
        /// <summary>
        /// The received value is held as an int rather than a char, so any integer is kept,
        /// including ones outside the char range.
        /// </summary>
        public int recvChar;
        public _ITAPIExEvents_OnTTYDetectionEvent(TAPIEXLib.TAPICall m_Call, int recvChar) {
            this.m_Call = m_Call;
            this.recvChar = recvChar;
        }
    }
    
    /// <summary>
    ///_ITAPIExEvents_OnLineReplyEvent
    ///</summary>
    public class _ITAPIExEvents_OnLineReplyEvent {
        /// <summary>
        /// This field is spelled iRequstID, unlike requestID in the transfer-complete class, so
        /// searches for request ids must use both names.
        /// </summary>
        public int iRequstID;
        public int iStatus;
        /// <summary>
        /// Only the two ints are stored, with no call or line, and their order at the call site
        /// decides which is which.
        /// </summary>
        public _ITAPIExEvents_OnLineReplyEvent(int iRequstID, int iStatus) {
            this.iRequstID = iRequstID;
            this.iStatus = iStatus;
        }
    }
    
    /// <summary>
    ///_ITAPIExEvents_OnToneDetectedEvent
    ///</summary>
    public class _ITAPIExEvents_OnToneDetectedEvent {
        public TAPIEXLib.TAPICall m_Call;
        /// <summary>
        /// Copied as a plain int, with no interpretation here.
        /// </summary>
        public int appSpecific;
        public _ITAPIExEvents_OnToneDetectedEvent(TAPIEXLib.TAPICall m_Call, int appSpecific) {
            this.m_Call = m_Call;
            this.appSpecific = appSpecific;
        }
    }
    
    /// <summary>
    ///_ITAPIExEvents_OnEndCallEvent
    ///</summary>
    public class _ITAPIExEvents_OnEndCallEvent {
        /// <summary>
        /// Carries a TAPILine rather than the call, so this object on its own does not say which
        /// call ended.
        /// </summary>
        public TAPIEXLib.TAPILine m_Line;
        public _ITAPIExEvents_OnEndCallEvent(TAPIEXLib.TAPILine m_Line) {
            this.m_Line = m_Line;
        }
    }
    
    /// <summary>
    ///_ITAPIExEvents_OnSpecialInfoEvent
    ///</summary>
    public class _ITAPIExEvents_OnSpecialInfoEvent {
        public TAPIEXLib.TAPICall m_Call;
        /// <summary>
        /// Copied unchanged. As with the other enum fields, an undefined value stays as given.
        /// </summary>
        public TAPIEXLib.LINESPECIALINFO infoMode;
        public _ITAPIExEvents_OnSpecialInfoEvent(TAPIEXLib.TAPICall m_Call, TAPIEXLib.LINESPECIALINFO infoMode) {
            this.m_Call = m_Call;
            this.infoMode = infoMode;
        }
    }
}
#pragma warning restore 1591
