/*
 * Exposes the line group's notifications as ordinary .NET events on a Windows Forms control. Each
 * event is paired with an internal RaiseOn method, which code in the same assembly calls to
 * deliver a notification. That method passes its sender and argument object unchanged to the
 * handlers subscribed at that moment. Apart from OcxState, the control keeps no state of its own,
 * and the ISupportInitialize members do nothing. So the order in which designer code sets
 * properties and calls BeginInit and EndInit makes no difference. The delegates at the end give
 * the handler signatures for part of these events.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace AxTAPIEXLib
{
    /// <summary>
    /// The wrapper of the control's line group, a plain Control like AxTAPIExCtl: its events are
    /// raised by AxLineGroupEventMulticaster.
    /// </summary>
    public class AxLineGroup : Control, ISupportInitialize
    {
        /// <summary>
        /// A plain auto-property that holds whatever was last assigned; nothing in this class reads
        /// or applies it, so assigning it changes no behaviour here.
        /// </summary>
        public AxHost.State OcxState { get; set; }
        /// <summary>
        /// Both are no-ops, so a BeginInit/EndInit pair around property assignments neither defers
        /// nor validates anything; each assignment takes effect at once.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>
        /// Every event below follows this pattern. The ?.Invoke reads the delegate field once, so
        /// raising with no subscribers does nothing, and a handler removed on another thread
        /// between the check and the call cannot cause a NullReferenceException. Handlers run
        /// synchronously on the raising thread, in subscription order; if one throws, the later
        /// ones are skipped and the exception reaches whoever called the RaiseOn method.
        /// </summary>
        public event _ILineGroupEvents_OnRingEventHandler OnRing;
        /// <summary>
        /// The sender given here is forwarded as is, not replaced by this control, so handlers must
        /// not assume that sender is the AxLineGroup they subscribed to. Because the method is
        /// internal, only code in this assembly can raise the event.
        /// </summary>
        internal void RaiseOnOnRing(object sender, _ILineGroupEvents_OnRingEvent e) => OnRing?.Invoke(sender, e);
        public event _ILineGroupEvents_OnDTMFEventHandler OnDTMF;
        internal void RaiseOnOnDTMF(object sender, _ILineGroupEvents_OnDTMFEvent e) => OnDTMF?.Invoke(sender, e);
        public event _ILineGroupEvents_OnDTMFTimeOutEventHandler OnDTMFTimeOut;
        internal void RaiseOnOnDTMFTimeOut(object sender, _ILineGroupEvents_OnDTMFTimeOutEvent e) => OnDTMFTimeOut?.Invoke(sender, e);
        /// <summary>
        /// Handlers added with += accumulate: subscribing the same handler twice makes it run twice
        /// per raise, and each -= removes one occurrence.
        /// </summary>
        public event _ILineGroupEvents_OnConnectedEventHandler OnConnected;
        internal void RaiseOnOnConnected(object sender, _ILineGroupEvents_OnConnectedEvent e) => OnConnected?.Invoke(sender, e);
        public event _ILineGroupEvents_OnIdleEventHandler OnIdle;
        internal void RaiseOnOnIdle(object sender, _ILineGroupEvents_OnIdleEvent e) => OnIdle?.Invoke(sender, e);
        public event _ILineGroupEvents_OnDisConnectedEventHandler OnDisConnected;
        internal void RaiseOnOnDisConnected(object sender, _ILineGroupEvents_OnDisConnectedEvent e) => OnDisConnected?.Invoke(sender, e);
        public event _ILineGroupEvents_OnCallStateChangeEventHandler OnCallStateChange;
        internal void RaiseOnOnCallStateChange(object sender, _ILineGroupEvents_OnCallStateChangeEvent e) => OnCallStateChange?.Invoke(sender, e);
        public event _ILineGroupEvents_OnCallerIDEventHandler OnCallerID;
        internal void RaiseOnOnCallerID(object sender, _ILineGroupEvents_OnCallerIDEvent e) => OnCallerID?.Invoke(sender, e);
        public event _ILineGroupEvents_OnHoldEventHandler OnHold;
        internal void RaiseOnOnHold(object sender, _ILineGroupEvents_OnHoldEvent e) => OnHold?.Invoke(sender, e);
        public event _ILineGroupEvents_OnGenerateCompleteEventHandler OnGenerateComplete;
        internal void RaiseOnOnGenerateComplete(object sender, _ILineGroupEvents_OnGenerateCompleteEvent e) => OnGenerateComplete?.Invoke(sender, e);
        public event _ILineGroupEvents_OnMonitorMediaEventHandler OnMonitorMedia;
        internal void RaiseOnOnMonitorMedia(object sender, _ILineGroupEvents_OnMonitorMediaEvent e) => OnMonitorMedia?.Invoke(sender, e);
        public event _ILineGroupEvents_OnPlayBackCompleteEventHandler OnPlayBackComplete;
        internal void RaiseOnOnPlayBackComplete(object sender, _ILineGroupEvents_OnPlayBackCompleteEvent e) => OnPlayBackComplete?.Invoke(sender, e);
        public event _ILineGroupEvents_OnNewCallEventHandler OnNewCall;
        internal void RaiseOnOnNewCall(object sender, _ILineGroupEvents_OnNewCallEvent e) => OnNewCall?.Invoke(sender, e);
        public event _ILineGroupEvents_OnRecordCompleteEventHandler OnRecordComplete;
        internal void RaiseOnOnRecordComplete(object sender, _ILineGroupEvents_OnRecordCompleteEvent e) => OnRecordComplete?.Invoke(sender, e);
        public event _ILineGroupEvents_OnBusyEventHandler OnBusy;
        internal void RaiseOnOnBusy(object sender, _ILineGroupEvents_OnBusyEvent e) => OnBusy?.Invoke(sender, e);
        public event _ILineGroupEvents_OnDialToneEventHandler OnDialTone;
        internal void RaiseOnOnDialTone(object sender, _ILineGroupEvents_OnDialToneEvent e) => OnDialTone?.Invoke(sender, e);
        public event _ILineGroupEvents_OnOfferingEventHandler OnOffering;
        internal void RaiseOnOnOffering(object sender, _ILineGroupEvents_OnOfferingEvent e) => OnOffering?.Invoke(sender, e);
        public event _ILineGroupEvents_OnRecordTimeOutEventHandler OnRecordTimeOut;
        internal void RaiseOnOnRecordTimeOut(object sender, _ILineGroupEvents_OnRecordTimeOutEvent e) => OnRecordTimeOut?.Invoke(sender, e);
        public event _ILineGroupEvents_OnSpeakStateEventHandler OnSpeakState;
        internal void RaiseOnOnSpeakState(object sender, _ILineGroupEvents_OnSpeakStateEvent e) => OnSpeakState?.Invoke(sender, e);
        public event _ILineGroupEvents_OnSpeechRecognitionEventHandler OnSpeechRecognition;
        internal void RaiseOnOnSpeechRecognition(object sender, _ILineGroupEvents_OnSpeechRecognitionEvent e) => OnSpeechRecognition?.Invoke(sender, e);
        public event _ILineGroupEvents_OnCallInfoChangedEventHandler OnCallInfoChanged;
        internal void RaiseOnOnCallInfoChanged(object sender, _ILineGroupEvents_OnCallInfoChangedEvent e) => OnCallInfoChanged?.Invoke(sender, e);
        public event _ILineGroupEvents_OnSetupTransferExCompleteEventHandler OnSetupTransferExComplete;
        internal void RaiseOnOnSetupTransferExComplete(object sender, _ILineGroupEvents_OnSetupTransferExCompleteEvent e) => OnSetupTransferExComplete?.Invoke(sender, e);
        public event _ILineGroupEvents_OnGatherDigitsTerminatedEventHandler OnGatherDigitsTerminated;
        internal void RaiseOnOnGatherDigitsTerminated(object sender, _ILineGroupEvents_OnGatherDigitsTerminatedEvent e) => OnGatherDigitsTerminated?.Invoke(sender, e);
        public event _ILineGroupEvents_OnSilenceEventHandler OnSilence;
        internal void RaiseOnOnSilence(object sender, _ILineGroupEvents_OnSilenceEvent e) => OnSilence?.Invoke(sender, e);
        public event _ILineGroupEvents_OnWaveInBufferEventHandler OnWaveInBuffer;
        internal void RaiseOnOnWaveInBuffer(object sender, _ILineGroupEvents_OnWaveInBufferEvent e) => OnWaveInBuffer?.Invoke(sender, e);
        public event _ILineGroupEvents_OnWaveOutBufferEventHandler OnWaveOutBuffer;
        internal void RaiseOnOnWaveOutBuffer(object sender, _ILineGroupEvents_OnWaveOutBufferEvent e) => OnWaveOutBuffer?.Invoke(sender, e);
        public event _ILineGroupEvents_OnDevSpecificEventHandler OnDevSpecific;
        internal void RaiseOnOnDevSpecific(object sender, _ILineGroupEvents_OnDevSpecificEvent e) => OnDevSpecific?.Invoke(sender, e);
        public event _ILineGroupEvents_OnDevSpecificFeatureEventHandler OnDevSpecificFeature;
        internal void RaiseOnOnDevSpecificFeature(object sender, _ILineGroupEvents_OnDevSpecificFeatureEvent e) => OnDevSpecificFeature?.Invoke(sender, e);
        public event _ILineGroupEvents_OnDataPassThroughEventHandler OnDataPassThrough;
        internal void RaiseOnOnDataPassThrough(object sender, _ILineGroupEvents_OnDataPassThroughEvent e) => OnDataPassThrough?.Invoke(sender, e);
        public event _ILineGroupEvents_OnDeviceStateChangedEventHandler OnDeviceStateChanged;
        internal void RaiseOnOnDeviceStateChanged(object sender, _ILineGroupEvents_OnDeviceStateChangedEvent e) => OnDeviceStateChanged?.Invoke(sender, e);
        public event _ILineGroupEvents_OnSilenceStartEventHandler OnSilenceStart;
        internal void RaiseOnOnSilenceStart(object sender, _ILineGroupEvents_OnSilenceStartEvent e) => OnSilenceStart?.Invoke(sender, e);
        public event _ILineGroupEvents_OnSilenceEndEventHandler OnSilenceEnd;
        internal void RaiseOnOnSilenceEnd(object sender, _ILineGroupEvents_OnSilenceEndEvent e) => OnSilenceEnd?.Invoke(sender, e);
        public event _ILineGroupEvents_OnFrequencyDetectedEventHandler OnFrequencyDetected;
        internal void RaiseOnOnFrequencyDetected(object sender, _ILineGroupEvents_OnFrequencyDetectedEvent e) => OnFrequencyDetected?.Invoke(sender, e);
        public event _ILineGroupEvents_OnFrequencyDataEventHandler OnFrequencyData;
        internal void RaiseOnOnFrequencyData(object sender, _ILineGroupEvents_OnFrequencyDataEvent e) => OnFrequencyData?.Invoke(sender, e);
        public event _ILineGroupEvents_OnTTYDetectionEventHandler OnTTYDetection;
        internal void RaiseOnOnTTYDetection(object sender, _ILineGroupEvents_OnTTYDetectionEvent e) => OnTTYDetection?.Invoke(sender, e);
        public event _ILineGroupEvents_OnToneDetectedEventHandler OnToneDetected;
        internal void RaiseOnOnToneDetected(object sender, _ILineGroupEvents_OnToneDetectedEvent e) => OnToneDetected?.Invoke(sender, e);
        public event _ILineGroupEvents_OnEndCallEventHandler OnEndCall;
        internal void RaiseOnOnEndCall(object sender, _ILineGroupEvents_OnEndCallEvent e) => OnEndCall?.Invoke(sender, e);
        /// <summary>
        /// The events in this class match the methods of _ILineGroupEvents one for one and in the
        /// same order, from OnRing to OnSpecialInfo. A method added there has no counterpart here
        /// until an event and a RaiseOn method are added for it.
        /// </summary>
        public event _ILineGroupEvents_OnSpecialInfoEventHandler OnSpecialInfo;
        internal void RaiseOnOnSpecialInfo(object sender, _ILineGroupEvents_OnSpecialInfoEvent e) => OnSpecialInfo?.Invoke(sender, e);
    }

    /// <summary>
    /// Each delegate takes the sender object and an event object whose type names the event. The
    /// return type is void, so a handler cannot pass a result back through the raise call.
    /// </summary>
    public delegate void _ILineGroupEvents_OnRingEventHandler(object sender, _ILineGroupEvents_OnRingEvent e);
    public delegate void _ILineGroupEvents_OnSpeakStateEventHandler(object sender, _ILineGroupEvents_OnSpeakStateEvent e);
    public delegate void _ILineGroupEvents_OnSpeechRecognitionEventHandler(object sender, _ILineGroupEvents_OnSpeechRecognitionEvent e);
    public delegate void _ILineGroupEvents_OnSetupTransferExCompleteEventHandler(object sender, _ILineGroupEvents_OnSetupTransferExCompleteEvent e);
    public delegate void _ILineGroupEvents_OnSilenceEventHandler(object sender, _ILineGroupEvents_OnSilenceEvent e);
    public delegate void _ILineGroupEvents_OnWaveInBufferEventHandler(object sender, _ILineGroupEvents_OnWaveInBufferEvent e);
    public delegate void _ILineGroupEvents_OnWaveOutBufferEventHandler(object sender, _ILineGroupEvents_OnWaveOutBufferEvent e);
    public delegate void _ILineGroupEvents_OnSilenceStartEventHandler(object sender, _ILineGroupEvents_OnSilenceStartEvent e);
    public delegate void _ILineGroupEvents_OnSilenceEndEventHandler(object sender, _ILineGroupEvents_OnSilenceEndEvent e);
    public delegate void _ILineGroupEvents_OnTTYDetectionEventHandler(object sender, _ILineGroupEvents_OnTTYDetectionEvent e);
    public delegate void _ILineGroupEvents_OnToneDetectedEventHandler(object sender, _ILineGroupEvents_OnToneDetectedEvent e);
    public delegate void _ILineGroupEvents_OnSpecialInfoEventHandler(object sender, _ILineGroupEvents_OnSpecialInfoEvent e);
}
