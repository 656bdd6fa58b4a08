namespace AxTAPIEXLib {
    using System.Runtime.InteropServices;
    using Microsoft.Win32;
    using System.Windows.Forms;

    /// <summary>
    /// ClassInterfaceType.None keeps COM from getting an extra class interface for this type, so
    /// COM sees it only through _ITAPIExEvents.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxTAPIExCtlEventMulticaster : object, TAPIEXLib._ITAPIExEvents {

        /// <summary>
        /// Every forwarded event uses this reference as both the target and the sender. Handlers
        /// therefore see the AxTAPIExCtl as sender, never this multicaster.
        /// </summary>
        private AxTAPIExCtl parent;

        /// <summary>
        /// The parent is stored without a null check. A null parent only fails later, with a
        /// NullReferenceException on the first event that arrives.
        /// </summary>
        public AxTAPIExCtlEventMulticaster(AxTAPIExCtl parent) {
            this.parent = parent;
        }

        /// <summary>
        /// The methods are virtual so a subclass can intercept or suppress a single event. An
        /// override that skips the base call stops that event from reaching the parent.
        /// </summary>
        public virtual void OnRing(TAPIEXLib.TAPICall m_Call, int ringCount) {
            _ITAPIExEvents_OnRingEvent e = new _ITAPIExEvents_OnRingEvent(m_Call, ringCount);
            parent.RaiseOnOnRing(parent, e);
        }

        /// <summary>
        /// The argument order must match the event class constructor. Swapping same-typed values,
        /// such as keyCode and tickCount, still compiles but delivers the wrong numbers.
        /// </summary>
        public virtual void OnDTMF(TAPIEXLib.TAPICall m_Call, int keyCode, TAPIEXLib.TAPI_DIGITMODE digitMode, int tickCount) {
            _ITAPIExEvents_OnDTMFEvent e = new _ITAPIExEvents_OnDTMFEvent(m_Call, keyCode, digitMode, tickCount);
            parent.RaiseOnOnDTMF(parent, e);
        }

        public virtual void OnDTMFTimeOut(TAPIEXLib.TAPICall m_Call) {
            _ITAPIExEvents_OnDTMFTimeOutEvent e = new _ITAPIExEvents_OnDTMFTimeOutEvent(m_Call);
            parent.RaiseOnOnDTMFTimeOut(parent, e);
        }

        public virtual void OnConnected(TAPIEXLib.TAPICall m_Call, TAPIEXLib.LINECONNECTEDMODE connectedMode) {
            _ITAPIExEvents_OnConnectedEvent e = new _ITAPIExEvents_OnConnectedEvent(m_Call, connectedMode);
            parent.RaiseOnOnConnected(parent, e);
        }

        public virtual void OnIdle(TAPIEXLib.TAPICall m_Call) {
            _ITAPIExEvents_OnIdleEvent e = new _ITAPIExEvents_OnIdleEvent(m_Call);
            parent.RaiseOnOnIdle(parent, e);
        }

        /// <summary>
        /// Debug, error, info, line-reply and make-call requests carry no call object. Handlers
        /// must not expect one.
        /// </summary>
        public virtual void OnDebug(string msg) {
            _ITAPIExEvents_OnDebugEvent e = new _ITAPIExEvents_OnDebugEvent(msg);
            parent.RaiseOnOnDebug(parent, e);
        }

        public virtual void OnError(int errCode, string errString) {
            _ITAPIExEvents_OnErrorEvent e = new _ITAPIExEvents_OnErrorEvent(errCode, errString);
            parent.RaiseOnOnError(parent, e);
        }

        public virtual void OnDisConnected(TAPIEXLib.TAPICall m_Call, TAPIEXLib.LINEDISCONNECTMODE disconnectedMode) {
            _ITAPIExEvents_OnDisConnectedEvent e = new _ITAPIExEvents_OnDisConnectedEvent(m_Call, disconnectedMode);
            parent.RaiseOnOnDisConnected(parent, e);
        }

        public virtual void OnCallStateChange(TAPIEXLib.TAPICall m_Call, TAPIEXLib.TAPI_CALLSTATE newState) {
            _ITAPIExEvents_OnCallStateChangeEvent e = new _ITAPIExEvents_OnCallStateChangeEvent(m_Call, newState);
            parent.RaiseOnOnCallStateChange(parent, e);
        }

        public virtual void OnCallerID(TAPIEXLib.TAPICall m_Call, string callerName, string callerNumber) {
            _ITAPIExEvents_OnCallerIDEvent e = new _ITAPIExEvents_OnCallerIDEvent(m_Call, callerName, callerNumber);
            parent.RaiseOnOnCallerID(parent, e);
        }

        public virtual void OnHold(TAPIEXLib.TAPICall m_Call) {
            _ITAPIExEvents_OnHoldEvent e = new _ITAPIExEvents_OnHoldEvent(m_Call);
            parent.RaiseOnOnHold(parent, e);
        }

        public virtual void OnInfo(int infoCode, string infoString) {
            _ITAPIExEvents_OnInfoEvent e = new _ITAPIExEvents_OnInfoEvent(infoCode, infoString);
            parent.RaiseOnOnInfo(parent, e);
        }

        public virtual void OnGenerateComplete(TAPIEXLib.TAPICall m_Call, int done) {
            _ITAPIExEvents_OnGenerateCompleteEvent e = new _ITAPIExEvents_OnGenerateCompleteEvent(m_Call, done);
            parent.RaiseOnOnGenerateComplete(parent, e);
        }

        public virtual void OnMonitorMedia(TAPIEXLib.TAPICall m_Call, TAPIEXLib.LINEMEDIAMODE mediaMode) {
            _ITAPIExEvents_OnMonitorMediaEvent e = new _ITAPIExEvents_OnMonitorMediaEvent(m_Call, mediaMode);
            parent.RaiseOnOnMonitorMedia(parent, e);
        }

        public virtual void OnPlayBackComplete(TAPIEXLib.TAPICall m_Call) {
            _ITAPIExEvents_OnPlayBackCompleteEvent e = new _ITAPIExEvents_OnPlayBackCompleteEvent(m_Call);
            parent.RaiseOnOnPlayBackComplete(parent, e);
        }

        public virtual void OnNewCall(TAPIEXLib.TAPICall m_Call) {
            _ITAPIExEvents_OnNewCallEvent e = new _ITAPIExEvents_OnNewCallEvent(m_Call);
            parent.RaiseOnOnNewCall(parent, e);
        }

        public virtual void OnRecordComplete(TAPIEXLib.TAPICall m_Call) {
            _ITAPIExEvents_OnRecordCompleteEvent e = new _ITAPIExEvents_OnRecordCompleteEvent(m_Call);
            parent.RaiseOnOnRecordComplete(parent, e);
        }

        public virtual void OnBusy(TAPIEXLib.TAPICall m_Call, TAPIEXLib.LINEBUSYMODE busyMode) {
            _ITAPIExEvents_OnBusyEvent e = new _ITAPIExEvents_OnBusyEvent(m_Call, busyMode);
            parent.RaiseOnOnBusy(parent, e);
        }

        public virtual void OnDialTone(TAPIEXLib.TAPICall m_Call, TAPIEXLib.LINEDIALTONEMODE dialtoneMode) {
            _ITAPIExEvents_OnDialToneEvent e = new _ITAPIExEvents_OnDialToneEvent(m_Call, dialtoneMode);
            parent.RaiseOnOnDialTone(parent, e);
        }

        public virtual void OnOffering(TAPIEXLib.TAPICall m_Call, TAPIEXLib.LINEOFFERINGMODE offeringMode) {
            _ITAPIExEvents_OnOfferingEvent e = new _ITAPIExEvents_OnOfferingEvent(m_Call, offeringMode);
            parent.RaiseOnOnOffering(parent, e);
        }

        public virtual void OnRecordTimeOut(TAPIEXLib.TAPICall m_Call) {
            _ITAPIExEvents_OnRecordTimeOutEvent e = new _ITAPIExEvents_OnRecordTimeOutEvent(m_Call);
            parent.RaiseOnOnRecordTimeOut(parent, e);
        }

        public virtual void OnSpeakState(TAPIEXLib.TAPICall m_Call, TAPIEXLib.TTS_SPEAK_STATE newState) {
            _ITAPIExEvents_OnSpeakStateEvent e = new _ITAPIExEvents_OnSpeakStateEvent(m_Call, newState);
            parent.RaiseOnOnSpeakState(parent, e);
        }

        public virtual void OnSpeechRecognition(TAPIEXLib.TAPICall m_Call, TAPIEXLib.SR_EVENT_TYPE iEvent, string sResult) {
            _ITAPIExEvents_OnSpeechRecognitionEvent e = new _ITAPIExEvents_OnSpeechRecognitionEvent(m_Call, iEvent, sResult);
            parent.RaiseOnOnSpeechRecognition(parent, e);
        }

        public virtual void OnCallInfoChanged(TAPIEXLib.TAPICall m_Call, TAPIEXLib.LINECALLINFOSTATE callInfoState) {
            _ITAPIExEvents_OnCallInfoChangedEvent e = new _ITAPIExEvents_OnCallInfoChangedEvent(m_Call, callInfoState);
            parent.RaiseOnOnCallInfoChanged(parent, e);
        }

        /// <summary>
        /// This event reports a line rather than a call. The result code and request ID are passed
        /// through as they arrive.
        /// </summary>
        public virtual void OnSetupTransferExComplete(TAPIEXLib.TAPILine line, int resultCode, int requestID) {
            _ITAPIExEvents_OnSetupTransferExCompleteEvent e = new _ITAPIExEvents_OnSetupTransferExCompleteEvent(line, resultCode, requestID);
            parent.RaiseOnOnSetupTransferExComplete(parent, e);
        }

        public virtual void OnGatherDigitsTerminated(TAPIEXLib.TAPICall m_Call, string gatheredDigits, TAPIEXLib.LINEGATHERTERM terminateReason) {
            _ITAPIExEvents_OnGatherDigitsTerminatedEvent e = new _ITAPIExEvents_OnGatherDigitsTerminatedEvent(m_Call, gatheredDigits, terminateReason);
            parent.RaiseOnOnGatherDigitsTerminated(parent, e);
        }

        public virtual void OnSilence(TAPIEXLib.TAPICall m_Call) {
            _ITAPIExEvents_OnSilenceEvent e = new _ITAPIExEvents_OnSilenceEvent(m_Call);
            parent.RaiseOnOnSilence(parent, e);
        }

        public virtual void OnWaveInBuffer(TAPIEXLib.TAPICall m_Call) {
            _ITAPIExEvents_OnWaveInBufferEvent e = new _ITAPIExEvents_OnWaveInBufferEvent(m_Call);
            parent.RaiseOnOnWaveInBuffer(parent, e);
        }

        public virtual void OnWaveOutBuffer(TAPIEXLib.TAPICall m_Call, int bufferSize) {
            _ITAPIExEvents_OnWaveOutBufferEvent e = new _ITAPIExEvents_OnWaveOutBufferEvent(m_Call, bufferSize);
            parent.RaiseOnOnWaveOutBuffer(parent, e);
        }

        /// <summary>
        /// This event carries a phone object, unlike the call- and line-based events. Its three int
        /// parameters have the same type, so their order has to be kept by hand.
        /// </summary>
        public virtual void OnPhoneDevSpecific(TAPIEXLib.TAPIPhone m_Phone, int lParam1, int lParam2, int lParam3) {
            _ITAPIExEvents_OnPhoneDevSpecificEvent e = new _ITAPIExEvents_OnPhoneDevSpecificEvent(m_Phone, lParam1, lParam2, lParam3);
            parent.RaiseOnOnPhoneDevSpecific(parent, e);
        }

        /// <summary>
        /// Both a call and a line are forwarded here. The three int parameters again rely on
        /// position alone.
        /// </summary>
        public virtual void OnDevSpecific(TAPIEXLib.TAPICall m_Call, TAPIEXLib.TAPILine m_Line, int lParam1, int lParam2, int lParam3) {
            _ITAPIExEvents_OnDevSpecificEvent e = new _ITAPIExEvents_OnDevSpecificEvent(m_Call, m_Line, lParam1, lParam2, lParam3);
            parent.RaiseOnOnDevSpecific(parent, e);
        }

        /// <summary>
        /// This event carries a line only. Its three int values depend on keeping their order, as
        /// above.
        /// </summary>
        public virtual void OnDevSpecificFeature(TAPIEXLib.TAPILine m_Line, int lParam1, int lParam2, int lParam3) {
            _ITAPIExEvents_OnDevSpecificFeatureEvent e = new _ITAPIExEvents_OnDevSpecificFeatureEvent(m_Line, lParam1, lParam2, lParam3);
            parent.RaiseOnOnDevSpecificFeature(parent, e);
        }

        public virtual void OnRequestMakeCall(string destAddress, string appName, string calledParty, string comment) {
            _ITAPIExEvents_OnRequestMakeCallEvent e = new _ITAPIExEvents_OnRequestMakeCallEvent(destAddress, appName, calledParty, comment);
            parent.RaiseOnOnRequestMakeCall(parent, e);
        }

        public virtual void OnDataPassThrough(TAPIEXLib.TAPICall m_Call, int cbBytesRead) {
            _ITAPIExEvents_OnDataPassThroughEvent e = new _ITAPIExEvents_OnDataPassThroughEvent(m_Call, cbBytesRead);
            parent.RaiseOnOnDataPassThrough(parent, e);
        }

        public virtual void OnDeviceStateChanged(TAPIEXLib.TAPILine m_Line, TAPIEXLib.LINEDEVSTATE deviceState) {
            _ITAPIExEvents_OnDeviceStateChangedEvent e = new _ITAPIExEvents_OnDeviceStateChangedEvent(m_Line, deviceState);
            parent.RaiseOnOnDeviceStateChanged(parent, e);
        }

        public virtual void OnSilenceStart(TAPIEXLib.TAPICall m_Call, int starttime) {
            _ITAPIExEvents_OnSilenceStartEvent e = new _ITAPIExEvents_OnSilenceStartEvent(m_Call, starttime);
            parent.RaiseOnOnSilenceStart(parent, e);
        }

        /// <summary>
        /// endtime and duration are both int. Reversing them would compile and hand handlers
        /// swapped values.
        /// </summary>
        public virtual void OnSilenceEnd(TAPIEXLib.TAPICall m_Call, int endtime, int duration) {
            _ITAPIExEvents_OnSilenceEndEvent e = new _ITAPIExEvents_OnSilenceEndEvent(m_Call, endtime, duration);
            parent.RaiseOnOnSilenceEnd(parent, e);
        }

        /// <summary>
        /// Two doubles and two ints go in pairs of the same type. Keep frequency before secondFreq,
        /// and starttime before duration.
        /// </summary>
        public virtual void OnFrequencyDetected(TAPIEXLib.TAPICall m_Call, double frequency, double secondFreq, int starttime, int duration) {
            _ITAPIExEvents_OnFrequencyDetectedEvent e = new _ITAPIExEvents_OnFrequencyDetectedEvent(m_Call, frequency, secondFreq, starttime, duration);
            parent.RaiseOnOnFrequencyDetected(parent, e);
        }

        public virtual void OnFrequencyData(TAPIEXLib.TAPICall m_Call) {
            _ITAPIExEvents_OnFrequencyDataEvent e = new _ITAPIExEvents_OnFrequencyDataEvent(m_Call);
            parent.RaiseOnOnFrequencyData(parent, e);
        }

        /// <summary>
        /// The state enum and stateDetails are forwarded as a pair, so a handler reads stateDetails
        /// together with the state value.
        /// </summary>
        public virtual void OnPhoneStateChanged(TAPIEXLib.TAPIPhone m_Phone, TAPIEXLib.PHONESTATE pHONESTATE, int stateDetails) {
            _ITAPIExEvents_OnPhoneStateChangedEvent e = new _ITAPIExEvents_OnPhoneStateChangedEvent(m_Phone, pHONESTATE, stateDetails);
            parent.RaiseOnOnPhoneStateChanged(parent, e);
        }

        public virtual void OnTTYDetection(TAPIEXLib.TAPICall m_Call, int recvChar) {
            _ITAPIExEvents_OnTTYDetectionEvent e = new _ITAPIExEvents_OnTTYDetectionEvent(m_Call, recvChar);
            parent.RaiseOnOnTTYDetection(parent, e);
        }

        /// <summary>
        /// Request ID and status are both int, so their order is kept only by position.
        /// </summary>
        public virtual void OnLineReply(int iRequstID, int iStatus) {
            _ITAPIExEvents_OnLineReplyEvent e = new _ITAPIExEvents_OnLineReplyEvent(iRequstID, iStatus);
            parent.RaiseOnOnLineReply(parent, e);
        }

        public virtual void OnToneDetected(TAPIEXLib.TAPICall m_Call, int appSpecific) {
            _ITAPIExEvents_OnToneDetectedEvent e = new _ITAPIExEvents_OnToneDetectedEvent(m_Call, appSpecific);
            parent.RaiseOnOnToneDetected(parent, e);
        }

        public virtual void OnEndCall(TAPIEXLib.TAPILine m_Line) {
            _ITAPIExEvents_OnEndCallEvent e = new _ITAPIExEvents_OnEndCallEvent(m_Line);
            parent.RaiseOnOnEndCall(parent, e);
        }

        public virtual void OnSpecialInfo(TAPIEXLib.TAPICall m_Call, TAPIEXLib.LINESPECIALINFO infoMode) {
            _ITAPIExEvents_OnSpecialInfoEvent e = new _ITAPIExEvents_OnSpecialInfoEvent(m_Call, infoMode);
            parent.RaiseOnOnSpecialInfo(parent, e);
        }
    }
}
