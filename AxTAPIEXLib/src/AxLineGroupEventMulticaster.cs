/*
 * Relays each event of the COM line-group event interface to the owning AxLineGroup. Each callback
 * packs its arguments, unchanged and in order, into a matching _ILineGroupEvents_...Event object.
 * It then passes that object to the parent's RaiseOn... method, with the parent itself as sender,
 * so handlers see the control rather than this relay. No state is kept beyond the parent reference
 * given at construction, and nothing is queued or filtered. The parent's raise method therefore
 * runs synchronously inside each incoming callback.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AxTAPIEXLib
{
	/// <summary>
	/// With ClassInterfaceType.None, COM sees this class only through the interfaces it implements,
	/// here _ILineGroupEvents, so no generated class interface is exposed and the event source
	/// reaches it through that interface.
	/// </summary>
	[ClassInterfaceAttribute (ClassInterfaceType.None)]
	public class AxLineGroupEventMulticaster : global::TAPIEXLib._ILineGroupEvents
	{
		/// <summary>
		/// Set once by the constructor and never changed; every callback dereferences it without a
		/// null check, so a null parent makes each incoming event throw NullReferenceException.
		/// </summary>
		AxLineGroup parent;
		/// <summary>
		/// The parent must expose all the RaiseOn... methods called below; this constructor only
		/// stores the reference and does not connect to any event source itself.
		/// </summary>
		public AxLineGroupEventMulticaster(AxLineGroup parent)
		{
			this.parent = parent;
		}
		/// <summary>
		/// Every method here follows this pattern: the interface arguments go straight into the
		/// event object's constructor in the same order. For example, a ring with ringCount 3
		/// reaches handlers as an OnRing event object built from the call and 3. The methods are
		/// virtual so a subclass can intercept an event before, or instead of, raising it on the
		/// parent.
		/// </summary>
		public virtual void OnRing(global::TAPIEXLib.TAPICall m_Call, int ringCount)
		{
			parent.RaiseOnOnRing(parent, new _ILineGroupEvents_OnRingEvent(m_Call, ringCount));
		}

		/// <summary>
		/// Four values are forwarded; keyCode, digitMode and tickCount are passed through as
		/// received, with no translation of the key code into a character here.
		/// </summary>
		public virtual void OnDTMF(global::TAPIEXLib.TAPICall m_Call, int keyCode, global::TAPIEXLib.TAPI_DIGITMODE digitMode, int tickCount)
		{
			parent.RaiseOnOnDTMF(parent, new _ILineGroupEvents_OnDTMFEvent(m_Call, keyCode, digitMode, tickCount));
		}

		public virtual void OnDTMFTimeOut(global::TAPIEXLib.TAPICall m_Call)
		{
			parent.RaiseOnOnDTMFTimeOut(parent, new _ILineGroupEvents_OnDTMFTimeOutEvent(m_Call));
		}
		public virtual void OnConnected(global::TAPIEXLib.TAPICall m_Call, global::TAPIEXLib.LINECONNECTEDMODE connectedMode)
		{
			parent.RaiseOnOnConnected(parent, new _ILineGroupEvents_OnConnectedEvent(m_Call, connectedMode));
		}

		public virtual void OnIdle(global::TAPIEXLib.TAPICall m_Call)
		{
			parent.RaiseOnOnIdle(parent, new _ILineGroupEvents_OnIdleEvent(m_Call));
		}

		public virtual void OnDisConnected(global::TAPIEXLib.TAPICall m_Call, global::TAPIEXLib.LINEDISCONNECTMODE disconnectedMode)
		{
			parent.RaiseOnOnDisConnected(parent, new _ILineGroupEvents_OnDisConnectedEvent(m_Call, disconnectedMode));
		}

		public virtual void OnCallStateChange(global::TAPIEXLib.TAPICall m_Call, global::TAPIEXLib.TAPI_CALLSTATE newState)
		{
			parent.RaiseOnOnCallStateChange(parent, new _ILineGroupEvents_OnCallStateChangeEvent(m_Call, newState));
		}

		/// <summary>
		/// Both strings are passed as received, including null or empty ones; nothing here checks
		/// or trims them.
		/// </summary>
		public virtual void OnCallerID(global::TAPIEXLib.TAPICall m_Call, string callerName, string callerNumber)
		{
			parent.RaiseOnOnCallerID(parent, new _ILineGroupEvents_OnCallerIDEvent(m_Call, callerName, callerNumber));
		}

		public virtual void OnHold(global::TAPIEXLib.TAPICall m_Call)
		{
			parent.RaiseOnOnHold(parent, new _ILineGroupEvents_OnHoldEvent(m_Call));
		}

		public virtual void OnGenerateComplete(global::TAPIEXLib.TAPICall m_Call, int done)
		{
			parent.RaiseOnOnGenerateComplete(parent, new _ILineGroupEvents_OnGenerateCompleteEvent(m_Call, done));
		}

		public virtual void OnMonitorMedia(global::TAPIEXLib.TAPICall m_Call, global::TAPIEXLib.LINEMEDIAMODE mediaMode)
		{
			parent.RaiseOnOnMonitorMedia(parent, new _ILineGroupEvents_OnMonitorMediaEvent(m_Call, mediaMode));
		}

		public virtual void OnPlayBackComplete(global::TAPIEXLib.TAPICall m_Call)
		{
			parent.RaiseOnOnPlayBackComplete(parent, new _ILineGroupEvents_OnPlayBackCompleteEvent(m_Call));
		}

		public virtual void OnNewCall(global::TAPIEXLib.TAPICall m_Call)
		{
			parent.RaiseOnOnNewCall(parent, new _ILineGroupEvents_OnNewCallEvent(m_Call));
		}

		public virtual void OnRecordComplete(global::TAPIEXLib.TAPICall m_Call)
		{
			parent.RaiseOnOnRecordComplete(parent, new _ILineGroupEvents_OnRecordCompleteEvent(m_Call));
		}

		public virtual void OnBusy(global::TAPIEXLib.TAPICall m_Call, global::TAPIEXLib.LINEBUSYMODE busyMode)
		{
			parent.RaiseOnOnBusy(parent, new _ILineGroupEvents_OnBusyEvent(m_Call, busyMode));
		}

		public virtual void OnDialTone(global::TAPIEXLib.TAPICall m_Call, global::TAPIEXLib.LINEDIALTONEMODE dialtoneMode)
		{
			parent.RaiseOnOnDialTone(parent, new _ILineGroupEvents_OnDialToneEvent(m_Call, dialtoneMode));
		}

		public virtual void OnOffering(global::TAPIEXLib.TAPICall m_Call, global::TAPIEXLib.LINEOFFERINGMODE offeringMode)
		{
			parent.RaiseOnOnOffering(parent, new _ILineGroupEvents_OnOfferingEvent(m_Call, offeringMode));
		}

		public virtual void OnRecordTimeOut(global::TAPIEXLib.TAPICall m_Call)
		{
			parent.RaiseOnOnRecordTimeOut(parent, new _ILineGroupEvents_OnRecordTimeOutEvent(m_Call));
		}

		public virtual void OnSpeakState(global::TAPIEXLib.TAPICall m_Call, global::TAPIEXLib.TTS_SPEAK_STATE newState)
		{
			parent.RaiseOnOnSpeakState(parent, new _ILineGroupEvents_OnSpeakStateEvent(m_Call, newState));
		}

		public virtual void OnSpeechRecognition(global::TAPIEXLib.TAPICall m_Call, global::TAPIEXLib.SR_EVENT_TYPE iEvent, string sResult)
		{
			parent.RaiseOnOnSpeechRecognition(parent, new _ILineGroupEvents_OnSpeechRecognitionEvent(m_Call, iEvent, sResult));
		}

		public virtual void OnCallInfoChanged(global::TAPIEXLib.TAPICall m_Call, global::TAPIEXLib.LINECALLINFOSTATE callInfoState)
		{
			parent.RaiseOnOnCallInfoChanged(parent, new _ILineGroupEvents_OnCallInfoChangedEvent(m_Call, callInfoState));
		}

		/// <summary>
		/// Unlike most callbacks, this one carries a TAPILine rather than a TAPICall, plus two
		/// integers that are handed on without interpretation.
		/// </summary>
		public virtual void OnSetupTransferExComplete(global::TAPIEXLib.TAPILine line, int resultCode, int requestID)
		{
			parent.RaiseOnOnSetupTransferExComplete(parent, new _ILineGroupEvents_OnSetupTransferExCompleteEvent(line, resultCode, requestID));
		}

		public virtual void OnGatherDigitsTerminated(global::TAPIEXLib.TAPICall m_Call, string gatheredDigits, global::TAPIEXLib.LINEGATHERTERM terminateReason)
		{
			parent.RaiseOnOnGatherDigitsTerminated(parent, new _ILineGroupEvents_OnGatherDigitsTerminatedEvent(m_Call, gatheredDigits, terminateReason));
		}

		public virtual void OnSilence(global::TAPIEXLib.TAPICall m_Call)
		{
			parent.RaiseOnOnSilence(parent, new _ILineGroupEvents_OnSilenceEvent(m_Call));
		}

		public virtual void OnWaveInBuffer(global::TAPIEXLib.TAPICall m_Call)
		{
			parent.RaiseOnOnWaveInBuffer(parent, new _ILineGroupEvents_OnWaveInBufferEvent(m_Call));
		}

		/// <summary>
		/// bufferSize is forwarded as given; no buffer is read or copied here.
		/// </summary>
		public virtual void OnWaveOutBuffer(global::TAPIEXLib.TAPICall m_Call, int bufferSize)
		{
			parent.RaiseOnOnWaveOutBuffer(parent, new _ILineGroupEvents_OnWaveOutBufferEvent(m_Call, bufferSize));
		}

		/// <summary>
		/// Carries both the call and the line together with three raw integers, all handed on
		/// without interpretation.
		/// </summary>
		public virtual void OnDevSpecific(global::TAPIEXLib.TAPICall m_Call, global::TAPIEXLib.TAPILine m_Line, int lParam1, int lParam2, int lParam3)
		{
			parent.RaiseOnOnDevSpecific(parent, new _ILineGroupEvents_OnDevSpecificEvent(m_Call, m_Line, lParam1, lParam2, lParam3));
		}

		/// <summary>
		/// Line-level counterpart with no call object; the same three integers pass through
		/// untouched.
		/// </summary>
		public virtual void OnDevSpecificFeature(global::TAPIEXLib.TAPILine m_Line, int lParam1, int lParam2, int lParam3)
		{
			parent.RaiseOnOnDevSpecificFeature(parent, new _ILineGroupEvents_OnDevSpecificFeatureEvent(m_Line, lParam1, lParam2, lParam3));
		}

		public virtual void OnDataPassThrough(global::TAPIEXLib.TAPICall m_Call, int cbBytesRead)
		{
			parent.RaiseOnOnDataPassThrough(parent, new _ILineGroupEvents_OnDataPassThroughEvent(m_Call, cbBytesRead));
		}

		public virtual void OnDeviceStateChanged(global::TAPIEXLib.TAPILine m_Line, global::TAPIEXLib.LINEDEVSTATE deviceState)
		{
			parent.RaiseOnOnDeviceStateChanged(parent, new _ILineGroupEvents_OnDeviceStateChangedEvent(m_Line, deviceState));
		}

		public virtual void OnSilenceStart(global::TAPIEXLib.TAPICall m_Call, int starttime)
		{
			parent.RaiseOnOnSilenceStart(parent, new _ILineGroupEvents_OnSilenceStartEvent(m_Call, starttime));
		}

		public virtual void OnSilenceEnd(global::TAPIEXLib.TAPICall m_Call, int endtime, int duration)
		{
			parent.RaiseOnOnSilenceEnd(parent, new _ILineGroupEvents_OnSilenceEndEvent(m_Call, endtime, duration));
		}

		/// <summary>
		/// Both frequencies stay as double and the timing values as int, exactly as the event
		/// source supplied them.
		/// </summary>
		public virtual void OnFrequencyDetected(global::TAPIEXLib.TAPICall m_Call, double frequency, double secondFreq, int starttime, int duration)
		{
			parent.RaiseOnOnFrequencyDetected(parent, new _ILineGroupEvents_OnFrequencyDetectedEvent(m_Call, frequency, secondFreq, starttime, duration));
		}

		public virtual void OnFrequencyData(global::TAPIEXLib.TAPICall m_Call)
		{
			parent.RaiseOnOnFrequencyData(parent, new _ILineGroupEvents_OnFrequencyDataEvent(m_Call));
		}

		public virtual void OnTTYDetection(global::TAPIEXLib.TAPICall m_Call, int recvChar)
		{
			parent.RaiseOnOnTTYDetection(parent, new _ILineGroupEvents_OnTTYDetectionEvent(m_Call, recvChar));
		}

		public virtual void OnToneDetected(global::TAPIEXLib.TAPICall m_Call, int appSpecific)
		{
			parent.RaiseOnOnToneDetected(parent, new _ILineGroupEvents_OnToneDetectedEvent(m_Call, appSpecific));
		}

		/// <summary>
		/// Reports on a line, not a call, so handlers receive only the TAPILine.
		/// </summary>
		public virtual void OnEndCall(global::TAPIEXLib.TAPILine m_Line)
		{
			parent.RaiseOnOnEndCall(parent, new _ILineGroupEvents_OnEndCallEvent(m_Line));
		}

		public virtual void OnSpecialInfo(global::TAPIEXLib.TAPICall m_Call, global::TAPIEXLib.LINESPECIALINFO infoMode)
		{
			parent.RaiseOnOnSpecialInfo(parent, new _ILineGroupEvents_OnSpecialInfoEvent(m_Call, infoMode));
		}
	}
}
