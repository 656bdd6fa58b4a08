// Stand-in for the TAPIEx ActiveX telephony control and the voice modem behind it: one simulated
// line "Hi-Phone Device". Microsoft.VisualBasic.Interaction.CreateObject("TAPIEx.TAPIExCtl") finds it
// under Mono when TAPIEx.dll is beside the program. The far end of each call is set by the
// environment variable TAPIEX_FAREND, read when a call is made (see README, "Stand-ins"):
//   answer | busy | noanswer   what the far end does (default answer)
//   keys=DIGITS                the key pressed while each message plays, one per message ('-': none)
//   hangup                     hang up once the keys run out: while ringing (with noanswer), else
//                              during the first message after them
//   ms=N                       ring time, key delay and recorded message length in ms (default 1000)
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using normeto.dial;
using TAPIEXLib;

namespace TAPIExStub
{
    [ProgId("TAPIEx.TAPIExCtl"), ComVisible(true)]
    public class TAPIExControl : ITAPIEx, IConnectionPointContainer, IConnectionPoint
    {
        private readonly Control ui;
        private readonly SimLine line;
        private _ITAPIExEvents sink;

        public TAPIExControl()
        {
            line = new SimLine(this);
            if (SynchronizationContext.Current is WindowsFormsSynchronizationContext)
            {
                ui = new Control();
                ui.CreateControl();
            }
        }

        public bool initialize() => true;
        public TAPILines Lines => new SimLines { line };
        public TAPILine GetLineFromDeviceID(int DeviceID) => DeviceID == line.DeviceID ? line : null;
        public string WavePlayDeviceClass { get; set; }
        public string WaveRecordDeviceClass { get; set; }

        // Events go to the thread that made the control when it is a UI thread (its message loop runs them).
        internal void Raise(Action<_ITAPIExEvents> e)
        {
            SendOrPostCallback call = _ => { _ITAPIExEvents s = sink; if (s != null) e(s); };
            if (ui != null) ui.BeginInvoke(call, new object[] { null }); else call(null);
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP) => ppCP = riid == typeof(_ITAPIExEvents).GUID ? this : null;
        /// <summary>
        /// Throws here, where a COM connection point container returns an enumerator of its
        /// connection points.
        /// </summary>
        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) => throw new NotImplementedException();
        public void GetConnectionInterface(out Guid pIID) => pIID = typeof(_ITAPIExEvents).GUID;
        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) => ppCPC = this;
        /// <summary>
        /// Keeps a single sink and always hands back cookie 1, so a second Advise replaces the
        /// first; a COM connection point keeps every advised sink under its own cookie.
        /// </summary>
        public void Advise(object pUnkSink, out int pdwCookie) { sink = (_ITAPIExEvents)pUnkSink; pdwCookie = 1; }
        /// <summary>
        /// Drops the sink whatever cookie is passed, where COM removes only the connection that
        /// cookie names.
        /// </summary>
        public void Unadvise(int dwCookie) => sink = null;
        /// <summary>
        /// Throws here, where a COM connection point returns an enumerator of its current
        /// connections.
        /// </summary>
        public void EnumConnections(out IEnumConnections ppEnum) => throw new NotImplementedException();
    }

    class SimLines : ArrayList, TAPILines { }

    class SimCaps : LineDevCaps
    {
        public int GenerateDigitModes => (int)TAPI_DIGITMODE.DIGITMODE_DTMF;
        public int MonitorDigitModes => (int)TAPI_DIGITMODE.DIGITMODE_DTMF;
    }

    class SimLine : TAPILine
    {
        internal readonly TAPIExControl ctl;
        public SimLine(TAPIExControl c) { ctl = c; }
        public LineDevCaps Caps { get; } = new SimCaps();
        public string DeviceName => "Hi-Phone Device";
        public int DeviceID => 0;
        public int Opened { get; private set; }
        public bool Open() { Opened = 1; return true; }
        public void Close() => Opened = 0;
        public TAPICall MakeCall(string PhoneNumber)
        {
            if (Opened == 0)
                throw new COMException("Line not open");
            // The phone number is not used and nothing is dialled; what the far end does comes
            // only from TAPIEX_FAREND, read at this call.
            return new SimCall(this, (Environment.GetEnvironmentVariable("TAPIEX_FAREND") ?? "").Split(' '));
        }
    }

    class SimCall : TAPICall
    {
        private readonly TAPIExControl ctl;
        private readonly string keys;
        private readonly bool hangup;
        private readonly int ms = 1000;
        private int heard, play, rec;
        private bool playing;
        private string recordFile;

        public SimCall(SimLine line, string[] farEnd)
        {
            ctl = line.ctl;
            keys = farEnd.Where(w => w.StartsWith("keys=")).Select(w => w.Substring(5)).FirstOrDefault() ?? "";
            hangup = farEnd.Contains("hangup");
            foreach (string w in farEnd.Where(w => w.StartsWith("ms=")))
                ms = int.Parse(w.Substring(3));
            SetState(TAPI_CALLSTATE.CALLSTATE_DIALING);
            After(ms, () =>
            {
                if (farEnd.Contains("busy"))
                {
                    SetState(TAPI_CALLSTATE.CALLSTATE_BUSY);
                    ctl.Raise(s => s.OnBusy(this, LINEBUSYMODE.BUSYMODE_UNKNOWN));
                }
                else if (farEnd.Contains("noanswer"))
                {
                    SetState(TAPI_CALLSTATE.CALLSTATE_RINGBACK);
                    if (hangup)
                        After(ms, () => HangUp(LINEDISCONNECTMODE.DISCONNECTMODE_NOANSWER));
                }
                else
                {
                    SetState(TAPI_CALLSTATE.CALLSTATE_CONNECTED);
                    ctl.Raise(s => s.OnConnected(this, LINECONNECTEDMODE.CONNECTEDMODE_ACTIVE));
                }
            });
        }

        public int CallState { get; private set; }
        public string CallStateString => ((TAPI_CALLSTATE)CallState).ToString();
        public int DTMF_TimeOut { get; set; }

        private void SetState(TAPI_CALLSTATE state)
        {
            CallState = (int)state;
            ctl.Raise(s => s.OnCallStateChange(this, state));
        }

        private void After(int delay, Action a) => Task.Delay(delay).ContinueWith(t => { lock (this) if (CallState != 16384) a(); });

        private void HangUp(LINEDISCONNECTMODE mode)
        {
            StopPlayBack();
            SetState(TAPI_CALLSTATE.CALLSTATE_DISCONNECTED);
            ctl.Raise(s => s.OnDisConnected(this, mode));
        }

        public void Drop()
        {
            lock (this)
            {
                StopPlayBack();
                recordFile = null;
                SetState(TAPI_CALLSTATE.CALLSTATE_DISCONNECTED);
            }
        }

        // Plays for the WAV's real length (or until the call ends); the far end hears it and presses its key, or hangs up.
        public bool PlaybackFile(string FileName)
        {
            int length;
            try { length = WavLength(FileName); }
            catch (IOException) { return false; }
            if (length < 0)
                return false;
            lock (this)
            {
                int id = ++play;
                playing = true;
                char key = heard < keys.Length ? keys[heard] : '-';
                bool hangNow = hangup && heard >= keys.Length;
                heard++;
                After(Math.Min(ms, length / 2), () =>
                {
                    if (hangNow)
                        HangUp(LINEDISCONNECTMODE.DISCONNECTMODE_NORMAL);
                    else if (key != '-' && play == id && playing)
                        ctl.Raise(s => s.OnDTMF(this, key, TAPI_DIGITMODE.DIGITMODE_DTMF, Environment.TickCount));
                });
                After(length, () => { if (play == id) StopPlayBack(); });
            }
            return true;
        }

        public void StopPlayBack()
        {
            lock (this)
                if (playing)
                {
                    playing = false;
                    play++;
                    ctl.Raise(s => s.OnPlayBackComplete(this));
                }
        }

        public bool Record(string FileName)
        {
            lock (this)
            {
                int id = ++rec;
                recordFile = FileName;
                After(ms, () => { if (rec == id) StopRecord(); });
            }
            return true;
        }

        // Writes what was "recorded" so far: a 440 Hz tone, 8 kHz 16-bit mono.
        public void StopRecord()
        {
            lock (this)
            {
                if (recordFile == null)
                    return;
                int samples = 8 * ms;
                using (BinaryWriter w = new BinaryWriter(File.Create(recordFile)))
                {
                    w.Write("RIFF".ToCharArray()); w.Write(36 + samples * 2); w.Write("WAVEfmt ".ToCharArray());
                    w.Write(16); w.Write((short)WaveFormats.Pcm); w.Write((short)1); w.Write(8000); w.Write(16000); w.Write((short)2); w.Write((short)16);
                    w.Write("data".ToCharArray()); w.Write(samples * 2);
                    for (int i = 0; i < samples; i++)
                        w.Write((short)(8000 * Math.Sin(i * 2 * Math.PI * 440 / 8000)));
                }
                recordFile = null;
                rec++;
                ctl.Raise(s => s.OnRecordComplete(this));
            }
        }

        // Length in ms of a PCM or float WAV file, from its header; -1 for other formats.
        private static int WavLength(string file)
        {
            using (BinaryReader r = new BinaryReader(File.OpenRead(file)))
            {
                r.ReadBytes(12);
                int byteRate = 0;
                while (true)
                {
                    string id = new string(r.ReadChars(4));
                    int size = r.ReadInt32();
                    if (id == "data")
                        return byteRate == 0 ? -1 : (int)(size * 1000L / byteRate);
                    byte[] chunk = r.ReadBytes(size + size % 2);
                    if (id == "fmt " && (chunk[0] == (int)WaveFormats.Pcm || chunk[0] == (int)WaveFormats.Float) && chunk[1] == 0)
                        byteRate = BitConverter.ToInt32(chunk, 8);
                }
            }
        }
    }
}
