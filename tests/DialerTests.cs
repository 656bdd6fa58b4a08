using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AxTAPIEXLib;
using normeto.dial;
using Xunit;

namespace normeto.tests
{
    // The dialer on the TAPIEx stand-in (TAPIEX_FAREND sets the far end; ms=100 keeps its steps short).
    // Each form runs on a UI thread of its own, as in the program; makeBatchCall ends with a 20 s sleep
    // and posts a message box to the form's thread, closed here.
    public class DialerTests
    {
        static ZenvoLia Open(Func<ZenvoLia> make)
        {
            ZenvoLia form = null;
            ManualResetEvent made = new ManualResetEvent(false);
            new Thread(() => { form = make(); IntPtr h = form.Handle; made.Set(); Application.Run(form); }).Start();
            made.WaitOne();
            form.Invoke((Action)(() => { }));
            Thread.Sleep(500); // lets it finish showing before the dialer uses it
            return form;
        }

        static T On<T>(Control c, Func<T> f) => (T)c.Invoke(f);

        static void Close(Form f) => f.Invoke((Action)f.Close);

        // Closes the message box that ends makeBatchCall, once it shows.
        static void CloseBox()
        {
            for (int i = 0; i < 600; i++, Thread.Sleep(100))
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                {
                    box.Invoke((Action)box.Close);
                    return;
                }
            throw new TimeoutException("no message box");
        }

        // intro, confirm, cancel, record prompt, thank-you, invalid key: 0.3 s each, keys '0'..'5'.
        static PhoneHelper[] Helpers(string dir) => Enumerable.Range(0, 6).Select(i =>
        {
            string file = Path.Combine(dir, "m" + i + ".wav");
            using (BinaryWriter w = new BinaryWriter(File.Create(file)))
            {
                w.Write("RIFF".ToCharArray()); w.Write(36 + 4800); w.Write("WAVEfmt ".ToCharArray());
                w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(16000); w.Write((short)2); w.Write((short)16);
                w.Write("data".ToCharArray()); w.Write(4800); w.Write(new byte[4800]);
            }
            return new PhoneHelper { filename = file, key = '0' + i };
        }).ToArray();

        [Fact]
        public void D1_StartListsAndOpensTheVoiceModem()
        {
            string dir = Common.TempDir(null);
            ZenvoLia f = Open(() => new ZenvoLia("test"));
            Assert.True(On(f, () => f.Visible));
            Assert.Equal("Patient Notification System Output", On(f, () => f.Text));
            Assert.Equal(new[] { "Hi-Phone Device" }, On(f, () => f.CbLines.Items.Cast<object>().Select(o => o.ToString()).ToArray()));
            Assert.Equal(0, On(f, () => f.CbLines.SelectedIndex));
            Close(f);
            Assert.Contains("Hi-Phone Device Open", File.ReadAllText(Directory.GetFiles(dir, "pd_*.txt").Single()));
        }

        [Fact]
        public void D2_TestModemButtonDialsPlaysReportsAndCallsTheHandler()
        {
            string dir = Common.TempDir(null), modem = null;
            ZenvoLia f = Open(() => new ZenvoLia(Helpers(dir), "Test Modem", (s, e) => modem = (string)s));
            List<string> shown = new List<string>();
            Control label = f.Controls.Find("label3", true)[0];
            label.TextChanged += (s, e) => { lock (shown) shown.Add(label.Text); };
            Environment.SetEnvironmentVariable("TAPIEX_FAREND", "keys=1 ms=100");
            f.Invoke((Action)(() => { f.Controls.Find("txtphno", true)[0].Text = "5551234"; f.button1.PerformClick(); }));
            CloseBox();
            ((Thread)typeof(ZenvoLia).GetField("t", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(f)).Join(); // the click's thread sets the controls last
            Close(f);
            Assert.Equal("Hi-Phone Device", modem);
            foreach (string step in new[] { "Dialing Number.. 5551234", "Playing Intro message...", "Confirmed..." })
                Assert.Contains(step, shown);
        }

        [Theory]
        [InlineData("keys=1", "5551234", 1)]
        [InlineData("keys=2", "5551234", 2)]
        [InlineData("keys=3", "5551234", 3)]
        [InlineData("keys=999999999999999", "5551234", 10)]
        [InlineData("keys=", "5551234", -6)]
        [InlineData("noanswer hangup", "5551234", -6)]
        [InlineData("hangup", "5551234", -6)]
        [InlineData("busy", "5551234", -5)]
        [InlineData("keys=1", "", -1)]
        [InlineData("noanswer error", "5551234", -1)]
        public void D3_BatchCallReturnsTheOutcome(string farEnd, string number, int expected)
        {
            string dir = Common.TempDir(null), message = Path.Combine(dir, "message.wav");
            PhoneHelper[] ph = Helpers(dir);
            ZenvoLia f = Open(() => new ZenvoLia(ph, null, null));
            Environment.SetEnvironmentVariable("TAPIEX_FAREND", farEnd + " ms=100");
            int status = 0;
            Thread t = new Thread(() => status = f.makeBatchCall(number, ph, message));
            t.Start();
            if (farEnd.Contains("error")) // the modem reports an error while the call rings
            {
                Control label = f.Controls.Find("label3", true)[0];
                while (!On(f, () => label.Text).StartsWith("Call State")) Thread.Sleep(50);
                f.Invoke((Action)(() => new AxTAPIExCtlEventMulticaster((AxTAPIExCtl)f.Controls.Find("mTAPIEx", true)[0]).OnError(1, "error")));
            }
            bool returned = t.Join(40000); // the result box does not hold up the caller
            CloseBox();
            t.Join();
            Close(f);
            Assert.True(returned);
            Assert.Equal(expected, status);
            // the message after a key press or a recording plays to its end before the call ends
            string[] steps = expected == 1 ? new[] { "play confirm", "return confirm results" } : expected == 3 ? new[] { "play thanks", "return results" } : null;
            if (steps != null)
            {
                string log = File.ReadAllText(Directory.GetFiles(dir, "pd_*.txt").Single());
                int from = log.IndexOf(steps[0]);
                Assert.InRange(log.IndexOf("finished playing sound", from), from, log.IndexOf(steps[1], from));
            }
            Assert.Equal(expected == 3, File.Exists(message) && new FileInfo(message).Length > 44);
        }
    }
}
