/*
 * Integration tests drive NORMETOAdmin against two MySQL databases: the practice's own database
 * and the vendor's server database. After each call, the tests read the resulting rows back
 * directly through Sql. SignIn first clears the stored crystalpmid, so getCbean registers the
 * practice again and returns a new id, and every vendor-side query is then filtered by that id.
 * The random tag g goes into the names, versions and file names each test creates, so runs and
 * tests do not collide.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using File = System.IO.File;
using MySql.Data.MySqlClient;
using normeto.libs;
using Xunit;

namespace normeto.tests
{
    /// <summary>
    /// L19: the vendor's server (CrystalBean) on its stand-in database YOUR_DATABASE (scripts/db.sh); L15's program files.
    /// Each test signs the practice in afresh, so its rows on the server carry a crystalpmid of its own.
    /// </summary>
    public class LibVendorTests
    {
        /// <summary>
        /// Vendor database on the same host as the practice database; V sends every query here.
        /// </summary>
        const string Vendor = "Data Source=" + Common.Host + ";Database=YOUR_DATABASE;User ID=YOUR_USER;Password=YOUR_PASSWORD";
        static readonly string Practice = "Data Source=" + Common.Host + ";Database=" + Common.Db + ";User ID=" + Common.User + ";Password=" + Common.Password;
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own tag: the first 10
        /// of the 32 hex digits of a "N"-formatted Guid.
        /// </summary>
        readonly string g = Guid.NewGuid().ToString("N").Substring(0, 10);

        static object Sql(string conn, string sql, params object[] vals)
        {
            using (MySqlConnection c = new MySqlConnection(conn))
            {
                c.Open();
                MySqlCommand cmd = new MySqlCommand(sql, c);
                for (int i = 0; i < vals.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, vals[i]);
                object o = cmd.ExecuteScalar();
                return o == DBNull.Value ? null : o;
            }
        }

        static object V(string sql, params object[] vals) { return Sql(Vendor, sql, vals); }

        /// <summary>
        /// A zero crystalpmid makes the following getCbean sign in again; a positive id is required
        /// before any test continues.
        /// </summary>
        static NORMETOAdmin SignIn(out int id)
        {
            NORMETOAdmin admin = Common.Admin();
            CPMUpdates cpm = admin.getCPMU();
            cpm.crystalpmid = 0;
            admin.updateCPMUpdates(cpm);
            id = admin.getCbean().crystalpmid;
            Assert.True(id > 0, "the vendor server's stand-in (scripts/db.sh) signs the practice in");
            return admin;
        }

        [Fact]
        public void SignIn_RegistersThePracticeOnce()
        {
            NORMETOAdmin admin = Common.Admin();
            Company c = admin.getComp();
            c.name = "Practice " + g;
            Assert.True(admin.updateComp(c));
            CPMUpdates cpm = admin.getCPMU();
            cpm.crystalpmid = 0;
            admin.updateCPMUpdates(cpm);

            // After the reset, the first getCbean registers the practice. The checks that follow
            // expect the new id to be saved to CPMUpdates and the name and version to be sent to
            // the server. A second fresh admin must reuse the id rather than create another
            // companies row.
            int id = admin.getCbean().crystalpmid;
            Assert.True(id > 0);
            Assert.Equal(id, admin.getCPMU().crystalpmid);
            Assert.Equal(c.name, V("select comp_name from companies where crystalpmid=@p0", id));
            Assert.Equal(admin.version, V("select cversion from companies where crystalpmid=@p0", id));
            Assert.Equal(id, Common.Admin().getCbean().crystalpmid);
            Assert.Equal(1L, V("select count(*) from companies where comp_name=@p0", c.name));
        }

        [Fact]
        public void CheckForUpdates_OnlyANewer2xVersion()
        {
            NORMETOAdmin admin = SignIn(out int id);
            // With nversion unchanged there is no update; 2.9.9 is offered but 3.0.0 is not. Each
            // of the three checks must add one log row with status 1.
            Assert.Null(admin.checkForUpdates());
            V("update companies set nversion='2.9.9' where crystalpmid=@p0", id);
            Assert.Equal("2.9.9", admin.checkForUpdates());
            V("update companies set nversion='3.0.0' where crystalpmid=@p0", id);
            Assert.Null(admin.checkForUpdates());
            Assert.Equal(3L, V("select count(*) from log where crystalpmid=@p0 and status=1", id));
        }

        [Fact]
        public void InstallUpdate_FilesAndCommands()
        {
            NORMETOAdmin admin = SignIn(out int id);
            // The version string carries the tag, so the version and version_commands rows below
            // belong to this test only.
            string v = "2.9." + g, dbFile = g + ".dll", ran = Path.Combine(Environment.CurrentDirectory, g + ".ran");
            admin.uploadInsightFile(dbFile, new byte[] { 1 });
            // Flag 0 rows go into the practice's insight_files table, replacing byte 1 with bytes
            // 2 and 3. Flag 1 rows are written as files, but the "../" name must not appear above
            // the working directory (asserted below).
            V("insert into version values (@p0, @p1, @p2, 0), (@p0, @p3, @p4, 1), (@p0, @p5, @p4, 1)", v, dbFile, new byte[] { 2, 3 }, g + ".txt", new byte[] { 4, 5, 6 }, "../" + g + ".txt");
            // The flag 0 command runs its text as SQL on the practice database. The flag 1 command
            // runs touch on the path in ran.
            V("insert into version_commands values (@p0, @p1, '', 0), (@p0, 'touch', @p2, 1)", v, "INSERT INTO insight_files (name) VALUES ('" + g + ".sql')", ran);

            Assert.True(admin.installUpdate(v, new BackgroundWorker { WorkerReportsProgress = true }));
            Assert.Equal(new byte[] { 2, 3 }, Sql(Practice, "select data from insight_files where name=@p0", dbFile));
            Assert.Equal(new byte[] { 4, 5, 6 }, File.ReadAllBytes(g + ".txt"));
            Assert.False(File.Exists("../" + g + ".txt"));
            Assert.Contains(g + ".sql", admin.getInsightFiles());
            // The touch command finishes on its own schedule, so the test polls for up to 50 × 100
            // ms = 5 s.
            for (int i = 0; i < 50 && !File.Exists(ran); i++)
                Thread.Sleep(100);
            Assert.True(File.Exists(ran));
            // A successful install records v as the current version and logs one row with status
            // 2.
            Assert.Equal(v, V("select cversion from companies where crystalpmid=@p0", id));
            Assert.Equal(1L, V("select count(*) from log where crystalpmid=@p0 and status=2", id));
            // Removes the practice-side rows so later runs start from the same insight_files.
            Sql(Practice, "delete from insight_files where name in (@p0, @p1)", dbFile, g + ".sql");
        }

        [Fact]
        public void CheckForAlerts_ReturnsUnreadOnesAndMarksThemRead()
        {
            NORMETOAdmin admin = SignIn(out int id);
            V("insert into alerts (crystalpmid, info, status) values (@p0, 'one', 1), (@p0, 'two', 1), (@p0, 'seen', 2)", id);
            // Only status 1 alerts are returned, in insertion order. The second call returns none
            // because the first marked them read.
            Assert.Equal(new[] { "one", "two" }, admin.checkForAlerts());
            Assert.Empty(admin.checkForAlerts());
        }

        [Fact]
        public void ShareFiles_ReplacesWhatWasShared()
        {
            NORMETOAdmin admin = SignIn(out int id);
            LetterMod lm = admin.createLetterMod();
            admin.savePostLetterLM(lm.index, "Letter " + g);
            // Sharing a second time must replace the first set, leaving the second notes text and
            // four rows in total. It also sends four letter rows for each letter module, one of
            // them the saved post letter.
            Assert.True(admin.shareFiles(true, true, "first", id));
            Assert.True(admin.shareFiles(true, true, "notes " + g, id));

            Assert.Equal("notes " + g, V("select data from shared_files where crystalpmid=@p0 and type=1", id));
            Assert.Equal(4L, V("select count(*) from shared_files where crystalpmid=@p0", id));
            Assert.Equal(admin.getINIData(2), V("select data from shared_files where crystalpmid=@p0 and type=2 and fileid=2", id));
            Assert.Equal(4L * admin.getLetterMod().Length, V("select count(*) from shared_letters where crystalpmid=@p0", id));
            Assert.Equal(1L, V("select count(*) from shared_letters where crystalpmid=@p0 and type=1 and data=@p1", id, "Letter " + g));

            // With both flags false, only the notes row remains and every shared letter is
            // removed.
            Assert.True(admin.shareFiles(false, false, "none", id));
            Assert.Equal(1L, V("select count(*) from shared_files where crystalpmid=@p0", id));
            Assert.Equal(0L, V("select count(*) from shared_letters where crystalpmid=@p0", id));
        }

        static Patient Pat(int acctid, string last)
        {
            // java.sql.Date.valueOf accepts "1980-2-3"; the XML is expected to carry it as
            // 1980-02-03.
            return new Patient(acctid, 0, last, "Ann", null, "1 Main St", null, "Town", "ST", "12345", 'F', null, null, "555-123-4567", null, null, null, java.sql.Date.valueOf("1980-2-3"), null, 0, 0, 0);
        }

        [Fact]
        public void WebPatients_SendCheckAddRemove()
        {
            NORMETOAdmin admin = SignIn(out int id);
            Patient p = Pat(900001, "Webb" + g), q = Pat(900002, "Other" + g);
            // A new patient returns 0. The test then expects pageid 1, no import date, a stop
            // date, and last name and birthday tags in the XML.
            Assert.Equal(0, admin.sendPatWebSite(p, "pc" + g, 0, 2));
            WebPat wp = Assert.Single(admin.checkForPatients());
            Assert.Equal(new object[] { 900001, "pc" + g, 1, null }, new object[] { wp.acctid, wp.passcode, wp.pageid, wp.dateimported });
            Assert.Contains("<patient_last_name>Webb" + g + "</patient_last_name>", wp.xml);
            Assert.Contains("<birthday>1980-02-03</birthday>", wp.xml);
            Assert.NotNull(wp.datestop);

            // sent again with no stop: the same row, its stop cleared
            Assert.Equal(wp.id, admin.sendPatWebSite(p, "pc" + g, 0, 0));
            Assert.Null(Assert.Single(admin.checkForPatients()).datestop);
            // a waiting passcode of another account is refused
            Assert.Equal(-1, admin.sendPatWebSite(q, "pc" + g, 1, 0));
            admin.sendPatWebSite(q, "qc" + g, 1, 0);
            WebPat wq = admin.checkForPatients().Single(w => w.acctid == 900002);

            // Importing sets dateimported and removing sets notes to "Removed". Either way the
            // patient drops out of checkForPatients.
            Assert.True(admin.addedPatient(wp.id));
            Assert.True(admin.removePatient(wq.id));
            Assert.Empty(admin.checkForPatients());
            Assert.Equal("Removed", V("select notes from pat_data where id=@p0", wq.id));
            Assert.NotNull(V("select dateimported from pat_data where id=@p0", wp.id));
        }

        [Fact]
        public void UpdateWebPage_InsertsThenUpdates()
        {
            NORMETOAdmin admin = SignIn(out int id);
            // A second update to the same pageid overwrites the row rather than adding one.
            Assert.True(admin.updateWebPage("<p>one</p>", 3));
            Assert.True(admin.updateWebPage("<p>two</p>", 3));
            Assert.Equal("<p>two</p>", V("select data from webpages where crystalpmid=@p0 and pageid=3", id));
            Assert.Equal(1L, V("select count(*) from webpages where crystalpmid=@p0", id));
        }
    }
}
