/*
 * Holds the signals shared by the dialing code and runs one dial routine on a background thread.
 * Reset clears all six events before a new round, SetMethod stores the routine and its arguments,
 * and StartThread runs them.
 */
using System.ComponentModel;
using System.Threading;

namespace normeto.dial
{
	/// <summary>
	/// The signals passed between the dialing worker, the TAPI events and makeBatchCall, and the
	/// worker thread that runs one Testdial.
	/// </summary>
	public class ThreadHelper
	{
		public ManualResetEvent makeCall = new ManualResetEvent(false);
		public ManualResetEvent m_Eventonerror = new ManualResetEvent(false);
		public ManualResetEvent waitForDTMForPlayBackCancel = new ManualResetEvent(false);
		public ManualResetEvent m_Eventonrecordcomplete = new ManualResetEvent(false);
		public ManualResetEvent m_Eventontimeout = new ManualResetEvent(false);
		public ManualResetEvent getBatchResults = new ManualResetEvent(false);
		private Testdial method;
		private string phoneNumber, messageFile, callnumber;
		private PhoneHelper[] ph;

		public void Reset()
		{
			// A ManualResetEvent stays signalled until it is reset, so without this a WaitOne in
			// the next round would return at once.
			foreach (ManualResetEvent e in new[] { makeCall, m_Eventonerror, waitForDTMForPlayBackCancel, m_Eventonrecordcomplete, m_Eventontimeout, getBatchResults })
				e.Reset();
		}

		public void SetMethod(Testdial _method, string _phoneNumber, PhoneHelper[] _ph, string _messageFile, string _callnumber, BackgroundWorker bw)
		{
			method = _method;
			phoneNumber = _phoneNumber;
			ph = _ph;
			messageFile = _messageFile;
			callnumber = _callnumber;
		}

		public void StartThread()
		{
			// The lambda reads the fields when the thread runs, not now, so a later SetMethod can
			// change the arguments. If method was never set, the call throws on the new thread.
			Thread t = new Thread(() => method(phoneNumber, ph, messageFile, callnumber));
			// As a background thread it does not keep the process alive when the application
			// exits.
			t.IsBackground = true;
			t.Start();
		}
	}
}
