/*
 * Runs the launcher's Bootstrap form for real against the MySQL test database, one temporary
 * folder per step, reading its private fields and controls by reflection. Each test calls Folder
 * to write insight.ini and dbinfo.ini and, when asked, copy mainprogram.exe in under the program's
 * name, then makes a Bootstrap and uses Wait, which pumps the message loop, until the form is gone
 * and started.txt exists or the server prompt shows. The timer made in the constructor records and
 * closes each message box, so a test can compare the exact texts in shown. version is the
 * database's current version, read anew for each test instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Startup;
using Xunit;

namespace normeto.tests
{
    // The launcher's jobs S1-S5 through Bootstrap itself; every MessageBox it shows is recorded and closed.
    public class LauncherTests : IDisposable
    {
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Instance;
        static readonly string Stand = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "mainprogram.exe");
        /// <summary>
        /// Cached program file name; the Name getter fills it once per process, since getting it
        /// costs a whole Bootstrap.
        /// </summary>
        static string name;
        /// <summary>
        /// Message box texts in the order they were caught; the timer thread adds under a lock
        /// while the test thread reads.
        /// </summary>
        readonly List<string> shown = new List<string>();
        /// <summary>
        /// Boxes already recorded: a box stays open for a while after its close is posted, and
        /// without this set later ticks would record it again.
        /// </summary>
        readonly HashSet<Form> closed = new HashSet<Form>();
        readonly System.Threading.Timer closer;
        readonly int version = Convert.ToInt32(Sql("select version from insightpm"));

        public LauncherTests()
        {
            // Ticks every 100 ms on a pool thread. OpenForms is copied with ToArray, and if it
            // changes during that copy the InvalidOperationException is swallowed and the next
            // tick tries again.
            closer = new System.Threading.Timer(_ =>
            {
                try
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                        if (f.GetType().Name == "MessageBoxForm" && f.IsHandleCreated && closed.Add(f))
                        {
                            // The text comes from the box's private msgbox_text field. The close
                            // is posted with BeginInvoke so it runs on the UI thread when Wait or
                            // DoEvents pumps. The IsHandleCreated check leaves a box that has no
                            // handle yet to a later tick, because BeginInvoke needs one.
                            lock (shown) shown.Add((string)f.GetType().GetField("msgbox_text", Any).GetValue(f));
                            f.BeginInvoke(new Action(f.Close));
                        }
                }
                catch (InvalidOperationException) { }
            }, null, 100, 100);
        }

        public void Dispose() => closer.Dispose();

        static object Sql(string sql, params object[] p)
        {
            using (var c = new MySqlConnection($"Server={Common.Host};Database={Common.Db};User ID={Common.User};Password={Common.Password}"))
            {
                c.Open();
                var cmd = new MySqlCommand(sql, c);
                for (int i = 0; i < p.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, p[i]);
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// A wrong field name makes GetField return null and throw NullReferenceException; a wrong
        /// T throws InvalidCastException.
        /// </summary>
        static T Get<T>(Bootstrap b, string field) => (T)typeof(Bootstrap).GetField(field, Any).GetValue(b);

        // The main program's file name, from Bootstrap's own filename field.
        internal static string Name
        {
            get
            {
                if (name == null)
                {
                    // A folder whose ini only turns debug off, so building this Bootstrap shows no
                    // step messages. Backslashes become '/' so that GetFileName also splits
                    // Windows-style paths under Mono, for example "a\\b.exe" gives "b.exe".
                    Common.TempDir("debug=0\r\n");
                    using (var b = new Bootstrap())
                        name = Path.GetFileName(Get<string>(b, "filename").Replace('\\', '/'));
                }
                return name;
            }
        }

        static string Folder(string ini, bool program, string dbinfo = "")
        {
            // Mono posts every WinForms SynchronizationContext through one control, made on the first UI
            // thread (the dialer tests' threads end): bind it to this thread, which Wait pumps.
            var post = new Control();
            post.CreateControl();
            // The null-conditional call skips the step where the runtime has no such private
            // field.
            typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.NonPublic | BindingFlags.Static)?.SetValue(null, post);
            string exe = Name, dir = Common.TempDir(ini);
            // dbinfo.ini and the program copy go by relative path into the current directory. The
            // dbinfo argument is written ahead of the default lines, so a key it names appears
            // twice. S1 (Port=1) and S5 (an unknown DataBase) expect the earlier line to take
            // effect.
            File.WriteAllText("dbinfo.ini", $"{dbinfo}User={Common.User}\r\nPassword={Common.Password}\r\nDataBase={Common.Db}\r\nPort=3306\r\n");
            if (program)
                File.Copy(Stand, exe);
            return dir;
        }

        static bool Wait(Func<bool> until)
        {
            // Polls every 50 ms for up to 30 seconds, pumping messages before each check so the
            // launcher's posted work and the box closes run on this thread. On timeout it returns
            // false, so the caller's Assert.True fails instead of hanging.
            for (DateTime end = DateTime.Now.AddSeconds(30); DateTime.Now < end; Thread.Sleep(50))
            {
                Application.DoEvents();
                if (until())
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The form counts as asking for the server once textBox1 is enabled and label1 reports the
        /// failed connection.
        /// </summary>
        static bool Prompting(Bootstrap b) => Get<TextBox>(b, "textBox1").Enabled
            && Get<Label>(b, "label1").Text.StartsWith("Problem Contacting Server");

        static string Ini(string dir) => File.ReadAllText(Path.Combine(dir, "insight.ini"));

        [Fact]
        public void S1_AsksForTheServerSavesItAndConnectsAgain()
        {
            // Port=1 in dbinfo.ini makes the connection fail, so the first Bootstrap must end at
            // the prompt.
            Folder($"DataSource={Common.Host}\r\n", false, "Port=1\r\n");
            using (var b = new Bootstrap())
                Assert.True(Wait(() => Prompting(b)));

            // No insight.ini in the folder: the launcher uses the system directory's, and makes it on saving.
            Folder(null, false);
            string made = null;
            try
            {
                using (var b = new Bootstrap())
                {
                    // The ini path is taken before any assertion so that the finally block can
                    // delete the file made outside the test folder even when a check fails.
                    made = Get<string>(b, "inifile");
                    Assert.True(Prompting(b));
                    Get<TextBox>(b, "textBox1").Text = Common.Host;
                    // Only focus leaves the text box here, with no click. The assertions after
                    // this step show that the ini is written at that moment.
                    Get<Button>(b, "button1").Focus();
                    Application.DoEvents();
                }
                Assert.Contains("DataSource=" + Common.Host, File.ReadAllText(made));
            }
            finally
            {
                if (made != null)
                    File.Delete(made);
            }

            string dir = Folder($"CurrentVersion={version}\r\n", true);
            // Not disposed: the click has to lead the form to close itself and start the copied
            // program.
            var boot = new Bootstrap();
            Assert.True(Prompting(boot));
            Get<TextBox>(boot, "textBox1").Text = Common.Host;
            Get<Button>(boot, "button1").Focus();
            Application.DoEvents();
            Assert.Contains("DataSource=" + Common.Host, Ini(dir));
            Get<Button>(boot, "button1").PerformClick();
            // The test treats started.txt in the folder as the sign that the copied program ran.
            Assert.True(Wait(() => boot.IsDisposed && File.Exists(Path.Combine(dir, "started.txt"))));
            Assert.Empty(shown);
        }

        [Fact]
        public void S2_StartsTheProgramWhenUpToDate()
        {
            string dir = Folder($"DataSource={Common.Host}\r\nCurrentVersion={version}\r\n", true);
            var b = new Bootstrap();
            Assert.True(Wait(() => b.IsDisposed && File.Exists(Path.Combine(dir, "started.txt"))));
            Assert.Empty(shown);
        }

        [Fact]
        public void S3_DownloadsEveryFileWhenTheProgramIsMissing()
        {
            string g = Guid.NewGuid().ToString("N"), dir = Folder($"DataSource={Common.Host}\r\nCurrentVersion={version}\r\n", false);
            // The program's current stored row is kept so it can be restored; "as byte[]" gives
            // null when there is none.
            var old = Sql("select data from insight_files where name=@p0", Name) as byte[];
            try
            {
                // Stores three rows: the program's bytes under its name, the single byte "A" as
                // g.txt, and the same byte under a name starting "..\\". The launcher must refuse
                // that third name, show one message and still start the program.
                Sql("replace into insight_files values (@p0,@p1),(@p2,@p3),(@p4,@p3)", Name, File.ReadAllBytes(Stand), g + ".txt", new byte[] { 65 }, "..\\" + g);
                var b = new Bootstrap();
                Assert.True(Wait(() => b.IsDisposed && File.Exists(Path.Combine(dir, "started.txt"))));
                Assert.Equal(File.ReadAllBytes(Stand), File.ReadAllBytes(Path.Combine(dir, Name)));
                Assert.Equal("A", File.ReadAllText(Path.Combine(dir, g + ".txt")));
                Assert.False(File.Exists(Path.Combine(dir, "..", g)));
                Assert.Equal(new[] { "Unable to Save File ..\\" + g }, shown);
                // The new version is recorded only after every file was handled.
                Assert.Contains("CurrentVersion=" + version, Ini(dir));
            }
            finally
            {
                // Removes all three rows, then puts back the program row saved before the test.
                Sql("delete from insight_files where name in (@p0,@p1,@p2)", Name, g + ".txt", "..\\" + g);
                if (old != null)
                    Sql("insert into insight_files values (@p0,@p1)", Name, old);
            }
        }

        // Under Mono ServiceController.GetServices throws NotImplementedException: the launcher shows
        // its message and stops before downloading or recording the version, then asks for the server.
        [Fact]
        public void S4_NewVersionStopsAtTheServiceStepUnderMono()
        {
            string dir = Folder($"DataSource={Common.Host}\r\nCurrentVersion={version + 1}\r\n", false);
            using (var b = new Bootstrap())
                Assert.True(Wait(() => Prompting(b)));
            Assert.Equal(new[] { new NotImplementedException().Message }, shown);
            Assert.Contains("CurrentVersion=" + (version + 1), Ini(dir));
            // Only insight.ini and dbinfo.ini: nothing was downloaded.
            Assert.Equal(2, Directory.GetFiles(dir).Length);
        }

        [Fact]
        public void S5_DbinfoOverridesAndDebugShowsEachStep()
        {
            string ini = $"DataSource={Common.Host}\r\nCurrentVersion={version}\r\ndebug=1\r\n";
            Folder(ini, true);
            var b = new Bootstrap();
            // With debug=1 the launcher shows seven step messages, each closed by the timer. They
            // are matched by prefix in order, because most go on with a path or value.
            Assert.True(Wait(() => b.IsDisposed && shown.Count == 7));
            var steps = new[] { "Current Dir = ", "Using ini file located at ", "Using ", "Creates Query",
                $"Old Version is {version} New Version is {version}", "Checking for " + Name.ToLower(), "Finished" };
            Assert.All(steps.Zip(shown, (step, s) => s.StartsWith(step)), Assert.True);
            // The third message names the settings file used, so dbinfo.ini in the folder was
            // read.
            Assert.EndsWith("dbinfo.ini", shown[2]);

            shown.Clear();
            // A database name that cannot exist, placed ahead of the real one, so the version
            // query fails and the launcher falls back to the server prompt.
            Folder(ini, true, "DataBase=none_" + Guid.NewGuid().ToString("N") + "\r\n");
            using (var boot = new Bootstrap())
                Assert.True(Wait(() => Prompting(boot)));
            Assert.Contains("Unable to Find Version From DataBase", shown);
        }
    }
}
