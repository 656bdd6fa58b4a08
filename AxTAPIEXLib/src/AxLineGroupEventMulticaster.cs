using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AxTAPIEXLib
{
	/// <summary>
	/// ClassInterfaceType.None stops COM interop from generating a class interface, so COM callers
	/// reach this object only through _ILineGroupEvents. Every method below must keep the exact
	/// signature that interface declares, or the class no longer implements it and will not
	/// compile.
	/// </summary>
	[ClassInterfaceAttribute (ClassInterfaceType.None)]
	public class AxLineGroupEventMulticaster : global::TAPIEXLib._ILineGroupEvents
	{
		/// <summary>
		/// Set once in the constructor and never reassigned. Every handler dereferences it without
		/// a check, so a null parent makes the first incoming event throw a NullReferenceException.
		/// </summary>
		AxLineGroup parent;
		/// <summary>
		/// Event sink for one AxLineGroup control. Each interface callback is turned into the
		/// matching RaiseOnOn... call on that control, one callback to one raise, with no buffering
		/// or reordering.
		/// </summary>
		public AxLineGroupEventMulticaster(AxLineGroup parent)
		{
			this.parent = parent;
		}
		/// <summary>
		/// Every handler below follows the same pattern. It wraps the arguments, unchanged and in
		/// the interface's order, into a new event-args object, then raises on the parent. The
		/// methods are virtual, so a subclass can inspect, alter or drop a callback before it
		/// reaches the control by overriding it and choosing whether to call the base method.
		/// </summary>
		public virtual void OnRing(global::TAPIEXLib.TAPICall m_Call, int ringCount)
		{
			_ILineGroupEvents_OnRingEvent _ILineGroupEvents_OnRingEvent_event = new _ILineGroupEvents_OnRingEvent(m_Call, ringCount);
			// The control itself is passed as sender, not this sink, so subscribers receive the
			// AxLineGroup they attached to. Nothing here catches exceptions, so anything thrown by
			// a subscriber leaves this method and goes back to whoever invoked the interface.
			parent.RaiseOnOnRing(parent, _ILineGroupEvents_OnRingEvent_event);
		}

		public virtual void OnDTMF(global::TAPIEXLib.TAPICall m_Call, int keyCode, global::TAPIEXLib.TAPI_DIGITMODE digitMode, int tickCount)
		{
			_ILineGroupEvents_OnDTMFEvent _ILineGroupEvents_OnDTMFEvent_event = new _ILineGroupEvents_OnDTMFEvent(m_Call, keyCode, digitMode, tickCount);
			parent.RaiseOnOnDTMF(parent, _ILineGroupEvents_OnDTMFEvent_event);
		}

		public virtual void OnDTMFTimeOut(global::TAPIEXLib.TAPICall m_Call)
		{
			_ILineGroupEvents_OnDTMFTimeOutEvent _ILineGroupEvents_OnDTMFTimeOutEvent_event = new _ILineGroupEvents_OnDTMFTimeOutEvent(m_Call);
			parent.RaiseOnOnDTMFTimeOut(parent, _ILineGroupEvents_OnDTMFTimeOutEvent_event);
		}
		public virtual void OnConnected(global::TAPIEXLib.TAPICall m_Call, global::TAPIEXLib.LINECONNECTEDMODE connectedMode)
		{
			_ILineGroupEvents_OnConnectedEvent _ILineGroupEvents_OnConnectedEvent_event = new _ILineGroupEvents_OnConnectedEvent(m_Call, connectedMode);
			parent.RaiseOnOnConnected(parent, _ILineGroupEvents_OnConnectedEvent_event);
		}

		public virtual void OnIdle(global::TAPIEXLib.TAPICall m_Call)
		{
			_ILineGroupEvents_OnIdleEvent _ILineGroupEvents_OnIdleEvent_event = new _ILineGroupEvents_OnIdleEvent(m_Call);
			parent.RaiseOnOnIdle(parent, _ILineGroupEvents_OnIdleEvent_event);
		}

		public virtual void OnDisConnected(global::TAPIEXLib.TAPICall m_Call, global::TAPIEXLib.LINEDISCONNECTMODE disconnectedMode)
		{
			_ILineGroupEvents_OnDisConnectedEvent _ILineGroupEvents_OnDisConnectedEvent_event = new _ILineGroupEvents_OnDisConnectedEvent(m_Call, disconnectedMode);
			parent.RaiseOnOnDisConnected(parent, _ILineGroupEvents_OnDisConnectedEvent_event);
		}

		public virtual void OnCallStateChange(global::TAPIEXLib.TAPICall m_Call, global::TAPIEXLib.TAPI_CALLSTATE newState)
		{
			_ILineGroupEvents_OnCallStateChangeEvent _ILineGroupEvents_OnCallStateChangeEvent_event = new _ILineGroupEvents_OnCallStateChangeEvent(m_Call, newState);
			parent.RaiseOnOnCallStateChange(parent, _ILineGroupEvents_OnCallStateChangeEvent_event);
		}

		/// <summary>
		/// callerName and callerNumber are forwarded as received, with no null or empty check here,
		/// so handlers must allow for either being missing.
		/// </summary>
		public virtual void OnCallerID(global::TAPIEXLib.TAPICall m_Call, string callerName, string callerNumber)
		{
			_ILineGroupEvents_OnCallerIDEvent _ILineGroupEvents_OnCallerIDEvent_event = new _ILineGroupEvents_OnCallerIDEvent(m_Call, callerName, callerNumber);
			parent.RaiseOnOnCallerID(parent, _ILineGroupEvents_OnCallerIDEvent_event);
		}

		public virtual void OnHold(global::TAPIEXLib.TAPICall m_Call)
		{
			_ILineGroupEvents_OnHoldEvent _ILineGroupEvents_OnHoldEvent_event = new _ILineGroupEvents_OnHoldEvent(m_Call);
			parent.RaiseOnOnHold(parent, _ILineGroupEvents_OnHoldEvent_event);
		}

		public virtual void OnGenerateComplete(global::TAPIEXLib.TAPICall m_Call, int done)
		{
			_ILineGroupEvents_OnGenerateCompleteEvent _ILineGroupEvents_OnGenerateCompleteEvent_event = new _ILineGroupEvents_OnGenerateCompleteEvent(m_Call, done);
			parent.RaiseOnOnGenerateComplete(parent, _ILineGroupEvents_OnGenerateCompleteEvent_event);
		}

		public virtual void OnMonitorMedia(global::TAPIEXLib.TAPICall m_Call, global::TAPIEXLib.LINEMEDIAMODE mediaMode)
		{
			_ILineGroupEvents_OnMonitorMediaEvent _ILineGroupEvents_OnMonitorMediaEvent_event = new _ILineGroupEvents_OnMonitorMediaEvent(m_Call, mediaMode);
			parent.RaiseOnOnMonitorMedia(parent, _ILineGroupEvents_OnMonitorMediaEvent_event);
		}

		public virtual void OnPlayBackComplete(global::TAPIEXLib.TAPICall m_Call)
		{
			_ILineGroupEvents_OnPlayBackCompleteEvent _ILineGroupEvents_OnPlayBackCompleteEvent_event = new _ILineGroupEvents_OnPlayBackCompleteEvent(m_Call);
			parent.RaiseOnOnPlayBackComplete(parent, _ILineGroupEvents_OnPlayBackCompleteEvent_event);
		}

		public virtual void OnNewCall(global::TAPIEXLib.TAPICall m_Call)
		{
			_ILineGroupEvents_OnNewCallEvent _ILineGroupEvents_OnNewCallEvent_event = new _ILineGroupEvents_OnNewCallEvent(m_Call);
			parent.RaiseOnOnNewCall(parent, _ILineGroupEvents_OnNewCallEvent_event);
		}

		public virtual void OnRecordComplete(global::TAPIEXLib.TAPICall m_Call)
		{
			_ILineGroupEvents_OnRecordCompleteEvent _ILineGroupEvents_OnRecordCompleteEvent_event = new _ILineGroupEvents_OnRecordCompleteEvent(m_Call);
			parent.RaiseOnOnRecordComplete(parent, _ILineGroupEvents_OnRecordCompleteEvent_event);
		}

		public virtual void OnBusy(global::TAPIEXLib.TAPICall m_Call, global::TAPIEXLib.LINEBUSYMODE busyMode)
		{
			_ILineGroupEvents_OnBusyEvent _ILineGroupEvents_OnBusyEvent_event = new _ILineGroupEvents_OnBusyEvent(m_Call, busyMode);
			parent.RaiseOnOnBusy(parent, _ILineGroupEvents_OnBusyEvent_event);
		}

		public virtual void OnDialTone(global::TAPIEXLib.TAPICall m_Call, global::TAPIEXLib.LINEDIALTONEMODE dialtoneMode)
		{
			_ILineGroupEvents_OnDialToneEvent _ILineGroupEvents_OnDialToneEvent_event = new _ILineGroupEvents_OnDialToneEvent(m_Call, dialtoneMode);
			parent.RaiseOnOnDialTone(parent, _ILineGroupEvents_OnDialToneEvent_event);
		}

		public virtual void OnOffering(global::TAPIEXLib.TAPICall m_Call, global::TAPIEXLib.LINEOFFERINGMODE offeringMode)
		{
			_ILineGroupEvents_OnOfferingEvent _ILineGroupEvents_OnOfferingEvent_event = new _ILineGroupEvents_OnOfferingEvent(m_Call, offeringMode);
			parent.RaiseOnOnOffering(parent, _ILineGroupEvents_OnOfferingEvent_event);
		}

		public virtual void OnRecordTimeOut(global::TAPIEXLib.TAPICall m_Call)
		{
			_ILineGroupEvents_OnRecordTimeOutEvent _ILineGroupEvents_OnRecordTimeOutEvent_event = new _ILineGroupEvents_OnRecordTimeOutEvent(m_Call);
			parent.RaiseOnOnRecordTimeOut(parent, _ILineGroupEvents_OnRecordTimeOutEvent_event);
		}

		public virtual void OnSpeakState(global::TAPIEXLib.TAPICall m_Call, global::TAPIEXLib.TTS_SPEAK_STATE newState)
		{
			_ILineGroupEvents_OnSpeakStateEvent _ILineGroupEvents_OnSpeakStateEvent_event = new _ILineGroupEvents_OnSpeakStateEvent(m_Call, newState);
			parent.RaiseOnOnSpeakState(parent, _ILineGroupEvents_OnSpeakStateEvent_event);
		}

		public virtual void OnSpeechRecognition(global::TAPIEXLib.TAPICall m_Call, global::TAPIEXLib.SR_EVENT_TYPE iEvent, string sResult)
		{
			_ILineGroupEvents_OnSpeechRecognitionEvent _ILineGroupEvents_OnSpeechRecognitionEvent_event = new _ILineGroupEvents_OnSpeechRecognitionEvent(m_Call, iEvent, sResult);
			parent.RaiseOnOnSpeechRecognition(parent, _ILineGroupEvents_OnSpeechRecognitionEvent_event);
		}

		public virtual void OnCallInfoChanged(global::TAPIEXLib.TAPICall m_Call, global::TAPIEXLib.LINECALLINFOSTATE callInfoState)
		{
			_ILineGroupEvents_OnCallInfoChangedEvent _ILineGroupEvents_OnCallInfoChangedEvent_event = new _ILineGroupEvents_OnCallInfoChangedEvent(m_Call, callInfoState);
			parent.RaiseOnOnCallInfoChanged(parent, _ILineGroupEvents_OnCallInfoChangedEvent_event);
		}

		/// <summary>
		/// This is one of the callbacks keyed by a TAPILine instead of a TAPICall, as are
		/// OnDevSpecificFeature, OnDeviceStateChanged and OnEndCall. resultCode and requestID are
		/// passed through without interpretation.
		/// </summary>
		public virtual void OnSetupTransferExComplete(global::TAPIEXLib.TAPILine line, int resultCode, int requestID)
		{
			_ILineGroupEvents_OnSetupTransferExCompleteEvent _ILineGroupEvents_OnSetupTransferExCompleteEvent_event = new _ILineGroupEvents_OnSetupTransferExCompleteEvent(line, resultCode, requestID);
			parent.RaiseOnOnSetupTransferExComplete(parent, _ILineGroupEvents_OnSetupTransferExCompleteEvent_event);
		}

		/// <summary>
		/// gatheredDigits is forwarded without validation and may be empty. terminateReason is the
		/// only indication of why gathering stopped.
		/// </summary>
		public virtual void OnGatherDigitsTerminated(global::TAPIEXLib.TAPICall m_Call, string gatheredDigits, global::TAPIEXLib.LINEGATHERTERM terminateReason)
		{
			_ILineGroupEvents_OnGatherDigitsTerminatedEvent _ILineGroupEvents_OnGatherDigitsTerminatedEvent_event = new _ILineGroupEvents_OnGatherDigitsTerminatedEvent(m_Call, gatheredDigits, terminateReason);
			parent.RaiseOnOnGatherDigitsTerminated(parent, _ILineGroupEvents_OnGatherDigitsTerminatedEvent_event);
		}

		public virtual void OnSilence(global::TAPIEXLib.TAPICall m_Call)
		{
			_ILineGroupEvents_OnSilenceEvent _ILineGroupEvents_OnSilenceEvent_event = new _ILineGroupEvents_OnSilenceEvent(m_Call);
			parent.RaiseOnOnSilence(parent, _ILineGroupEvents_OnSilenceEvent_event);
		}

		public virtual void OnWaveInBuffer(global::TAPIEXLib.TAPICall m_Call)
		{
			_ILineGroupEvents_OnWaveInBufferEvent _ILineGroupEvents_OnWaveInBufferEvent_event = new _ILineGroupEvents_OnWaveInBufferEvent(m_Call);
			parent.RaiseOnOnWaveInBuffer(parent, _ILineGroupEvents_OnWaveInBufferEvent_event);
		}

		public virtual void OnWaveOutBuffer(global::TAPIEXLib.TAPICall m_Call, int bufferSize)
		{
			_ILineGroupEvents_OnWaveOutBufferEvent _ILineGroupEvents_OnWaveOutBufferEvent_event = new _ILineGroupEvents_OnWaveOutBufferEvent(m_Call, bufferSize);
			parent.RaiseOnOnWaveOutBuffer(parent, _ILineGroupEvents_OnWaveOutBufferEvent_event);
		}

		/// <summary>
		/// This is the only callback that supplies both a call and a line. The three integer
		/// parameters are passed through uninterpreted, so their meaning is left entirely to the
		/// handler.
		/// </summary>
		public virtual void OnDevSpecific(global::TAPIEXLib.TAPICall m_Call, global::TAPIEXLib.TAPILine m_Line, int lParam1, int lParam2, int lParam3)
		{
			_ILineGroupEvents_OnDevSpecificEvent _ILineGroupEvents_OnDevSpecificEvent_event = new _ILineGroupEvents_OnDevSpecificEvent(m_Call, m_Line, lParam1, lParam2, lParam3);
			parent.RaiseOnOnDevSpecific(parent, _ILineGroupEvents_OnDevSpecificEvent_event);
		}

		public virtual void OnDevSpecificFeature(global::TAPIEXLib.TAPILine m_Line, int lParam1, int lParam2, int lParam3)
		{
			_ILineGroupEvents_OnDevSpecificFeatureEvent _ILineGroupEvents_OnDevSpecificFeatureEvent_event = new _ILineGroupEvents_OnDevSpecificFeatureEvent(m_Line, lParam1, lParam2, lParam3);
			parent.RaiseOnOnDevSpecificFeature(parent, _ILineGroupEvents_OnDevSpecificFeatureEvent_event);
		}

		public virtual void OnDataPassThrough(global::TAPIEXLib.TAPICall m_Call, int cbBytesRead)
		{
			_ILineGroupEvents_OnDataPassThroughEvent _ILineGroupEvents_OnDataPassThroughEvent_event = new _ILineGroupEvents_OnDataPassThroughEvent(m_Call, cbBytesRead);
			parent.RaiseOnOnDataPassThrough(parent, _ILineGroupEvents_OnDataPassThroughEvent_event);
		}

		public virtual void OnDeviceStateChanged(global::TAPIEXLib.TAPILine m_Line, global::TAPIEXLib.LINEDEVSTATE deviceState)
		{
			_ILineGroupEvents_OnDeviceStateChangedEvent _ILineGroupEvents_OnDeviceStateChangedEvent_event = new _ILineGroupEvents_OnDeviceStateChangedEvent(m_Line, deviceState);
			parent.RaiseOnOnDeviceStateChanged(parent, _ILineGroupEvents_OnDeviceStateChangedEvent_event);
		}

		public virtual void OnSilenceStart(global::TAPIEXLib.TAPICall m_Call, int starttime)
		{
			_ILineGroupEvents_OnSilenceStartEvent _ILineGroupEvents_OnSilenceStartEvent_event = new _ILineGroupEvents_OnSilenceStartEvent(m_Call, starttime);
			parent.RaiseOnOnSilenceStart(parent, _ILineGroupEvents_OnSilenceStartEvent_event);
		}

		/// <summary>
		/// endtime and duration are forwarded as two separate values. Neither is computed from the
		/// other here, so handlers get exactly the pair the interface supplied.
		/// </summary>
		public virtual void OnSilenceEnd(global::TAPIEXLib.TAPICall m_Call, int endtime, int duration)
		{
			_ILineGroupEvents_OnSilenceEndEvent _ILineGroupEvents_OnSilenceEndEvent_event = new _ILineGroupEvents_OnSilenceEndEvent(m_Call, endtime, duration);
			parent.RaiseOnOnSilenceEnd(parent, _ILineGroupEvents_OnSilenceEndEvent_event);
		}

		/// <summary>
		/// Both frequencies are forwarded as doubles with no rounding or range check, alongside the
		/// integer start time and duration.
		/// </summary>
		public virtual void OnFrequencyDetected(global::TAPIEXLib.TAPICall m_Call, double frequency, double secondFreq, int starttime, int duration)
		{
			_ILineGroupEvents_OnFrequencyDetectedEvent _ILineGroupEvents_OnFrequencyDetectedEvent_event = new _ILineGroupEvents_OnFrequencyDetectedEvent(m_Call, frequency, secondFreq, starttime, duration);
			parent.RaiseOnOnFrequencyDetected(parent, _ILineGroupEvents_OnFrequencyDetectedEvent_event);
		}

		public virtual void OnFrequencyData(global::TAPIEXLib.TAPICall m_Call)
		{
			_ILineGroupEvents_OnFrequencyDataEvent _ILineGroupEvents_OnFrequencyDataEvent_event = new _ILineGroupEvents_OnFrequencyDataEvent(m_Call);
			parent.RaiseOnOnFrequencyData(parent, _ILineGroupEvents_OnFrequencyDataEvent_event);
		}

		public virtual void OnTTYDetection(global::TAPIEXLib.TAPICall m_Call, int recvChar)
		{
			_ILineGroupEvents_OnTTYDetectionEvent _ILineGroupEvents_OnTTYDetectionEvent_event = new _ILineGroupEvents_OnTTYDetectionEvent(m_Call, recvChar);
			parent.RaiseOnOnTTYDetection(parent, _ILineGroupEvents_OnTTYDetectionEvent_event);
		}

		public virtual void OnToneDetected(global::TAPIEXLib.TAPICall m_Call, int appSpecific)
		{
			_ILineGroupEvents_OnToneDetectedEvent _ILineGroupEvents_OnToneDetectedEvent_event = new _ILineGroupEvents_OnToneDetectedEvent(m_Call, appSpecific);
			parent.RaiseOnOnToneDetected(parent, _ILineGroupEvents_OnToneDetectedEvent_event);
		}

		public virtual void OnEndCall(global::TAPIEXLib.TAPILine m_Line)
		{
			_ILineGroupEvents_OnEndCallEvent _ILineGroupEvents_OnEndCallEvent_event = new _ILineGroupEvents_OnEndCallEvent(m_Line);
			parent.RaiseOnOnEndCall(parent, _ILineGroupEvents_OnEndCallEvent_event);
		}

		public virtual void OnSpecialInfo(global::TAPIEXLib.TAPICall m_Call, global::TAPIEXLib.LINESPECIALINFO infoMode)
		{
			_ILineGroupEvents_OnSpecialInfoEvent _ILineGroupEvents_OnSpecialInfoEvent_event = new _ILineGroupEvents_OnSpecialInfoEvent(m_Call, infoMode);
			parent.RaiseOnOnSpecialInfo(parent, _ILineGroupEvents_OnSpecialInfoEvent_event);
		}
	}
}
