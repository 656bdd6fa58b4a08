/*
 * Wraps a COM control in a Windows Forms Control. The COM object is created lazily from its ProgID
 * the first time a forwarding member touches it, and at that moment an event sink is advised on
 * the object's connection point for the _ITAPIExEvents interface. The public methods and
 * properties forward straight to that object. Events reach callers through public events, each
 * paired with an internal Raise method that invokes it. The connection point and cookie captured
 * during creation are the state Dispose later uses to unadvise the sink, and the delegates at the
 * end give the handler signatures.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace AxTAPIEXLib
{
    /// <summary>
    /// The form's wrapper of the TAPIEx control. Under Mono an AxHost cannot create its window, so it
    /// is a plain Control keeping the AxHost surface: the control object is made from its ProgID on
    /// first use and its events come through the multicaster advised on its connection point.
    /// </summary>
    public class AxTAPIExCtl : Control, ISupportInitialize
    {
        /// <summary>
        /// The COM object behind every forwarding member. It is null until the Ocx getter first
        /// succeeds, and once assigned it is never cleared, so later accesses reuse the same
        /// object.
        /// </summary>
        private TAPIEXLib.ITAPIEx ocx;
        /// <summary>
        /// Connection point found on the COM object for the event interface. It is set only while
        /// the object is being created, and Dispose unadvises only when it is non-null.
        /// </summary>
        private IConnectionPoint cp;
        /// <summary>
        /// Token returned by Advise that identifies this control's sink on the connection point;
        /// Unadvise must receive this same value to remove the sink.
        /// </summary>
        private int cookie;

        /// <summary>
        /// Kept for code written against AxHost. Nothing in this class reads it, so a state
        /// assigned here never reaches the COM object.
        /// </summary>
        public AxHost.State OcxState { get; set; }
        /// <summary>
        /// BeginInit and EndInit satisfy ISupportInitialize so that callers bracketing
        /// initialization with them still compile and run. Both are empty and neither creates the
        /// COM object.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>
        /// Lazily creates the COM object and hooks up its events. Every public method and property
        /// goes through here, so the first of them to run pays the creation cost, and any creation
        /// failure surfaces from that call.
        /// </summary>
        private TAPIEXLib.ITAPIEx Ocx
        {
            get
            {
                // Only the first access builds the object; later accesses skip straight to
                // returning the cached reference.
                if (ocx == null)
                {
                    // CreateObject resolves the ProgID through the registry and instantiates the
                    // COM class. If the class is not registered it throws, ocx stays null, and the
                    // next access tries again.
                    ocx = (TAPIEXLib.ITAPIEx)Interaction.CreateObject("TAPIEx.TAPIExCtl");
                    // The GUID of the managed event interface selects which outgoing interface to
                    // connect to. FindConnectionPoint takes it by ref because the COM signature
                    // requires that.
                    Guid events = typeof(TAPIEXLib._ITAPIExEvents).GUID;
                    ((IConnectionPointContainer)ocx).FindConnectionPoint(ref events, out cp);
                    // The multicaster is constructed with this control, and Advise registers it on
                    // the connection point and returns the cookie that Dispose needs for Unadvise.
                    cp.Advise(new AxTAPIExCtlEventMulticaster(this), out cookie);
                }
                return ocx;
            }
        }

        /// <summary>
        /// This forwarder and the ones after it hand the call to the COM object and return its
        /// result unchanged. Because they are virtual, a subclass can intercept them.
        /// </summary>
        public virtual bool initialize() => Ocx.initialize();
        /// <summary>
        /// Returns whatever object the COM control exposes. Nothing is cached here, so each read
        /// makes a fresh call across the COM boundary.
        /// </summary>
        public virtual TAPIEXLib.TAPILines Lines => Ocx.Lines;
        /// <summary>
        /// DeviceID is passed through as is; what an unknown ID yields is decided by the COM
        /// object, not here.
        /// </summary>
        public virtual TAPIEXLib.TAPILine GetLineFromDeviceID(int DeviceID) => Ocx.GetLineFromDeviceID(DeviceID);
        /// <summary>
        /// Both the getter and the setter go through Ocx, so even assigning a device class creates
        /// the COM object if it does not exist yet.
        /// </summary>
        public virtual string WavePlayDeviceClass { get => Ocx.WavePlayDeviceClass; set => Ocx.WavePlayDeviceClass = value; }
        public virtual string WaveRecordDeviceClass { get => Ocx.WaveRecordDeviceClass; set => Ocx.WaveRecordDeviceClass = value; }

        /// <summary>
        /// Unadvises the event sink before the base Control is disposed, so the COM object stops
        /// calling into this instance. If Ocx was never touched, cp is null and only the base
        /// disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (cp != null)
                cp.Unadvise(cookie);
            // Clearing cp makes a repeated Dispose skip Unadvise, which would otherwise be given a
            // cookie that is no longer registered.
            cp = null;
            // Unadvising happens whatever the disposing flag is, so the sink is removed on both
            // the explicit path and the finalizer path.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each notification has a public event and an internal Raise method beside it. Because the
        /// Raise methods are internal, only code inside this assembly can fire the events.
        /// </summary>
        public event _ITAPIExEvents_OnRingEventHandler OnRing;
        /// <summary>
        /// The null-conditional Invoke makes raising an event with no subscribers a no-op. The
        /// sender and arguments are handed to handlers unchanged.
        /// </summary>
        internal void RaiseOnOnRing(object sender, _ITAPIExEvents_OnRingEvent e) => OnRing?.Invoke(sender, e);
        public event _ITAPIExEvents_OnDTMFEventHandler OnDTMF;
        internal void RaiseOnOnDTMF(object sender, _ITAPIExEvents_OnDTMFEvent e) => OnDTMF?.Invoke(sender, e);
        public event _ITAPIExEvents_OnDTMFTimeOutEventHandler OnDTMFTimeOut;
        internal void RaiseOnOnDTMFTimeOut(object sender, _ITAPIExEvents_OnDTMFTimeOutEvent e) => OnDTMFTimeOut?.Invoke(sender, e);
        public event _ITAPIExEvents_OnConnectedEventHandler OnConnected;
        internal void RaiseOnOnConnected(object sender, _ITAPIExEvents_OnConnectedEvent e) => OnConnected?.Invoke(sender, e);
        public event _ITAPIExEvents_OnIdleEventHandler OnIdle;
        internal void RaiseOnOnIdle(object sender, _ITAPIExEvents_OnIdleEvent e) => OnIdle?.Invoke(sender, e);
        public event _ITAPIExEvents_OnDebugEventHandler OnDebug;
        internal void RaiseOnOnDebug(object sender, _ITAPIExEvents_OnDebugEvent e) => OnDebug?.Invoke(sender, e);
        public event _ITAPIExEvents_OnErrorEventHandler OnError;
        internal void RaiseOnOnError(object sender, _ITAPIExEvents_OnErrorEvent e) => OnError?.Invoke(sender, e);
        public event _ITAPIExEvents_OnDisConnectedEventHandler OnDisConnected;
        internal void RaiseOnOnDisConnected(object sender, _ITAPIExEvents_OnDisConnectedEvent e) => OnDisConnected?.Invoke(sender, e);
        public event _ITAPIExEvents_OnCallStateChangeEventHandler OnCallStateChange;
        internal void RaiseOnOnCallStateChange(object sender, _ITAPIExEvents_OnCallStateChangeEvent e) => OnCallStateChange?.Invoke(sender, e);
        public event _ITAPIExEvents_OnCallerIDEventHandler OnCallerID;
        internal void RaiseOnOnCallerID(object sender, _ITAPIExEvents_OnCallerIDEvent e) => OnCallerID?.Invoke(sender, e);
        public event _ITAPIExEvents_OnHoldEventHandler OnHold;
        internal void RaiseOnOnHold(object sender, _ITAPIExEvents_OnHoldEvent e) => OnHold?.Invoke(sender, e);
        public event _ITAPIExEvents_OnInfoEventHandler OnInfo;
        internal void RaiseOnOnInfo(object sender, _ITAPIExEvents_OnInfoEvent e) => OnInfo?.Invoke(sender, e);
        public event _ITAPIExEvents_OnGenerateCompleteEventHandler OnGenerateComplete;
        internal void RaiseOnOnGenerateComplete(object sender, _ITAPIExEvents_OnGenerateCompleteEvent e) => OnGenerateComplete?.Invoke(sender, e);
        public event _ITAPIExEvents_OnMonitorMediaEventHandler OnMonitorMedia;
        internal void RaiseOnOnMonitorMedia(object sender, _ITAPIExEvents_OnMonitorMediaEvent e) => OnMonitorMedia?.Invoke(sender, e);
        public event _ITAPIExEvents_OnPlayBackCompleteEventHandler OnPlayBackComplete;
        internal void RaiseOnOnPlayBackComplete(object sender, _ITAPIExEvents_OnPlayBackCompleteEvent e) => OnPlayBackComplete?.Invoke(sender, e);
        public event _ITAPIExEvents_OnNewCallEventHandler OnNewCall;
        internal void RaiseOnOnNewCall(object sender, _ITAPIExEvents_OnNewCallEvent e) => OnNewCall?.Invoke(sender, e);
        public event _ITAPIExEvents_OnRecordCompleteEventHandler OnRecordComplete;
        internal void RaiseOnOnRecordComplete(object sender, _ITAPIExEvents_OnRecordCompleteEvent e) => OnRecordComplete?.Invoke(sender, e);
        public event _ITAPIExEvents_OnBusyEventHandler OnBusy;
        internal void RaiseOnOnBusy(object sender, _ITAPIExEvents_OnBusyEvent e) => OnBusy?.Invoke(sender, e);
        public event _ITAPIExEvents_OnDialToneEventHandler OnDialTone;
        internal void RaiseOnOnDialTone(object sender, _ITAPIExEvents_OnDialToneEvent e) => OnDialTone?.Invoke(sender, e);
        public event _ITAPIExEvents_OnOfferingEventHandler OnOffering;
        internal void RaiseOnOnOffering(object sender, _ITAPIExEvents_OnOfferingEvent e) => OnOffering?.Invoke(sender, e);
        public event _ITAPIExEvents_OnRecordTimeOutEventHandler OnRecordTimeOut;
        internal void RaiseOnOnRecordTimeOut(object sender, _ITAPIExEvents_OnRecordTimeOutEvent e) => OnRecordTimeOut?.Invoke(sender, e);
        public event _ITAPIExEvents_OnSpeakStateEventHandler OnSpeakState;
        internal void RaiseOnOnSpeakState(object sender, _ITAPIExEvents_OnSpeakStateEvent e) => OnSpeakState?.Invoke(sender, e);
        public event _ITAPIExEvents_OnSpeechRecognitionEventHandler OnSpeechRecognition;
        internal void RaiseOnOnSpeechRecognition(object sender, _ITAPIExEvents_OnSpeechRecognitionEvent e) => OnSpeechRecognition?.Invoke(sender, e);
        public event _ITAPIExEvents_OnCallInfoChangedEventHandler OnCallInfoChanged;
        internal void RaiseOnOnCallInfoChanged(object sender, _ITAPIExEvents_OnCallInfoChangedEvent e) => OnCallInfoChanged?.Invoke(sender, e);
        public event _ITAPIExEvents_OnSetupTransferExCompleteEventHandler OnSetupTransferExComplete;
        internal void RaiseOnOnSetupTransferExComplete(object sender, _ITAPIExEvents_OnSetupTransferExCompleteEvent e) => OnSetupTransferExComplete?.Invoke(sender, e);
        public event _ITAPIExEvents_OnGatherDigitsTerminatedEventHandler OnGatherDigitsTerminated;
        internal void RaiseOnOnGatherDigitsTerminated(object sender, _ITAPIExEvents_OnGatherDigitsTerminatedEvent e) => OnGatherDigitsTerminated?.Invoke(sender, e);
        public event _ITAPIExEvents_OnSilenceEventHandler OnSilence;
        internal void RaiseOnOnSilence(object sender, _ITAPIExEvents_OnSilenceEvent e) => OnSilence?.Invoke(sender, e);
        /// <summary>
        /// Subscribing to this or any other event does not create the COM object, so handlers
        /// receive nothing until one of the forwarding members has run.
        /// </summary>
        public event _ITAPIExEvents_OnWaveInBufferEventHandler OnWaveInBuffer;
        internal void RaiseOnOnWaveInBuffer(object sender, _ITAPIExEvents_OnWaveInBufferEvent e) => OnWaveInBuffer?.Invoke(sender, e);
        public event _ITAPIExEvents_OnWaveOutBufferEventHandler OnWaveOutBuffer;
        internal void RaiseOnOnWaveOutBuffer(object sender, _ITAPIExEvents_OnWaveOutBufferEvent e) => OnWaveOutBuffer?.Invoke(sender, e);
        public event _ITAPIExEvents_OnPhoneDevSpecificEventHandler OnPhoneDevSpecific;
        internal void RaiseOnOnPhoneDevSpecific(object sender, _ITAPIExEvents_OnPhoneDevSpecificEvent e) => OnPhoneDevSpecific?.Invoke(sender, e);
        public event _ITAPIExEvents_OnDevSpecificEventHandler OnDevSpecific;
        internal void RaiseOnOnDevSpecific(object sender, _ITAPIExEvents_OnDevSpecificEvent e) => OnDevSpecific?.Invoke(sender, e);
        public event _ITAPIExEvents_OnDevSpecificFeatureEventHandler OnDevSpecificFeature;
        internal void RaiseOnOnDevSpecificFeature(object sender, _ITAPIExEvents_OnDevSpecificFeatureEvent e) => OnDevSpecificFeature?.Invoke(sender, e);
        public event _ITAPIExEvents_OnRequestMakeCallEventHandler OnRequestMakeCall;
        internal void RaiseOnOnRequestMakeCall(object sender, _ITAPIExEvents_OnRequestMakeCallEvent e) => OnRequestMakeCall?.Invoke(sender, e);
        public event _ITAPIExEvents_OnDataPassThroughEventHandler OnDataPassThrough;
        internal void RaiseOnOnDataPassThrough(object sender, _ITAPIExEvents_OnDataPassThroughEvent e) => OnDataPassThrough?.Invoke(sender, e);
        public event _ITAPIExEvents_OnDeviceStateChangedEventHandler OnDeviceStateChanged;
        internal void RaiseOnOnDeviceStateChanged(object sender, _ITAPIExEvents_OnDeviceStateChangedEvent e) => OnDeviceStateChanged?.Invoke(sender, e);
        public event _ITAPIExEvents_OnSilenceStartEventHandler OnSilenceStart;
        internal void RaiseOnOnSilenceStart(object sender, _ITAPIExEvents_OnSilenceStartEvent e) => OnSilenceStart?.Invoke(sender, e);
        public event _ITAPIExEvents_OnSilenceEndEventHandler OnSilenceEnd;
        internal void RaiseOnOnSilenceEnd(object sender, _ITAPIExEvents_OnSilenceEndEvent e) => OnSilenceEnd?.Invoke(sender, e);
        public event _ITAPIExEvents_OnFrequencyDetectedEventHandler OnFrequencyDetected;
        internal void RaiseOnOnFrequencyDetected(object sender, _ITAPIExEvents_OnFrequencyDetectedEvent e) => OnFrequencyDetected?.Invoke(sender, e);
        public event _ITAPIExEvents_OnFrequencyDataEventHandler OnFrequencyData;
        internal void RaiseOnOnFrequencyData(object sender, _ITAPIExEvents_OnFrequencyDataEvent e) => OnFrequencyData?.Invoke(sender, e);
        public event _ITAPIExEvents_OnPhoneStateChangedEventHandler OnPhoneStateChanged;
        internal void RaiseOnOnPhoneStateChanged(object sender, _ITAPIExEvents_OnPhoneStateChangedEvent e) => OnPhoneStateChanged?.Invoke(sender, e);
        public event _ITAPIExEvents_OnTTYDetectionEventHandler OnTTYDetection;
        internal void RaiseOnOnTTYDetection(object sender, _ITAPIExEvents_OnTTYDetectionEvent e) => OnTTYDetection?.Invoke(sender, e);
        public event _ITAPIExEvents_OnLineReplyEventHandler OnLineReply;
        internal void RaiseOnOnLineReply(object sender, _ITAPIExEvents_OnLineReplyEvent e) => OnLineReply?.Invoke(sender, e);
        public event _ITAPIExEvents_OnToneDetectedEventHandler OnToneDetected;
        internal void RaiseOnOnToneDetected(object sender, _ITAPIExEvents_OnToneDetectedEvent e) => OnToneDetected?.Invoke(sender, e);
        public event _ITAPIExEvents_OnEndCallEventHandler OnEndCall;
        internal void RaiseOnOnEndCall(object sender, _ITAPIExEvents_OnEndCallEvent e) => OnEndCall?.Invoke(sender, e);
        public event _ITAPIExEvents_OnSpecialInfoEventHandler OnSpecialInfo;
        /// <summary>
        /// Handlers run synchronously on whatever thread calls the Raise method. An exception
        /// thrown by one propagates back to that caller, and later handlers in the invocation list
        /// are skipped.
        /// </summary>
        internal void RaiseOnOnSpecialInfo(object sender, _ITAPIExEvents_OnSpecialInfoEvent e) => OnSpecialInfo?.Invoke(sender, e);
    }

    /// <summary>
    /// Every handler delegate has the same shape: a sender plus an argument object whose type is
    /// named after the event, matching the Raise method of the same name above.
    /// </summary>
    public delegate void _ITAPIExEvents_OnRingEventHandler(object sender, _ITAPIExEvents_OnRingEvent e);
    public delegate void _ITAPIExEvents_OnDTMFEventHandler(object sender, _ITAPIExEvents_OnDTMFEvent e);
    public delegate void _ITAPIExEvents_OnDTMFTimeOutEventHandler(object sender, _ITAPIExEvents_OnDTMFTimeOutEvent e);
    public delegate void _ITAPIExEvents_OnConnectedEventHandler(object sender, _ITAPIExEvents_OnConnectedEvent e);
    public delegate void _ITAPIExEvents_OnIdleEventHandler(object sender, _ITAPIExEvents_OnIdleEvent e);
    public delegate void _ITAPIExEvents_OnDebugEventHandler(object sender, _ITAPIExEvents_OnDebugEvent e);
    public delegate void _ITAPIExEvents_OnErrorEventHandler(object sender, _ITAPIExEvents_OnErrorEvent e);
    public delegate void _ITAPIExEvents_OnDisConnectedEventHandler(object sender, _ITAPIExEvents_OnDisConnectedEvent e);
    public delegate void _ITAPIExEvents_OnCallStateChangeEventHandler(object sender, _ITAPIExEvents_OnCallStateChangeEvent e);
    public delegate void _ITAPIExEvents_OnCallerIDEventHandler(object sender, _ITAPIExEvents_OnCallerIDEvent e);
    public delegate void _ITAPIExEvents_OnHoldEventHandler(object sender, _ITAPIExEvents_OnHoldEvent e);
    public delegate void _ITAPIExEvents_OnInfoEventHandler(object sender, _ITAPIExEvents_OnInfoEvent e);
    public delegate void _ITAPIExEvents_OnGenerateCompleteEventHandler(object sender, _ITAPIExEvents_OnGenerateCompleteEvent e);
    public delegate void _ITAPIExEvents_OnMonitorMediaEventHandler(object sender, _ITAPIExEvents_OnMonitorMediaEvent e);
    public delegate void _ITAPIExEvents_OnPlayBackCompleteEventHandler(object sender, _ITAPIExEvents_OnPlayBackCompleteEvent e);
    public delegate void _ITAPIExEvents_OnNewCallEventHandler(object sender, _ITAPIExEvents_OnNewCallEvent e);
    public delegate void _ITAPIExEvents_OnRecordCompleteEventHandler(object sender, _ITAPIExEvents_OnRecordCompleteEvent e);
    public delegate void _ITAPIExEvents_OnBusyEventHandler(object sender, _ITAPIExEvents_OnBusyEvent e);
    public delegate void _ITAPIExEvents_OnDialToneEventHandler(object sender, _ITAPIExEvents_OnDialToneEvent e);
    public delegate void _ITAPIExEvents_OnOfferingEventHandler(object sender, _ITAPIExEvents_OnOfferingEvent e);
    public delegate void _ITAPIExEvents_OnRecordTimeOutEventHandler(object sender, _ITAPIExEvents_OnRecordTimeOutEvent e);
    public delegate void _ITAPIExEvents_OnSpeakStateEventHandler(object sender, _ITAPIExEvents_OnSpeakStateEvent e);
    public delegate void _ITAPIExEvents_OnSpeechRecognitionEventHandler(object sender, _ITAPIExEvents_OnSpeechRecognitionEvent e);
    public delegate void _ITAPIExEvents_OnCallInfoChangedEventHandler(object sender, _ITAPIExEvents_OnCallInfoChangedEvent e);
    public delegate void _ITAPIExEvents_OnSetupTransferExCompleteEventHandler(object sender, _ITAPIExEvents_OnSetupTransferExCompleteEvent e);
    public delegate void _ITAPIExEvents_OnGatherDigitsTerminatedEventHandler(object sender, _ITAPIExEvents_OnGatherDigitsTerminatedEvent e);
    public delegate void _ITAPIExEvents_OnSilenceEventHandler(object sender, _ITAPIExEvents_OnSilenceEvent e);
    public delegate void _ITAPIExEvents_OnWaveInBufferEventHandler(object sender, _ITAPIExEvents_OnWaveInBufferEvent e);
    public delegate void _ITAPIExEvents_OnWaveOutBufferEventHandler(object sender, _ITAPIExEvents_OnWaveOutBufferEvent e);
    public delegate void _ITAPIExEvents_OnPhoneDevSpecificEventHandler(object sender, _ITAPIExEvents_OnPhoneDevSpecificEvent e);
    public delegate void _ITAPIExEvents_OnDevSpecificEventHandler(object sender, _ITAPIExEvents_OnDevSpecificEvent e);
    public delegate void _ITAPIExEvents_OnDevSpecificFeatureEventHandler(object sender, _ITAPIExEvents_OnDevSpecificFeatureEvent e);
    public delegate void _ITAPIExEvents_OnRequestMakeCallEventHandler(object sender, _ITAPIExEvents_OnRequestMakeCallEvent e);
    public delegate void _ITAPIExEvents_OnDataPassThroughEventHandler(object sender, _ITAPIExEvents_OnDataPassThroughEvent e);
    public delegate void _ITAPIExEvents_OnDeviceStateChangedEventHandler(object sender, _ITAPIExEvents_OnDeviceStateChangedEvent e);
    public delegate void _ITAPIExEvents_OnSilenceStartEventHandler(object sender, _ITAPIExEvents_OnSilenceStartEvent e);
    public delegate void _ITAPIExEvents_OnSilenceEndEventHandler(object sender, _ITAPIExEvents_OnSilenceEndEvent e);
    public delegate void _ITAPIExEvents_OnFrequencyDetectedEventHandler(object sender, _ITAPIExEvents_OnFrequencyDetectedEvent e);
    public delegate void _ITAPIExEvents_OnFrequencyDataEventHandler(object sender, _ITAPIExEvents_OnFrequencyDataEvent e);
    public delegate void _ITAPIExEvents_OnPhoneStateChangedEventHandler(object sender, _ITAPIExEvents_OnPhoneStateChangedEvent e);
    public delegate void _ITAPIExEvents_OnTTYDetectionEventHandler(object sender, _ITAPIExEvents_OnTTYDetectionEvent e);
    public delegate void _ITAPIExEvents_OnLineReplyEventHandler(object sender, _ITAPIExEvents_OnLineReplyEvent e);
    public delegate void _ITAPIExEvents_OnToneDetectedEventHandler(object sender, _ITAPIExEvents_OnToneDetectedEvent e);
    public delegate void _ITAPIExEvents_OnEndCallEventHandler(object sender, _ITAPIExEvents_OnEndCallEvent e);
    public delegate void _ITAPIExEvents_OnSpecialInfoEventHandler(object sender, _ITAPIExEvents_OnSpecialInfoEvent e);
}
