/*
 * Runs a window that lists voice-capable telephone lines, opens the selected one, and places a
 * call that plays recorded prompts, reacts to keypad tones and can record a spoken reply.
 * makeBatchCall runs on a non-window thread: it resets shared state, passes dialContact to
 * threadMonitor to start, then blocks on getBatchResults. dialContact calls makeCall, which dials
 * and waits on the makeCall event. The telephony control's event handlers write dial_status,
 * pressedKey and played, and signal the threadMonitor events that release those waits. timer1
 * measures seconds from stime and forces a result at 40 and 200 seconds.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Data;
using MySql.Data.MySqlClient;

namespace normeto.dial
{
	/// <summary>
	/// Summary description for ZenvoLia.

	/// </summary>
	public class ZenvoLia : System.Windows.Forms.Form
	{
		public System.Windows.Forms.Button button1;
		public System.Windows.Forms.ComboBox CbLines;
		private System.Windows.Forms.TextBox txtphno;
		// Required designer variable.
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer timer2;
		private System.Windows.Forms.Label Label1;
		private System.Windows.Forms.Label label2;
		private AxTAPIEXLib.AxTAPIExCtl mTapi;
		private AxTAPIEXLib.AxTAPIExCtl mTAPIEx;
		private System.Windows.Forms.TextBox TxtLog;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// Result of the last Open on currLine; makeCall returns -4 without dialing while it is
		/// false.
		/// </summary>
		private bool lineOpen;
		//used to maintain a connection between the calling tapi dll and the async calls in tapi dll c side.
		private ThreadHelper threadMonitor;
		/// <summary>
		/// Last key code from OnDTMF. dialContact sets it to -1 before a wait so it can tell a key
		/// press from the end of playback; OnRecordTimeOut sets it to 1.
		/// </summary>
		private int pressedKey;
		/// <summary>
		/// Result returned by makeBatchCall: 1 confirmed, 2 cancelled, 3 recorded, 10 after five
		/// rounds with no choice, or a negative failure code.
		/// </summary>
		private int status;
		/// <summary>
		/// Written by the event handlers and timer1_Tick while makeCall waits: 1 connected, -5
		/// busy, -1 error, -6 disconnected, -3 timed out.
		/// </summary>
		private int dial_status;
		
		private TAPIEXLib.ITAPILine currLine;
		private TAPIEXLib.ITAPICall currCall;
/// <summary>
/// Prompt slots read by dialContact: 0 intro, 1 to 3 the key-selected responses, 4 thanks after
/// recording, 5 invalid key. Slots 1 to 5 are null-checked, but slot 0 is not.
/// </summary>
private PhoneHelper[] ph;
		private System.EventHandler callDoneHandler;
private System.Threading.Thread t;
/// <summary>
/// Created on the first output call and kept open until Dispose; logLock serialises writes from the
/// window and worker threads.
/// </summary>
private System.IO.FileStream logFile;
private object logLock = new object();
/// <summary>
/// Count of finished batch calls. Its string form tags each call's prompts, and PlaySound drops a
/// prompt whose tag no longer matches.
/// </summary>
private int counter;
/// <summary>
/// A fresh worker is created for each batch call and used only for ReportProgress: 10 disables the
/// button, and 20 shows the text in label3.
/// </summary>
private System.ComponentModel.BackgroundWorker bw;

		/// <summary>
		/// Stores the prompt slots and completion callback, builds the controls, then loads the
		/// lines. A null _buttonName keeps the designer's button text.
		/// </summary>
		public ZenvoLia(PhoneHelper[] _ph, string _buttonName, EventHandler _eh)
		{
			output("Started ZenvoLia Form");
			stime = System.DateTime.Now;
		
				ph =_ph;
				callDoneHandler = _eh;
			threadMonitor = new ThreadHelper();
			 
			InitializeComponent();
			if (_buttonName != null)
			{
				button1.Text = _buttonName;
			}
			Loader();

// Turned off because the worker threads still read controls and start and stop the timers
// directly; this is set only in this constructor.
System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
		}
/// <summary>
/// Display-only variant: it hides the button, locks the number box and shows the window. ph and
/// callDoneHandler stay null.
/// </summary>
public ZenvoLia(string modem)
{
stime = System.DateTime.Now;
output("Started ZenvoLia Form " + stime);
	InitializeComponent();
	Loader();
	button1.Visible=false;
	txtphno.ReadOnly=true;
	// Items are CLineDevice, whose ToString returns m_Name, so this matches by device name. If no
	// name matches, Loader's selection of index 0 stays.
	for(int x=0;x<CbLines.Items.Count;x++)
	{
		if(modem.Equals(CbLines.Items[x].ToString()))
		{
			CbLines.SelectedIndex =x;
			break;
		}

	}
	CbLines.Enabled=false;
	
	threadMonitor = new ThreadHelper();
	this.ControlBox=false;
	Show();

}
/// <summary>
/// Appends one ASCII line prefixed with the current thread's name; a thread with no name gives an
/// empty prefix. The file name comes from the time of the first write, and FileMode.Create
/// overwrites a file of the same name.
/// </summary>
private void output(string text)
{
lock(logLock)
{
if(logFile ==null)
{
	logFile = new FileStream("pd_" + DateTime.Now.ToString("dd_MM_yy_h_mm_tt") + ".txt", FileMode.Create);

}
	
byte[] bytes = new ASCIIEncoding().GetBytes(Thread.CurrentThread.Name  + " "  + text + "\r\n");
logFile.Write(bytes, 0, bytes.Length);
}
					
}
		/// <summary>
		/// Clean up any resources being used.

		/// </summary>
		protected override void Dispose( bool disposing )
		{
// Each step's exceptions are swallowed so the later steps still run: flush and close the log,
// abort the dialing thread, close the line, then dispose the components.
try
{
	if(logFile!=null)
	{
		logFile.Flush();
		logFile.Close();
	}
}
catch(Exception e)
{
}
if(t!=null)
{
	try
	{
		t.Abort();
	}
	catch(Exception e)
	{}
}

try
{
	if(currLine!=null && currLine.Opened==1)
		currLine.Close();
}
catch(Exception e)
{}
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.

		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZenvoLia));
			txtphno = new System.Windows.Forms.TextBox();
			CbLines = new System.Windows.Forms.ComboBox();
			button1 = new System.Windows.Forms.Button();
			timer2 = new System.Windows.Forms.Timer(this.components);
			Label1 = new System.Windows.Forms.Label();
			label2 = new System.Windows.Forms.Label();
			mTapi = new AxTAPIEXLib.AxTAPIExCtl();
			mTAPIEx = new AxTAPIEXLib.AxTAPIExCtl();
			TxtLog = new System.Windows.Forms.TextBox();
			label3 = new System.Windows.Forms.Label();
			timer1 = new System.Windows.Forms.Timer(this.components);
			label4 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)mTapi).BeginInit();
			((System.ComponentModel.ISupportInitialize)mTAPIEx).BeginInit();
			this.SuspendLayout();
			// 
			// txtphno
			// 
			txtphno.Location = new System.Drawing.Point(40, 64);
			txtphno.Name = "txtphno";
			txtphno.Size = new System.Drawing.Size(176, 20);
			txtphno.TabIndex = 0;
			// 
			// CbLines
			// 
			CbLines.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			CbLines.Location = new System.Drawing.Point(40, 24);
			CbLines.Name = "CbLines";
			CbLines.Size = new System.Drawing.Size(168, 21);
			CbLines.TabIndex = 1;
			CbLines.SelectedIndexChanged += new System.EventHandler(CbLines_SelectedIndexChanged);
			// 
			// button1
			// 
			button1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
			button1.Location = new System.Drawing.Point(40, 96);
			button1.Name = "button1";
			button1.Size = new System.Drawing.Size(176, 24);
			button1.TabIndex = 3;
			button1.Text = "Test Modem";
			button1.UseVisualStyleBackColor = false;
			button1.Click += new System.EventHandler(button1_Click);
			// 
			// timer2
			// 
			timer2.Interval = 4000;
			timer2.Tick += new System.EventHandler(timer2_Tick);
			// 
			// Label1
			// 
			Label1.AutoSize = true;
			Label1.Location = new System.Drawing.Point(40, 8);
			Label1.Name = "Label1";
			Label1.Size = new System.Drawing.Size(124, 13);
			Label1.TabIndex = 5;
			Label1.Text = "Potential Voice Modems:";
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(40, 48);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(133, 13);
			label2.TabIndex = 6;
			label2.Text = "Enter Test Phone Number:";
			// 
			// mTapi
			// 
			mTapi.Enabled = true;
			mTapi.Location = new System.Drawing.Point(408, 96);
			mTapi.Name = "mTapi";
			mTapi.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mTapi.OcxState")));
			mTapi.Size = new System.Drawing.Size(30, 30);
			mTapi.TabIndex = 10;
			// 
			// mTAPIEx
			// 
			mTAPIEx.Enabled = true;
			mTAPIEx.Location = new System.Drawing.Point(216, 32);
			mTAPIEx.Name = "mTAPIEx";
			mTAPIEx.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mTAPIEx.OcxState")));
			mTAPIEx.Size = new System.Drawing.Size(30, 30);
			mTAPIEx.TabIndex = 7;
			mTAPIEx.OnEndCall += new AxTAPIEXLib._ITAPIExEvents_OnEndCallEventHandler(mTAPIEx_OnEndCall);
			mTAPIEx.OnError += new AxTAPIEXLib._ITAPIExEvents_OnErrorEventHandler(mTAPIEx_OnError);
			mTAPIEx.OnConnected += new AxTAPIEXLib._ITAPIExEvents_OnConnectedEventHandler(mTAPIEx_OnConnected);
			mTAPIEx.OnDebug += new AxTAPIEXLib._ITAPIExEvents_OnDebugEventHandler(mTAPIEx_OnDebug);
			mTAPIEx.OnPlayBackComplete += new AxTAPIEXLib._ITAPIExEvents_OnPlayBackCompleteEventHandler(mTAPIEx_OnPlayBackComplete);
			mTAPIEx.OnRecordTimeOut += new AxTAPIEXLib._ITAPIExEvents_OnRecordTimeOutEventHandler(mTAPIEx_OnRecordTimeOut);
			mTAPIEx.OnCallStateChange += new AxTAPIEXLib._ITAPIExEvents_OnCallStateChangeEventHandler(mTAPIEx_OnCallStateChange);
			mTAPIEx.OnBusy += new AxTAPIEXLib._ITAPIExEvents_OnBusyEventHandler(mTAPIEx_OnBusy);
			mTAPIEx.OnDTMFTimeOut += new AxTAPIEXLib._ITAPIExEvents_OnDTMFTimeOutEventHandler(mTAPIEx_OnDTMFTimeOut);
			mTAPIEx.OnDisConnected += new AxTAPIEXLib._ITAPIExEvents_OnDisConnectedEventHandler(mTAPIEx_OnDisConnected);
			mTAPIEx.OnRecordComplete += new AxTAPIEXLib._ITAPIExEvents_OnRecordCompleteEventHandler(mTAPIEx_OnRecordComplete);
			mTAPIEx.OnDTMF += new AxTAPIEXLib._ITAPIExEvents_OnDTMFEventHandler(mTAPIEx_OnDTMF);
			mTAPIEx.OnPhoneStateChanged += new AxTAPIEXLib._ITAPIExEvents_OnPhoneStateChangedEventHandler(mTAPIEx_OnPhoneStateChanged);
			mTAPIEx.OnRing += new AxTAPIEXLib._ITAPIExEvents_OnRingEventHandler(mTAPIEx_OnRing);
			// 
			// TxtLog
			// 
			TxtLog.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right);
			TxtLog.Location = new System.Drawing.Point(8, 176);
			TxtLog.Multiline = true;
			TxtLog.Name = "TxtLog";
			TxtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			TxtLog.Size = new System.Drawing.Size(288, 40);
			TxtLog.TabIndex = 17;
			// 
			// label3
			// 
			label3.Location = new System.Drawing.Point(8, 128);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(256, 48);
			label3.TabIndex = 18;
			// 
			// timer1
			// 
			timer1.Enabled = true;
			timer1.Interval = 500;
			timer1.Tick += new System.EventHandler(timer1_Tick);
			// 
			// label4
			// 
			label4.Location = new System.Drawing.Point(208, 8);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(56, 23);
			label4.TabIndex = 19;
			label4.Visible = false;
			// 
			// ZenvoLia
			// 
			this.AcceptButton = button1;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(312, 174);
			this.Controls.Add(label4);
			this.Controls.Add(TxtLog);
			this.Controls.Add(txtphno);
			this.Controls.Add(button1);
			this.Controls.Add(CbLines);
			this.Controls.Add(label3);
			this.Controls.Add(Label1);
			this.Controls.Add(label2);
			this.Controls.Add(mTAPIEx);
			this.ForeColor = System.Drawing.Color.Blue;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ZenvoLia";
			this.Text = "Patient Notification System Output";
			((System.ComponentModel.ISupportInitialize)mTapi).EndInit();
			((System.ComponentModel.ISupportInitialize)mTAPIEx).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		private void ThreadFinished()
		{
		}
		private void AddString(string s)
		{
		}
		/// <summary>
		/// The main entry point for the application.

		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Starts the display-only form with the line name "test". If no listed line has that
			// name, the first line stays selected.
			Application.Run(new ZenvoLia("test"));
		}
		/// <summary>
		/// Keeps only lines that can generate or monitor digits and that also carry one fixed
		/// device name. Any exception shows a message box and may leave the list partly filled.
		/// </summary>
		private void Loader()
		{
			try
			{
	
				output("Started Loader");
				mTAPIEx.initialize();

				foreach(TAPIEXLib.ITAPILine line in mTAPIEx.Lines)
				{
					// The non-short-circuit | reads both capabilities, but the result is the same
					// as ||.
					if((line.Caps.GenerateDigitModes != 0) | (line.Caps.MonitorDigitModes != 0))
					{
						CLineDevice device = new CLineDevice();
						device.m_Name = line.DeviceName;

if(device.m_Name.Equals("Hi-Phone Device"))
{
						device.m_ID = line.DeviceID;
						CbLines.Items.Add(device);
}
					}
				}
				if(CbLines.Items.Count > 0)
				{
					// Setting SelectedIndex raises CbLines_SelectedIndexChanged, which opens the
					// line.
					CbLines.SelectedIndex = 0;
				}
				else
				{
					MessageBox.Show("There are no compatabile modems found on this computer.", "No valid voice modems found.");
				}


			}
			catch(Exception e)
			{
				MessageBox.Show("Error during initialization. " + e,"Error during Initial of Modem");
			}
output("Finished Loader");
		}


		/// <summary>
		/// Closes the previously open line before taking the new one, so only one line is held
		/// open. The button is shown only if Open succeeds.
		/// </summary>
		private void CbLines_SelectedIndexChanged(object sender, System.EventArgs e)
		{
output("Modem Selected");
			if(CbLines.SelectedIndex < 0)
				return;
			
			CLineDevice device = (CLineDevice)CbLines.SelectedItem;
			if(currLine!=null && currLine.Opened==1)
				currLine.Close();
		
			currLine = mTAPIEx.GetLineFromDeviceID(device.m_ID);

	if(device.m_Name.Equals("Hi-Phone Device"))
		{
			mTAPIEx.WavePlayDeviceClass="Hi-Phone Desktop USB";
			mTAPIEx.WaveRecordDeviceClass="Hi-Phone Desktop USB";
}


			lineOpen = currLine.Open();		
			if(!lineOpen)
			{
				label3.Text = device.m_Name + " cannot be initialized.  Please verify it is working properly, or try a different modem.";
				button1.Visible=false;
				output(device.m_Name + " Not Open");
				

			}
			else
			{
				button1.Visible =true;
				output(device.m_Name + " Open");
			}
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
output("button1_Click");
		if (CbLines.Items.Count ==0)
		{
			MessageBox.Show("No Telephony Device Selected","You must select a valid voice modem.");
			return;
		}
			// The call runs on its own thread because makeBatchCall blocks until the call ends. t
			// keeps only the latest thread, and that is the one Dispose aborts.
			t  =  new Thread(new ThreadStart(makeonecall));
			t.Start();
		}
		/// <summary>
		/// Dials the typed number using the ph slots from the constructor, then re-enables the
		/// controls through Invoke, whether or not the call threw.
		/// </summary>
		public void makeonecall()
		{
			try
			{
				output("Make One Call");
				makeBatchCall(txtphno.Text,ph,"message.wav");

			}
			catch (Exception e)
			{
				Invoke(new Action(() => label3.Text = "Unable to make the test call.  Error: " + e.ToString()));
			}
			Invoke(new Action(() => { button1.Enabled=true; txtphno.Enabled = true; }));
		}








		/// <summary>
		/// Cancels the previous worker and zeroes played so PlaySound does not wait on an old
		/// playback. It stops recording, drops a live call, and reopens the line that makeBatchCall
		/// closed. lineOpen is read back from Opened rather than from Open's return value.
		/// </summary>
		public void Reset()
		{
			if(bw!=null)
			{
			try
			{
			bw.CancelAsync();
			bw.Dispose();
			}
			catch(Exception e)
			{}
			}
			output("Reset");
			played=0;
			try
			{
				output("Reset 2" + currCall);
				// CALLSTATE_DISCONNECTED is the call state the code treats as already ended, so Drop is skipped for
				// it here and throughout.
				if(currCall!=null && currCall.CallState!=(int)TAPIEXLib.TAPI_CALLSTATE.CALLSTATE_DISCONNECTED)
				{
		currCall.StopRecord();

							currCall.Drop();
				}
			}
			catch(Exception e)
			{

			}
			try
			{
				output("RESET OPEN");

currLine.Open();
lineOpen = currLine.Opened==1;
			}
			catch(Exception e)
			{
				output("Problem with open " + e);
			}
output("end Reset");
		}
		private void timer2_Tick(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Returns -1 for an empty number, one shorter than 6 characters, or one with a leading 0.
		/// For example, "(555) 0123" matches ") 0" and returns -1. The line check comes second, so
		/// "12345" on a closed line returns -4. Otherwise it returns whatever dial_status the
		/// released wait left.
		/// </summary>
		private int makeCall(string phoneNumber)
		{
output("makecall " + phoneNumber);		
			dial_status = 0;
			try
			{					
				if (phoneNumber.Equals(""))
				{
					return -1;
				}
				if (!lineOpen)
				{
					return -4;
				}
				if (phoneNumber.Length < 6)
				{
					return -1;
				}

				if (phoneNumber.StartsWith("0") || phoneNumber.StartsWith("(0") || phoneNumber.IndexOf(") 0") != -1 || phoneNumber.IndexOf(")0") != -1)
				{
					return -1;
				}
				// Clears events left signalled by the previous call so the wait below does not
				// return at once.
				threadMonitor.makeCall.Reset();
				threadMonitor.m_Eventonerror.Reset();
bw.ReportProgress(20, "Dialing Number.. " + phoneNumber);

currCall = currLine.MakeCall(phoneNumber);
output("dialing " + phoneNumber);
				// Blocks the worker until OnConnected, OnBusy, OnError, OnDisConnected or the 40 second
				// check in timer1_Tick sets makeCall; dial_status is written by whichever fires
				// first.
				threadMonitor.makeCall.WaitOne();
output("status "+ dial_status);
				return dial_status;
			}
			catch (ThreadAbortException te)
			{
				output("Failed Threading -6");
				return -6;
			}
			catch (Exception e)
			{	
				try
				{
bw.ReportProgress(20, "Unable to Dial Phone Number.  Error: Possibly someone calling inbound on this line.  =>" + e.ToString());
output("Dial Failed: try again " + e);
				threadMonitor.makeCall.Reset();
				threadMonitor.m_Eventonerror.Reset();
				bw.ReportProgress(20, "Dialing Number.. " + phoneNumber);

				output("Dialing " + phoneNumber);
				currCall = currLine.MakeCall(phoneNumber);
				threadMonitor.makeCall.WaitOne();
output("status "+ dial_status);
				return dial_status;
				}
				catch(Exception retryError)
				{
				bw.ReportProgress(20, "Failed: Unable to Dial Phone Number.  Error: Possibly someone calling inbound on this line.  =>" + e.ToString());
				}
			}
output("Failed Dialing -6");
			return -6;
		}
public void progChange(object sender, System.ComponentModel.ProgressChangedEventArgs e)
{
// ReportProgress runs this on the dialing thread; the controls are set on the window's thread.
if(InvokeRequired)
{
	Invoke(new ProgressChangedEventHandler(progChange), sender, e);
	return;
}
	// Other percentage values are ignored.
	int value= e.ProgressPercentage;
if(value==10)
{		button1.Enabled=false;
}
if(value==20)
{
label3.Text = e.UserState.ToString();
}

}


		/// <summary>
		/// Blocks its thread until getBatchResults is set. The time limits depend on timer1 ticking
		/// on the window's thread, so this runs off that thread, as in makeonecall.
		/// </summary>
		public int makeBatchCall(string phoneNumber, PhoneHelper[] ph, string messageFile)
		{
output("Make Batch.. start timer1");	
			timer1.Start();
			Invoke(new Action(() => txtphno.Text = phoneNumber));
			threadMonitor.Reset();
			// Runs before bw is replaced, so Reset cancels the previous call's worker.
			Reset();
bw = new BackgroundWorker();

bw.WorkerReportsProgress=true;
bw.ProgressChanged += new ProgressChangedEventHandler(progChange);

			// The tag is counter as text; for example, counter 2 gives "2".
			threadMonitor.SetMethod(new Testdial(this.dialContact), phoneNumber, ph, messageFile,  "" + counter,bw);
			threadMonitor.StartThread();
			threadMonitor.getBatchResults.WaitOne();
output("Results from Batch");
if(callDoneHandler!=null)
callDoneHandler.DynamicInvoke(new object[]{CbLines.Text, null});
// Moves the timer origin 20 seconds ahead so the 20-second sleep below does not count. seconds
// starts near -20, so the 40-second check fires only about 60 seconds from now.
stime = System.DateTime.Now.AddMilliseconds(20000.0);
bw.ReportProgress(20, "Re-Initializing Modem");

output("Re-Initializing Modem");
// The line stays closed during the sleep and is reopened by Reset at the start of the next batch
// call.
currLine.Close();
Thread.Sleep(20000);
// Incrementing counter makes the finished call's tag stale, so PlaySound calls still pending from
// it return without playing.
counter++;
output("--Returning status " + status);
// BeginInvoke posts the message box so this thread returns without waiting for it to be dismissed.
BeginInvoke(new Func<string, DialogResult>(MessageBox.Show), "Returning " + status);
			return status;
		}


		/// <summary>
		/// Resets stime to start the 40- and 200-second window. Every path ends by setting
		/// getBatchResults, so makeBatchCall stops waiting.
		/// </summary>
		private void dialContact(string phoneNumber, PhoneHelper[] ph, string messageFile, string callnumber)
		{
stime = System.DateTime.Now;
		bw.ReportProgress(10);
			status = 0;
			try
			{
output("dial Contact");				
				int results = makeCall(phoneNumber);
				if(results < 0)
				{
output("Call Failed: " + results);
					if(currCall!=null && currCall.CallState!=(int)TAPIEXLib.TAPI_CALLSTATE.CALLSTATE_DISCONNECTED)
					currCall.Drop();
					// -5 gets only the busy message; -3 and -6 get only the generic one.
					if (results != -5)
					{
bw.ReportProgress(20, "Error occurred while Dialing.");
					}
					if (results == -1)
					{
bw.ReportProgress(20, "Phone Number is blank.");
					}
					else if (results == -2)
					{
bw.ReportProgress(20, "Unable to Dial Number.");
					}
					else if (results == -3)
					{
bw.ReportProgress(20, "Phone Timed Out.");
					}
					else if (results == -4)
					{
bw.ReportProgress(20, "Unable to open the Phone Line.  Make sure that it is not unplugged, or currently in use by another application.");
					}
					else if (results == -5)
					{
bw.ReportProgress(20, "Busy Signal.");
					}
				status=results;
					threadMonitor.getBatchResults.Set();
					return;
				}
output("Call Passed: " + results);
				timer2.Stop();
				timer2.Enabled = false;
				Invoke(new Action(() => { button1.Enabled=false; txtphno.Enabled = false; }));

				// Value passed to the control's digit timeout, 6000 in whatever unit the control
				// uses.
				currCall.DTMF_TimeOut = 6000;
bw.ReportProgress(20, "Playing Intro message...");
				PlaySound(ph[0].filename, callnumber);
				pressedKey=-1;
				threadMonitor.waitForDTMForPlayBackCancel.Reset();
				// pressedKey is cleared to -1 before each wait; a key press sets it, while playback
				// ending leaves it at -1, so "signalled and still -1" means the intro finished
				// with no key pressed. Three such plays in a row end the call.
				if(threadMonitor.waitForDTMForPlayBackCancel.WaitOne() && pressedKey==-1)
				{
output("Play Intro 2 Again:");
// -16 and -26 mark the second and third intro. If the call ends during those plays, the disconnect
// handler releases makeBatchCall, which then returns that value.
status=-16;
 threadMonitor.waitForDTMForPlayBackCancel.Reset();
					PlaySound(ph[0].filename, callnumber);
					if(threadMonitor.waitForDTMForPlayBackCancel.WaitOne() && pressedKey==-1)
					{
						status = -26;
						threadMonitor.waitForDTMForPlayBackCancel.Reset();
output("Play Intro 3 Again:");
					PlaySound(ph[0].filename, callnumber);
					if(threadMonitor.waitForDTMForPlayBackCancel.WaitOne() && pressedKey==-1)
					{
					if(currCall.CallState!=(int)TAPIEXLib.TAPI_CALLSTATE.CALLSTATE_DISCONNECTED)
					{
					currCall.Drop();
					}
output("return Played Message 3 times:  No Repsonse");
bw.ReportProgress(20, "Played Message 3 times:  No Repsonse");
						status=-6;
					threadMonitor.getBatchResults.Set();
					return;
				}
			}
				}


			
				// Up to five rounds. Slots are matched in the order 1, 2, 3, so if two slots share
				// a key the lower one wins. If ph[5] is null and no slot matches, a round does
				// nothing.
				for(int y=0;y<5;y++)
				{
output("got feedback" + pressedKey);
// Stops the prompt the key interrupted before the next prompt starts.
currCall.StopPlayBack();
					if(ph[1]!=null && pressedKey==ph[1].key)
					{
						status = 1;
						PlaySound(ph[1].filename, callnumber);
output("play confirm");
bw.ReportProgress(20, "Playing confirmation...");
						threadMonitor.waitForDTMForPlayBackCancel.WaitOne();
						if(currCall.CallState!=(int)TAPIEXLib.TAPI_CALLSTATE.CALLSTATE_DISCONNECTED)
						currCall.Drop();
bw.ReportProgress(20, "Confirmed...");
output("return confirm results");
						threadMonitor.getBatchResults.Set();
						
						
						return;
					}
					
					else if(ph[2]!=null && pressedKey==ph[2].key)
					{
						status = 2;
						
output("play cancel");
						PlaySound(ph[2].filename, callnumber);
						threadMonitor.waitForDTMForPlayBackCancel.WaitOne();
						
							if(currCall.CallState!=(int)TAPIEXLib.TAPI_CALLSTATE.CALLSTATE_DISCONNECTED)
											currCall.Drop();
						
bw.ReportProgress(20, "Playing cancellation message...");
output("return cancel results");
						threadMonitor.getBatchResults.Set();
						
						return;
					}
					
					else if(ph[3]!=null && pressedKey==ph[3].key)
					{
						status = 3;
output("play record");
						PlaySound(ph[3].filename, callnumber);
bw.ReportProgress(20, "Playing record message...");
						threadMonitor.waitForDTMForPlayBackCancel.WaitOne();
						threadMonitor.waitForDTMForPlayBackCancel.Reset();
bw.ReportProgress(20, "Recording new message...");					
						// The wait below is released by OnRecordComplete, OnRecordTimeOut or
						// OnDisConnected.
						currCall.Record(messageFile);
						
						
						
						threadMonitor.m_Eventonrecordcomplete.WaitOne();
						
threadMonitor.m_Eventonrecordcomplete.Reset();
output("stop recording");
						currCall.StopRecord();

						// The thanks prompt plays only while the line is still open.
						if(ph[4]!=null && currLine.Opened ==1)
						{
output("play thanks");
							bw.ReportProgress(20, "Playing thank you for recording message...");
							PlaySound(ph[4].filename, callnumber);
							
							threadMonitor.waitForDTMForPlayBackCancel.WaitOne();
output("return results");
							threadMonitor.waitForDTMForPlayBackCancel.Reset();
						}
							if(currCall.CallState!=(int)TAPIEXLib.TAPI_CALLSTATE.CALLSTATE_DISCONNECTED)
							currCall.Drop();

bw.ReportProgress(20, "Message Recorded...  (saving audio and re-initializing)");
output("return recorded message");
						threadMonitor.getBatchResults.Set();


						return;								
					} 
					else if (ph[5]!=null)
					{
						// pressedKey other than -1 here is a key matching none of the slots; -1 means the
						// previous wait ended without a key.
						if(pressedKey!=-1)
						{
output("play invalid key "+pressedKey);
							
							bw.ReportProgress(20, "Playing invalid key message...");
							// Cleared before the prompt so a key pressed during it can be
							// detected. A key stops playback and waits for its completion signal;
							// no key replays the intro.
							pressedKey=-1;
							PlaySound(ph[5].filename, callnumber);
							
							threadMonitor.waitForDTMForPlayBackCancel.WaitOne();
							threadMonitor.waitForDTMForPlayBackCancel.Reset();
							
							if(pressedKey!=-1)
							{
						
							currCall.StopPlayBack();
							
								threadMonitor.waitForDTMForPlayBackCancel.WaitOne();
								threadMonitor.waitForDTMForPlayBackCancel.Reset();
							}
							if(pressedKey==-1)
							{
output("play invalid key INTRO");
								bw.ReportProgress(20, "Playing Intro Again...");
								pressedKey =-1;
								PlaySound(ph[0].filename, callnumber);
								threadMonitor.waitForDTMForPlayBackCancel.WaitOne();
								threadMonitor.waitForDTMForPlayBackCancel.Reset();
								if(pressedKey!=-1)
								{
							
								currCall.StopPlayBack();
							
									threadMonitor.waitForDTMForPlayBackCancel.WaitOne();
									threadMonitor.waitForDTMForPlayBackCancel.Reset();
								}
							}
						}
						else
						{
output("play Intro?? " + pressedKey);
							bw.ReportProgress(20, "Playing Intro Again...");
							PlaySound(ph[0].filename, callnumber);
							
							// Cleared after playback starts, so only a key arriving after this
							// point counts for the next round.
							pressedKey=-1;
							threadMonitor.waitForDTMForPlayBackCancel.WaitOne();
							threadMonitor.waitForDTMForPlayBackCancel.Reset();
						
							if(pressedKey!=-1)
							{
						
							currCall.StopPlayBack();
							
									threadMonitor.waitForDTMForPlayBackCancel.WaitOne();
									threadMonitor.waitForDTMForPlayBackCancel.Reset();
							}
						}
					}
				}
				// Reached only after five rounds without a confirm, cancel or record choice.
				status = 10; 
				if(currCall.CallState!=(int)TAPIEXLib.TAPI_CALLSTATE.CALLSTATE_DISCONNECTED)
							currCall.Drop();
			}
			catch (Exception e)
			{
output("got error " + e);
			}
output("return results " + pressedKey);	
							threadMonitor.getBatchResults.Set();
		}

		
		/// <summary>
		/// Waits while a previous playback is still counted in played, then starts the file; a
		/// missing file or a stale tag returns without playing, so the caller's next wait depends
		/// on some other event; on a call that has ended it sets the playback signal, so that wait
		/// returns.
		/// </summary>
		private void PlaySound(string file, string unique)
		{
output("play sound " + file);
if(!File.Exists(file))
		return;

			// A call whose tag is "1" while counter is 2 returns here without playing.
			if(!unique.Equals("" + counter))
				return;

			// Loops until OnPlayBackComplete brings played to zero, rechecking the tag on each
			// signal because counter may change while waiting.
			while(played>0)
			{
				threadMonitor.waitForDTMForPlayBackCancel.WaitOne();
				
					if(!unique.Equals("" + counter))
					return;

threadMonitor.waitForDTMForPlayBackCancel.Reset();
			}
			if(currCall.CallState!=(int)TAPIEXLib.TAPI_CALLSTATE.CALLSTATE_DISCONNECTED)
			{
				// The count is raised before playback starts so the next PlaySound waits. The
				// signal is cleared so the caller's next wait covers only this playback or a key
				// press.
				Interlocked.Increment(ref played);
				threadMonitor.waitForDTMForPlayBackCancel.Reset();
					currCall.PlaybackFile(file);
			}
			else
				threadMonitor.waitForDTMForPlayBackCancel.Set();
		}


		private void mTAPIEx_OnRecordTimeOut(object sender, AxTAPIEXLib._ITAPIExEvents_OnRecordTimeOutEvent e)
		{
// pressedKey is set to 1 so that a wait in dialContact which checks pressedKey == -1 treats the timeout as a
// response.
output("record timeout!");
			pressedKey = 1;
			threadMonitor.waitForDTMForPlayBackCancel.Set();
			threadMonitor.m_Eventonrecordcomplete.Set();
		}

		private void mTAPIEx_OnBusy(object sender, AxTAPIEXLib._ITAPIExEvents_OnBusyEvent e)
		{
output("busy signal");
			// Each of these handlers records its code in dial_status before signalling makeCall,
			// so makeCall reads the code after it wakes.
			dial_status = -5;
			timer2.Enabled = false;
			timer2.Stop();
			threadMonitor.makeCall.Set();
		}


		private void mTAPIEx_OnError(object sender, AxTAPIEXLib._ITAPIExEvents_OnErrorEvent e)
		{
				
output("error signal tapiex " + e);

			dial_status = -1;
			timer2.Enabled = false;
			threadMonitor.m_Eventonerror.Set();
			threadMonitor.makeCall.Set();
		}

		private void mTAPIEx_OnConnected(object sender, AxTAPIEXLib._ITAPIExEvents_OnConnectedEvent e)
		{
output("connected tapiex");
			dial_status = 1;
			timer2.Enabled = false;
			threadMonitor.makeCall.Set();
		}
		private void mTAPIEx_OnDebug(object sender, AxTAPIEXLib._ITAPIExEvents_OnDebugEvent e)
		{
				// Newest debug message first.
				TxtLog.Text = e.msg + "\r\n" + TxtLog.Text;
		}



		/// <summary>
		/// Releases every wait so both dialContact and makeBatchCall stop blocking. getBatchResults
		/// is set here, so makeBatchCall can return while dialContact is still finishing.
		/// </summary>
		private void mTAPIEx_OnDisConnected(object sender, AxTAPIEXLib._ITAPIExEvents_OnDisConnectedEvent e)
		{
output("disconnect tapiex");
			dial_status = -6;
			threadMonitor.makeCall.Set();	
			threadMonitor.m_Eventonrecordcomplete.Set();
			threadMonitor.m_Eventontimeout.Set();
			threadMonitor.getBatchResults.Set();
			threadMonitor.waitForDTMForPlayBackCancel.Set();
txtphno.Text="";
if(currCall.CallState!=(int)TAPIEXLib.TAPI_CALLSTATE.CALLSTATE_DISCONNECTED)
{
currCall.Drop();
}
		}

		private void mTAPIEx_OnDTMF(object sender, AxTAPIEXLib._ITAPIExEvents_OnDTMFEvent e)
		{
			pressedKey = e.keyCode;
output("key pressed " + pressedKey);
			threadMonitor.waitForDTMForPlayBackCancel.Set();
		}

		private void mTAPIEx_OnDTMFTimeOut(object sender, AxTAPIEXLib._ITAPIExEvents_OnDTMFTimeOutEvent e)
		{
output("timeout keypressed");
			threadMonitor.m_Eventontimeout.Set();			
		}

		private void mTAPIEx_OnPlayBackComplete(object sender, AxTAPIEXLib._ITAPIExEvents_OnPlayBackCompleteEvent e)
		{
output("finished playing sound");
// Clamped at zero because a completion can arrive after Reset has already zeroed played; a
// negative count would let PlaySound skip waiting.
Interlocked.Decrement(ref played);
	if(played<0)
		played=0;
threadMonitor.waitForDTMForPlayBackCancel.Set();
		}

		private void mTAPIEx_OnRing(object sender, AxTAPIEXLib._ITAPIExEvents_OnRingEvent e)
		{
output("ring detected");
		}

		private void mTAPIEx_OnEndCall(object sender, AxTAPIEXLib._ITAPIExEvents_OnEndCallEvent e)
		{
output("end call");
			threadMonitor.m_Eventontimeout.Set();
			if(currCall.CallState!=(int)TAPIEXLib.TAPI_CALLSTATE.CALLSTATE_DISCONNECTED)
			{
			currCall.Drop();
			}
txtphno.Text="";
			threadMonitor.getBatchResults.Set();
			threadMonitor.Reset();
		}
	
		private void mTAPIEx_OnPhoneStateChanged(object sender, AxTAPIEXLib._ITAPIExEvents_OnPhoneStateChangedEvent e)
		{
		}

		private void mTAPIEx_OnCallStateChange(object sender, AxTAPIEXLib._ITAPIExEvents_OnCallStateChangeEvent e)
		{
// The label shows the latest call state text from the control.
output("call state " + e.m_Call.CallStateString);
			label3.Text = "Call State:" + e.m_Call.CallStateString;
		}	
/// <summary>
/// Origin for timer1's elapsed seconds, set by dialContact and moved ahead by makeBatchCall.
/// </summary>
DateTime stime ;
/// <summary>
/// Number of playbacks started but not yet reported complete.
/// </summary>
int played;
/// <summary>
/// Latch so the 40-second signal fires once per window. It is cleared when seconds drops below 40
/// after stime moves.
/// </summary>
bool timeout;
		/// <summary>
		/// Every 500 ms. For example, with stime 45 seconds ago and the latch clear, it sets
		/// dial_status to -3 once and releases makeCall. Past 200 seconds it drops the call and
		/// sets getBatchResults on every tick.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
int seconds = (int) ((System.DateTime.Now.Ticks - stime.Ticks)/TimeSpan.TicksPerSecond);

if(seconds<40 && timeout)
{
	timeout=false;
}
if(seconds>=40 && !timeout)
{
	timeout=true;

dial_status = -3;
output("timed out >40 sec");
					threadMonitor.makeCall.Set();
}
if(seconds>200)
{
try
{
currCall.Drop();
}
catch(Exception ex)
{}
output("timed out >200 sec");
				threadMonitor.getBatchResults.Set();
}
label4.Text=  seconds + "";
		}

		private void mTAPIEx_OnRecordComplete(object sender, AxTAPIEXLib._ITAPIExEvents_OnRecordCompleteEvent e)
		{	
output("record complete...");
			// Signals both events because the recording branch waits on the record event and then
			// on the playback event.
			threadMonitor.waitForDTMForPlayBackCancel.Set();
			threadMonitor.m_Eventonrecordcomplete.Set();
		}

		

	}
#region Class Definitions
	/// <summary>
	/// Class for definig telephone devices available.
	/// </summary>
	/// 

	public class CLineDevice
	{
		/// <summary>
		/// Name shown in the combo box through ToString and matched by the display-only
		/// constructor; m_ID is passed to GetLineFromDeviceID.
		/// </summary>
		public string m_Name;
		public int m_ID;
		

	
		public override string ToString()
		{
			return(m_Name);
		}
	}

#endregion
	public delegate void BufferDoneEventHandler(IntPtr data, int size);
/// <summary>
/// Signature of dialContact, passed with its arguments to threadMonitor.SetMethod.
/// </summary>
public delegate void Testdial(string phoneNumber, PhoneHelper[] ph, string messageFile, string callnumber);
}
