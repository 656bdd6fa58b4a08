/*
 * Receives callbacks through the TAPIEXLib._ITAPIExEvents interface and relays each one to the
 * AxTAPIExCtl instance given at construction. Every method copies its arguments, in parameter
 * order, into a new event-argument object of the matching _ITAPIExEvents_...Event type. It then
 * passes that object, with the parent as sender, to the parent's RaiseOn method for the same
 * callback. The only state is the parent reference. No method filters, buffers or reorders calls,
 * so each RaiseOn call runs synchronously on whatever thread delivered the callback.
 */
namespace AxTAPIEXLib {
    using System.Runtime.InteropServices;
    using Microsoft.Win32;
    using System.Windows.Forms;

    /// <summary>
    /// With ClassInterfaceType.None, COM gets no generated class interface, so callers reach this
    /// object only through _ITAPIExEvents. A public method added here is invisible to the event
    /// source unless that interface declares it.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxTAPIExCtlEventMulticaster : object, TAPIEXLib._ITAPIExEvents {

        /// <summary>
        /// Target of every relay and also the sender argument of every raise. It is set once in the
        /// constructor and not reassigned in this class.
        /// </summary>
        private AxTAPIExCtl parent;

        /// <summary>
        /// The parent must be non-null before the first callback arrives, because every method
        /// dereferences it. A null here fails at the first event, not at construction.
        /// </summary>
        public AxTAPIExCtlEventMulticaster(AxTAPIExCtl parent) {
            this.parent = parent;
        }

        /// <summary>
        /// Each method is virtual, so a subclass can override a single callback. If the override
        /// does not call the base method, the parent's matching RaiseOn method is never reached for
        /// that event.
        /// </summary>
        public virtual void OnRing(TAPIEXLib.TAPICall m_Call, int ringCount) {
            parent.RaiseOnOnRing(parent, new _ITAPIExEvents_OnRingEvent(m_Call, ringCount));
        }

        /// <summary>
        /// Values are matched only by position. keyCode and tickCount are both int, so swapping
        /// them in either the signature or the event constructor still compiles. A key code of 5
        /// with tick count 1200 would then arrive reversed.
        /// </summary>
        public virtual void OnDTMF(TAPIEXLib.TAPICall m_Call, int keyCode, TAPIEXLib.TAPI_DIGITMODE digitMode, int tickCount) {
            parent.RaiseOnOnDTMF(parent, new _ITAPIExEvents_OnDTMFEvent(m_Call, keyCode, digitMode, tickCount));
        }

        public virtual void OnDTMFTimeOut(TAPIEXLib.TAPICall m_Call) {
            parent.RaiseOnOnDTMFTimeOut(parent, new _ITAPIExEvents_OnDTMFTimeOutEvent(m_Call));
        }

        public virtual void OnConnected(TAPIEXLib.TAPICall m_Call, TAPIEXLib.LINECONNECTEDMODE connectedMode) {
            parent.RaiseOnOnConnected(parent, new _ITAPIExEvents_OnConnectedEvent(m_Call, connectedMode));
        }

        public virtual void OnIdle(TAPIEXLib.TAPICall m_Call) {
            parent.RaiseOnOnIdle(parent, new _ITAPIExEvents_OnIdleEvent(m_Call));
        }

        /// <summary>
        /// Carries only the message string; unlike the call events, no TAPICall is forwarded with
        /// it.
        /// </summary>
        public virtual void OnDebug(string msg) {
            parent.RaiseOnOnDebug(parent, new _ITAPIExEvents_OnDebugEvent(msg));
        }

        /// <summary>
        /// Errors arrive as ordinary event data. Nothing is thrown here, so code that relies on
        /// exceptions will not see these failures; errCode and errString are passed unchanged.
        /// </summary>
        public virtual void OnError(int errCode, string errString) {
            parent.RaiseOnOnError(parent, new _ITAPIExEvents_OnErrorEvent(errCode, errString));
        }

        public virtual void OnDisConnected(TAPIEXLib.TAPICall m_Call, TAPIEXLib.LINEDISCONNECTMODE disconnectedMode) {
            parent.RaiseOnOnDisConnected(parent, new _ITAPIExEvents_OnDisConnectedEvent(m_Call, disconnectedMode));
        }

        public virtual void OnCallStateChange(TAPIEXLib.TAPICall m_Call, TAPIEXLib.TAPI_CALLSTATE newState) {
            parent.RaiseOnOnCallStateChange(parent, new _ITAPIExEvents_OnCallStateChangeEvent(m_Call, newState));
        }

        public virtual void OnCallerID(TAPIEXLib.TAPICall m_Call, string callerName, string callerNumber) {
            parent.RaiseOnOnCallerID(parent, new _ITAPIExEvents_OnCallerIDEvent(m_Call, callerName, callerNumber));
        }

        public virtual void OnHold(TAPIEXLib.TAPICall m_Call) {
            parent.RaiseOnOnHold(parent, new _ITAPIExEvents_OnHoldEvent(m_Call));
        }

        /// <summary>
        /// Like OnError, this reports a code and a string with no call or line attached.
        /// </summary>
        public virtual void OnInfo(int infoCode, string infoString) {
            parent.RaiseOnOnInfo(parent, new _ITAPIExEvents_OnInfoEvent(infoCode, infoString));
        }

        public virtual void OnGenerateComplete(TAPIEXLib.TAPICall m_Call, int done) {
            parent.RaiseOnOnGenerateComplete(parent, new _ITAPIExEvents_OnGenerateCompleteEvent(m_Call, done));
        }

        public virtual void OnMonitorMedia(TAPIEXLib.TAPICall m_Call, TAPIEXLib.LINEMEDIAMODE mediaMode) {
            parent.RaiseOnOnMonitorMedia(parent, new _ITAPIExEvents_OnMonitorMediaEvent(m_Call, mediaMode));
        }

        public virtual void OnPlayBackComplete(TAPIEXLib.TAPICall m_Call) {
            parent.RaiseOnOnPlayBackComplete(parent, new _ITAPIExEvents_OnPlayBackCompleteEvent(m_Call));
        }

        public virtual void OnNewCall(TAPIEXLib.TAPICall m_Call) {
            parent.RaiseOnOnNewCall(parent, new _ITAPIExEvents_OnNewCallEvent(m_Call));
        }

        public virtual void OnRecordComplete(TAPIEXLib.TAPICall m_Call) {
            parent.RaiseOnOnRecordComplete(parent, new _ITAPIExEvents_OnRecordCompleteEvent(m_Call));
        }

        public virtual void OnBusy(TAPIEXLib.TAPICall m_Call, TAPIEXLib.LINEBUSYMODE busyMode) {
            parent.RaiseOnOnBusy(parent, new _ITAPIExEvents_OnBusyEvent(m_Call, busyMode));
        }

        public virtual void OnDialTone(TAPIEXLib.TAPICall m_Call, TAPIEXLib.LINEDIALTONEMODE dialtoneMode) {
            parent.RaiseOnOnDialTone(parent, new _ITAPIExEvents_OnDialToneEvent(m_Call, dialtoneMode));
        }

        public virtual void OnOffering(TAPIEXLib.TAPICall m_Call, TAPIEXLib.LINEOFFERINGMODE offeringMode) {
            parent.RaiseOnOnOffering(parent, new _ITAPIExEvents_OnOfferingEvent(m_Call, offeringMode));
        }

        public virtual void OnRecordTimeOut(TAPIEXLib.TAPICall m_Call) {
            parent.RaiseOnOnRecordTimeOut(parent, new _ITAPIExEvents_OnRecordTimeOutEvent(m_Call));
        }

        public virtual void OnSpeakState(TAPIEXLib.TAPICall m_Call, TAPIEXLib.TTS_SPEAK_STATE newState) {
            parent.RaiseOnOnSpeakState(parent, new _ITAPIExEvents_OnSpeakStateEvent(m_Call, newState));
        }

        public virtual void OnSpeechRecognition(TAPIEXLib.TAPICall m_Call, TAPIEXLib.SR_EVENT_TYPE iEvent, string sResult) {
            parent.RaiseOnOnSpeechRecognition(parent, new _ITAPIExEvents_OnSpeechRecognitionEvent(m_Call, iEvent, sResult));
        }

        public virtual void OnCallInfoChanged(TAPIEXLib.TAPICall m_Call, TAPIEXLib.LINECALLINFOSTATE callInfoState) {
            parent.RaiseOnOnCallInfoChanged(parent, new _ITAPIExEvents_OnCallInfoChangedEvent(m_Call, callInfoState));
        }

        /// <summary>
        /// Reports on a TAPILine rather than a call. resultCode and requestID are forwarded as
        /// received, so matching a completion to its request is left to handlers.
        /// </summary>
        public virtual void OnSetupTransferExComplete(TAPIEXLib.TAPILine line, int resultCode, int requestID) {
            parent.RaiseOnOnSetupTransferExComplete(parent, new _ITAPIExEvents_OnSetupTransferExCompleteEvent(line, resultCode, requestID));
        }

        public virtual void OnGatherDigitsTerminated(TAPIEXLib.TAPICall m_Call, string gatheredDigits, TAPIEXLib.LINEGATHERTERM terminateReason) {
            parent.RaiseOnOnGatherDigitsTerminated(parent, new _ITAPIExEvents_OnGatherDigitsTerminatedEvent(m_Call, gatheredDigits, terminateReason));
        }

        public virtual void OnSilence(TAPIEXLib.TAPICall m_Call) {
            parent.RaiseOnOnSilence(parent, new _ITAPIExEvents_OnSilenceEvent(m_Call));
        }

        public virtual void OnWaveInBuffer(TAPIEXLib.TAPICall m_Call) {
            parent.RaiseOnOnWaveInBuffer(parent, new _ITAPIExEvents_OnWaveInBufferEvent(m_Call));
        }

        public virtual void OnWaveOutBuffer(TAPIEXLib.TAPICall m_Call, int bufferSize) {
            parent.RaiseOnOnWaveOutBuffer(parent, new _ITAPIExEvents_OnWaveOutBufferEvent(m_Call, bufferSize));
        }

        /// <summary>
        /// The three int parameters are indistinguishable by type, so their order here and in the
        /// event constructor must stay aligned.
        /// </summary>
        public virtual void OnPhoneDevSpecific(TAPIEXLib.TAPIPhone m_Phone, int lParam1, int lParam2, int lParam3) {
            parent.RaiseOnOnPhoneDevSpecific(parent, new _ITAPIExEvents_OnPhoneDevSpecificEvent(m_Phone, lParam1, lParam2, lParam3));
        }

        /// <summary>
        /// One of the few callbacks that forwards both a call and a line object in the same event.
        /// </summary>
        public virtual void OnDevSpecific(TAPIEXLib.TAPICall m_Call, TAPIEXLib.TAPILine m_Line, int lParam1, int lParam2, int lParam3) {
            parent.RaiseOnOnDevSpecific(parent, new _ITAPIExEvents_OnDevSpecificEvent(m_Call, m_Line, lParam1, lParam2, lParam3));
        }

        public virtual void OnDevSpecificFeature(TAPIEXLib.TAPILine m_Line, int lParam1, int lParam2, int lParam3) {
            parent.RaiseOnOnDevSpecificFeature(parent, new _ITAPIExEvents_OnDevSpecificFeatureEvent(m_Line, lParam1, lParam2, lParam3));
        }

        /// <summary>
        /// All four arguments are strings. A positional slip, such as passing appName where
        /// destAddress belongs, compiles without warning.
        /// </summary>
        public virtual void OnRequestMakeCall(string destAddress, string appName, string calledParty, string comment) {
            parent.RaiseOnOnRequestMakeCall(parent, new _ITAPIExEvents_OnRequestMakeCallEvent(destAddress, appName, calledParty, comment));
        }

        public virtual void OnDataPassThrough(TAPIEXLib.TAPICall m_Call, int cbBytesRead) {
            parent.RaiseOnOnDataPassThrough(parent, new _ITAPIExEvents_OnDataPassThroughEvent(m_Call, cbBytesRead));
        }

        public virtual void OnDeviceStateChanged(TAPIEXLib.TAPILine m_Line, TAPIEXLib.LINEDEVSTATE deviceState) {
            parent.RaiseOnOnDeviceStateChanged(parent, new _ITAPIExEvents_OnDeviceStateChangedEvent(m_Line, deviceState));
        }

        public virtual void OnSilenceStart(TAPIEXLib.TAPICall m_Call, int starttime) {
            parent.RaiseOnOnSilenceStart(parent, new _ITAPIExEvents_OnSilenceStartEvent(m_Call, starttime));
        }

        /// <summary>
        /// endtime and duration are forwarded exactly as given; nothing here derives one from the
        /// other or checks them against OnSilenceStart's starttime.
        /// </summary>
        public virtual void OnSilenceEnd(TAPIEXLib.TAPICall m_Call, int endtime, int duration) {
            parent.RaiseOnOnSilenceEnd(parent, new _ITAPIExEvents_OnSilenceEndEvent(m_Call, endtime, duration));
        }

        /// <summary>
        /// The two frequency values are doubles and the timing values are ints. All are passed
        /// through with no conversion or rounding.
        /// </summary>
        public virtual void OnFrequencyDetected(TAPIEXLib.TAPICall m_Call, double frequency, double secondFreq, int starttime, int duration) {
            parent.RaiseOnOnFrequencyDetected(parent, new _ITAPIExEvents_OnFrequencyDetectedEvent(m_Call, frequency, secondFreq, starttime, duration));
        }

        public virtual void OnFrequencyData(TAPIEXLib.TAPICall m_Call) {
            parent.RaiseOnOnFrequencyData(parent, new _ITAPIExEvents_OnFrequencyDataEvent(m_Call));
        }

        /// <summary>
        /// stateDetails travels alongside the PHONESTATE value unchanged; any interpretation of it
        /// depends on that state and is left to handlers.
        /// </summary>
        public virtual void OnPhoneStateChanged(TAPIEXLib.TAPIPhone m_Phone, TAPIEXLib.PHONESTATE pHONESTATE, int stateDetails) {
            parent.RaiseOnOnPhoneStateChanged(parent, new _ITAPIExEvents_OnPhoneStateChangedEvent(m_Phone, pHONESTATE, stateDetails));
        }

        public virtual void OnTTYDetection(TAPIEXLib.TAPICall m_Call, int recvChar) {
            parent.RaiseOnOnTTYDetection(parent, new _ITAPIExEvents_OnTTYDetectionEvent(m_Call, recvChar));
        }

        /// <summary>
        /// Another callback with no call or line object: only the request ID and status pair
        /// reaches handlers.
        /// </summary>
        public virtual void OnLineReply(int iRequstID, int iStatus) {
            parent.RaiseOnOnLineReply(parent, new _ITAPIExEvents_OnLineReplyEvent(iRequstID, iStatus));
        }

        public virtual void OnToneDetected(TAPIEXLib.TAPICall m_Call, int appSpecific) {
            parent.RaiseOnOnToneDetected(parent, new _ITAPIExEvents_OnToneDetectedEvent(m_Call, appSpecific));
        }

        /// <summary>
        /// Identifies the ended call only by its TAPILine, since no TAPICall is supplied to this
        /// method.
        /// </summary>
        public virtual void OnEndCall(TAPIEXLib.TAPILine m_Line) {
            parent.RaiseOnOnEndCall(parent, new _ITAPIExEvents_OnEndCallEvent(m_Line));
        }

        /// <summary>
        /// Follows the same relay pattern as the rest. A callback added to the interface needs a
        /// matching method here and a matching RaiseOn method on the parent.
        /// </summary>
        public virtual void OnSpecialInfo(TAPIEXLib.TAPICall m_Call, TAPIEXLib.LINESPECIALINFO infoMode) {
            parent.RaiseOnOnSpecialInfo(parent, new _ITAPIExEvents_OnSpecialInfoEvent(m_Call, infoMode));
        }
    }
}
