/*
 * Checks the patient side of NORMETOAdmin against the local database. It covers connection and raw
 * SQL helpers, station numbering for several running instances, patient records, searches, family
 * links and the filtered report, comments and alerts, reminders, employees, and the user audit
 * log. Each test gets an admin from Common.Admin() and isolates its rows with random account ids
 * or U() name prefixes, filtering every read by them because tables are shared across runs. Rows
 * the library cannot write are inserted with runUpdate before its readers are checked.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using normeto.libs;
using Xunit;
using SqlDate = java.sql.Date;

namespace normeto.tests
{
    /// <summary>
    /// L1 connection, L2 patients, L3 comments and alerts, L4 reminders, L5 employees, L17 audit,
    /// through NORMETOAdmin on the local database.
    /// </summary>
    public class LibPatientTests
    {
        static readonly Random rnd = new Random();
        static int Id() { return 100000000 + rnd.Next(900000000); }
        /// <summary>
        /// "Q" plus 10 hex digits gives an 11-character marker used as a name, prefix or zip.
        /// </summary>
        static string U() { return "Q" + Guid.NewGuid().ToString("N").Substring(0, 10); }
        static SqlDate D(string s) { return SqlDate.valueOf(s); }
        static SqlDate Today(int add = 0) { return NORMETOAdmin.convertDTtoSQL(DateTime.Today.AddDays(add)); }

        /// <summary>
        /// Fills the unused fields with defaults. The 1980-05-06 birthday is what L2's birthday and
        /// age asserts expect.
        /// </summary>
        static Patient Pat(string last, string first, string phone = null, string xml = "", string zip = "12345", char sex = 'F', SqlDate bday = null, string addr = "1 Main St")
        {
            return new Patient(0, 0, last, first, null, addr, null, "Town", "ST", zip, sex, null, null, phone, null, null, null, bday ?? D("1980-05-06"), xml, 0, 0, 0);
        }

        /// <summary>
        /// Stores the new id back into p, so later equals comparisons include acctid. The
        /// assignment's value is also returned.
        /// </summary>
        static int Create(NORMETOAdmin a, Patient p) { return p.acctid = a.createPatient(p); }

        /// <summary>
        /// Today's log entries for one account; the null and 0 arguments leave the other filters
        /// open.
        /// </summary>
        static Userlog[] Logs(NORMETOAdmin a, int acctid) { return a.getUserLog(Today(), Today(), null, 0, 0, acctid, null); }

        [Fact]
        public void L1_ConnectLogQueryAndInstances()
        {
            NORMETOAdmin a = Common.Admin();
            Assert.True(a.isConnected() && a.started);
            // Connecting is expected to have logged a level-2 entry for this machine today.
            Assert.Contains(a.getUserLog(Today(), Today(), Environment.MachineName, 0, 0, 0, new[] { new[] { 0, 0 } }), l => l.warn_level == 2);
            string u = U();
            // runUpdate returns the affected row count.
            Assert.Equal(1, a.runUpdate("INSERT INTO patient (patient_last_name) VALUES ('" + u + "')"));
            string[][] q = a.runQuery("SELECT patient_last_name, active FROM patient WHERE patient_last_name='" + u + "'");
            // Row 0 holds the column names. active reads "1" although the insert never set it.
            Assert.Equal(new[] { new[] { "patient_last_name", "active" }, new[] { u, "1" } }, q);
            // several main programs on this host: the next instance takes the number after the highest logged
            string host = Environment.MachineName, name = Path.GetFileNameWithoutExtension(LauncherTests.Name), dir = Common.TempDir(), exe = Path.Combine(dir, name);
            // Logs a station "host-n" with n taken from the current Unix time. Copies of
            // /bin/sleep named like the launcher stand in for two running main programs, and the
            // next Common.Admin() is expected to register as n + 1.
            int n = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            a.runUpdate("INSERT INTO userlog (day, station) VALUES (CURDATE(), '" + host + "-" + n + "')");
            System.IO.File.Copy("/bin/sleep", exe);
            Process[] ps = { Process.Start(exe, "30"), Process.Start(exe, "30") };
            try
            {
                Common.Admin();
                Assert.Contains(host + "-" + (n + 1), a.getStations());
            }
            finally
            {
                // Kills the 30-second sleepers even when the assert fails.
                foreach (Process p in ps)
                    p.Kill();
            }
        }

        [Fact]
        public void L2_Patients()
        {
            NORMETOAdmin a = Common.Admin();
            Patient p = Pat(U(), "Ann", "312-555-0101");
            int id = Create(a, p);
            Patient g = a.getPatient(id);
            // The stored patient must equal the one sent, and new patients start active.
            Assert.True(g.equals(p) && g.active);
            g.patient_first_name = "Anna";
            Assert.True(a.updatePatient(g));
            Assert.Equal(p.patient_last_name + ", Anna", a.getPatientName(id));
            // Stored as 312-555-0101, the number is read back as "(312) 555-0101".
            Assert.Equal("(312) 555-0101", a.getPatientPhoneNum(id));
            Assert.Equal(D("1980-05-06"), a.getPatBday(id));
            // The age prints first as "(NN) dob:". The test expects forty-something for a 1980
            // birthday.
            Assert.Matches(@"^\(4\d\) dob:", a.getPatAge(id));
            Assert.Contains(a.getAllPatsTiny(), t => t.SequenceEqual(new[] { "" + id, p.patient_last_name, "Anna" }));
            a.runUpdate("INSERT INTO invoice (acctid) VALUES (" + id + ")");
            // MAX(invoiceid) for this account picks the invoice just inserted.
            Assert.Equal(id, a.getPatientFromInvoice(int.Parse(a.runQuery("SELECT MAX(invoiceid) FROM invoice WHERE acctid=" + id)[1][0])).acctid);
            using (MemoryStream m = new MemoryStream())
            {
                // Writes a 3x2 PNG as a hex literal into photo. The negative balance set in the
                // same statement drives the past-due asserts below.
                new System.Drawing.Bitmap(3, 2).Save(m, System.Drawing.Imaging.ImageFormat.Png);
                a.runUpdate("UPDATE patient SET balance=-5, photo=0x" + BitConverter.ToString(m.ToArray()).Replace("-", "") + " WHERE acctid=" + id);
            }
            Assert.Equal(3, a.getPatPhoto(id).Width);
            a.runUpdate("INSERT INTO inscard (acctid, idx, front) VALUES (" + id + ", 2, 0x0102)");
            // Only the front image was stored for card 2, so the back slot is null.
            Assert.Equal(new[] { new byte[] { 1, 2 }, null }, a.getInsCard(id, 2));
            Assert.Contains(a.getPatientPastDue(true), x => x.acctid == id);
            Assert.DoesNotContain(a.getPatientPastDue(false), x => x.acctid == id);
            Assert.True(a.setPatActive(id, false));
            Assert.False(a.getPatient(id).active);
            // Two schedule rows: 02-03 with empty XML, and 02-06 whose XML has an l element. Only
            // the first is expected to count in getPats.
            a.runUpdate("INSERT INTO schedule (acctid, date, xml) VALUES (" + id + ", '2031-02-03', ''), (" + id + ", '2031-02-06', '<l>1</l>')");
            Assert.Contains(a.getPats(D("2031-02-01"), D("2031-02-05")), x => x.acctid == id);
            Assert.DoesNotContain(a.getPats(D("2031-02-06")), x => x.acctid == id);
            // A patient stored without a photo yields null. Its AF element is then expected to be
            // the only referral value among patients created today.
            Assert.Null(a.getPatPhoto(Create(a, Pat(U(), "B", null, "<AF>Dr Who</AF>"))));
            Assert.Equal(new[] { "Dr Who" }, a.getPatReferral(Today(), Today()).Select(x => x.getValue("AF")).Distinct());
        }

        [Fact]
        public void L3_CommentsAndAlerts()
        {
            NORMETOAdmin a = Common.Admin();
            int id = Id();
            foreach (char t in "MCNXA")
                Assert.True(a.createCom(new Comment(0, id, D("2024-01-0" + (6 - "MCNXA".IndexOf(t))), "c" + t, t)));
            Assert.Equal(new[] { "cM" }, a.getMedComs(id).Select(c => c.text));
            // N (01-04) comes before C (01-05), so the list is in ascending date order.
            Assert.Equal(new[] { "cN", "cC" }, a.getPerComs(id).Select(c => c.text));
            Comment x = a.getCorComs(id).Single();
            x.text = "changed";
            Assert.True(a.updateCom(x));
            Assert.Equal("changed", a.getCorComs(id)[0].text);
            Assert.True(a.createAlert(new Alert(id, 0, "bill", false, true, false, false)));
            Assert.True(a.createAlert(new Alert(id, 0, "pat", true, false, false, true)));
            Assert.Contains("pat", a.getAlertMsgText(id, 3));
            Assert.DoesNotContain("bill", a.getAlertMsgText(id, 0));
            // The first alert is "bill", so "pat" remains.
            Assert.True(a.deleteAlert(a.getAlerts(id)[0]));
            Assert.Equal("pat", a.getAlerts(id).Single().text);
            // acctid 1 is the global alerts' id: no patient gets it
            Assert.NotEqual(1, Create(a, Pat(U(), U())));
            Assert.Null(a.getPatient(1));
        }

        [Fact]
        public void L4_Reminders()
        {
            NORMETOAdmin a = Common.Admin();
            string u = U();
            SqlDate d = D("2032-03-10"), next = D("2032-03-11");
            // The last argument 1 makes the second reminder recurring. Its recid then equals its
            // own remid, while the one-off keeps recid 0.
            Assert.True(a.createRem(new Reminder(0, d, u + "once", null, 0, 0)));
            Assert.True(a.createRem(new Reminder(0, d, u + "daily", null, 0, 1)));
            Reminder[] r = a.getRems(d).Where(x => x.text.StartsWith(u)).ToArray();
            Reminder daily = r.Single(x => x.recid != 0);
            Assert.Equal(daily.remid, daily.recid);
            // The unsigned one-off also shows on the next day, beside the daily one.
            Assert.Equal(2, a.getRems(next).Count(x => x.text.StartsWith(u)));
            Reminder once = r.Single(x => x.recid == 0);
            // Signing it off (10:00:00) removes it from later days.
            once.signoff = new java.sql.Time(10, 0, 0);
            Assert.True(a.updateRem(once));
            Assert.Equal(new[] { u + "daily" }, a.getRems(next).Where(x => x.text.StartsWith(u)).Select(x => x.text));
            // Removes only the 03-11 occurrence; 03-12 still lists the daily reminder until
            // deleteRem drops the whole series.
            Assert.True(a.deleteRemRecurring(daily.recid, next));
            Assert.DoesNotContain(a.getRems(next), x => x.text.StartsWith(u));
            Assert.Contains(a.getRems(D("2032-03-12")), x => x.text == u + "daily");
            Assert.True(a.deleteRem(daily.remid));
            Assert.DoesNotContain(a.getRems(D("2032-03-12")), x => x.text.StartsWith(u));
        }

        [Fact]
        public void L5_Employees()
        {
            NORMETOAdmin a = Common.Admin();
            string u = U();
            // Positional fields: "OD" is the title printed with the doctor's name. doctor is true,
            // which checkUser depends on below.
            Employee e = new Employee(0, "Kim", u, true, "", "", "", "", "", "", "", "", "", "", "", "", false, "", "", "", true, "", "OD", "", "", "2,8", "", true, false, "", "", "", "");
            Assert.True(a.createEmp(e));
            Assert.True(a.checkUser(u, "Kim"));
            int id = a.getUser(u, "Kim");
            Employee g = a.getEmployee(id);
            Assert.Equal("Dr. " + u + ", Kim", a.getEmpName(id, null));
            Assert.Contains("Kim " + u + ", OD\r\n", a.getDoctorPerscription());
            Assert.True(g.getTaskPage() && g.getEditInvoices() && !g.getVoidInvoices());
            Assert.Contains(a.getAllEmpSched(), x => x.empid == id);
            g.doctor = false;
            Assert.True(a.updateEmp(g));
            // Once doctor is cleared, checkUser fails for the same name pair.
            Assert.False(a.checkUser(u, "Kim"));
            // With an empty employee list, ids 0 and -1 to -3 map to fixed labels, and other
            // values print as "Unknown (n)".
            Assert.Equal(new[] { "", "General User", "Limited Admin", "Master Admin", "Unknown (-9)" }, new[] { 0, -1, -2, -3, -9 }.Select(i => a.getEmpName(i, new Employee[0])));
            a.runUpdate("INSERT INTO schedule (acctid, date, empid) VALUES (1, '2031-01-01', " + id + ")");
            // A schedule row that refers to the employee blocks deletion until it is removed.
            Assert.False(a.deleteEmp(id));
            a.runUpdate("DELETE FROM schedule WHERE empid=" + id);
            Assert.True(a.deleteEmp(id));
            Assert.Null(a.getEmployee(id));
        }

        [Fact]
        public void L17_Audit()
        {
            NORMETOAdmin a = Common.Admin();
            int acct = Id(), act = Id();
            a.currentEmp = new Employee { empid = act };
            a.runUpdate("INSERT INTO help_log VALUES (" + act + ", 1, 'help')");
            Assert.True(a.addUserLog(act, 1, "one", 1, acct));
            Assert.True(a.addUserLog(act, 2, "two", 3, acct));
            Assert.Contains(Environment.MachineName, a.getStations());
            Assert.Contains("" + act, a.getUsers());
            Assert.Equal("help", a.getHelpLog().Single(h => h.action == act).text);
            Assert.Equal(new[] { "one", "two" }, Logs(a, acct).Select(l => l.notes));
            Assert.Equal("two", a.getUserLog(Today(), Today(), Environment.MachineName, act, 3, acct, null).Single().notes);
            // Each inner array filters on action and, when present, the second value: {act, 1}
            // matches "one", and {act + 1} matches nothing. Null dates leave the day open.
            Assert.Equal("one", a.getUserLog(null, null, null, act, 0, 0, new[] { new[] { act, 1 }, new[] { act + 1 } }).Single().notes);
            // An entry with only the action matches both levels.
            Assert.Equal(2, a.getUserLog(null, null, null, 0, 0, acct, new[] { new[] { act } }).Length);
            // Starting tomorrow with no end date, today's entries are excluded.
            Assert.Empty(a.getUserLog(Today(1), null, null, 0, 0, acct, null));
        }

        [Fact]
        public void UserLogLevels()
        {
            NORMETOAdmin a = Common.Admin();
            int acct = Id();
            a.log_level = 0;
            // At log_level 0 the call still returns true, but nothing is stored.
            Assert.True(a.addUserLog(1, 1, "off", 3, acct));
            a.log_level = 2;
            foreach (short w in new short[] { 1, 2, 3 })
                Assert.True(a.addUserLog(1, 1, "w" + w, w, acct));
            // At log_level 2, warn levels below 2 are dropped.
            Assert.Equal(new[] { "w2", "w3" }, Logs(a, acct).Select(l => l.notes));
            // Every entry stored here carries empid 0.
            Assert.All(Logs(a, acct), l => Assert.Equal(0, l.empid));
        }

        /// <summary>
        /// True when neighbours are in case-insensitive ascending order of Patient.getName.
        /// </summary>
        static bool Sorted(ArrayList l)
        {
            for (int i = 1; i < l.Count; i++)
                if (string.Compare(Patient.getName((libs.Pat)l[i - 1]), Patient.getName((libs.Pat)l[i]), true) > 0)
                    return false;
            return true;
        }

        [Fact]
        public void GetAllPatsCacheMerges()
        {
            NORMETOAdmin a = Common.Admin();
            string u = U();
            // Before memory is set, getAllPats(false) returns an empty list.
            Assert.Empty(a.getAllPats(false));
            a.memory = true;
            int b = Create(a, Pat(u + "b", "X")), d = Create(a, Pat(u + "D", "X"));
            ArrayList first = a.getAllPats(false);
            Assert.True(Sorted(first));
            a.setPatActive(d, false);
            // Mixed-case names (A, b, C, D, e) test that newly created patients merge into the
            // cached list without breaking its case-insensitive order.
            int c = Create(a, Pat(u + "C", "X")), e = Create(a, Pat(u + "e", "X")), a2 = Create(a, Pat(u + "A", "X"));
            ArrayList next = a.getAllPats(false);
            Assert.True(Sorted(next));
            // d is inactive and left out, the rest are in order, and the merge adds no duplicate
            // ids.
            Assert.Equal(new[] { a2, b, c, e }, next.Cast<libs.Pat>().Where(x => x.patient_last_name.StartsWith(u)).Select(x => x.acctid));
            Assert.Equal(next.Count, next.Cast<libs.Pat>().Select(x => x.acctid).Distinct().Count());
            Assert.Equal(u + "C, X", a.getPatientName(c));
            // An inactive account reads as "Patient Not Active" instead of its name.
            Assert.Equal("Patient Not Active", a.getPatientName(d));
            Assert.Contains(a.getAllPats(true).Cast<libs.Pat>(), x => x.acctid == d);
        }

        [Fact]
        public void GetPatientsSearchTypes()
        {
            NORMETOAdmin a = Common.Admin();
            // The phone is built as a 9xx area code, a 3-digit prefix and a 4-digit line, and the
            // zip field holds u.
            string u = U(), area = "9" + rnd.Next(10, 99), pre = "" + rnd.Next(100, 999), line = "" + rnd.Next(1000, 9999);
            Patient p = Pat(u + "a", "Ann", area + "-" + pre + "-" + line, "<a>" + u + "Par</a><AA>" + u + "@x.org</AA><AB>" + u + "</AB>", u);
            int id = Create(a, p), other = Create(a, Pat(u + "b", "Ann"));
            Func<string, int, int[]> find = (t, type) => a.getPatients(t, type).Select(x => x.acctid).ToArray();
            // Type 0 matches a last-name prefix; adding ", Ann" narrows it to one patient.
            Assert.Equal(new[] { id, other }, find(u, 0));
            Assert.Equal(new[] { id }, find(u + "a, Ann", 0));
            // Type 1 takes "first,last".
            Assert.Contains(id, find("Ann," + u + "a", 1));
            Assert.Equal(new[] { id }, find(u + "Par", 2));
            Assert.Equal(new[] { id }, find(u, 3));
            // Type 4 takes prefix/line/area; prefix/line and the line alone also match. A
            // different area does not.
            Assert.Contains(id, find(pre + "/" + line + "/" + area, 4));
            Assert.Contains(id, find(pre + "/" + line, 4).Intersect(find(line, 4)));
            Assert.DoesNotContain(id, find(pre + "/" + line + "/1" + area, 4));
            // Type 5 takes "id,last".
            Assert.Equal(new[] { id }, find(id + "," + u, 5));
            Assert.Equal(new[] { id }, find(u + "@x", 6));
            Assert.Equal(new[] { id }, find(u, 7));
        }

        [Fact]
        public void CreateLinkJoinsFamilies()
        {
            NORMETOAdmin a = Common.Admin();
            string u = U();
            // Six patients sharing a last name, each starting without a family.
            int[] p = Enumerable.Range(0, 6).Select(i => Create(a, Pat(u, "P" + i))).ToArray();
            int f1 = a.createLink(p[0], p[1]);
            Assert.NotEqual(0, f1);
            Assert.Equal(f1, a.createLink(p[0], p[2]));
            Assert.Equal(f1, a.createLink(p[3], p[0]));
            int f2 = a.createLink(p[4], p[5]);
            Assert.NotEqual(f1, f2);
            // Linking members of two families merges f2 into f1, so all six end up under f1.
            Assert.Equal(f1, a.createLink(p[1], p[5]));
            Assert.Equal(p, a.getLinkedPats(f1).Select(x => x.acctid).OrderBy(x => x));
            // Linking with 0 returns 0 and clears p[2]'s family, leaving five.
            Assert.Equal(0, a.createLink(0, p[2]));
            Assert.Equal(0, a.getPatient(p[2]).family_id);
            Assert.Equal(5, a.getLinkedPats(f1).Length);
        }

        /// <summary>
        /// Wraps getAllPatsReport's long positional list. 'B' leaves a character filter open, and
        /// each start date given gets an end date of 2020-01-03.
        /// </summary>
        static int[] R(NORMETOAdmin a, string zip, int age1 = -1, int age2 = -1, char sex = 'B', char news = 'B', char addr = 'B', char email = 'B', int[] with = null, int[] without = null,
            string[] diags = null, SqlDate d1 = null, SqlDate d5 = null, SqlDate d9 = null, string[] bills = null, char future = 'B')
        {
            SqlDate end = D("2020-01-03");
            return a.getAllPatsReport(age1, age2, sex, 'B', zip, news, 'B', diags, d1, d1 == null ? null : end, null, null, future, addr, with, without,
                d5, d5 == null ? null : end, null, null, 'B', email, d9, d9 == null ? null : end, bills).Select(p => p.acctid).ToArray();
        }

        [Fact]
        public void GetAllPatsReportFilters()
        {
            NORMETOAdmin a = Common.Admin();
            string z = U(), ins = "" + Id();
            // Ten extra days cover the leap days that 30*365 misses, so p1 is just over 30. It has
            // insurance ins, a valid email and AC=Y, and below it gets a 2099 appointment.
            int p1 = Create(a, Pat("R1", "A", null, "<aa>" + ins + "</aa><AA>a@b.org</AA><AC>Y</AC>", z, 'F', Today(-30 * 365 - 10)));
            // p2 is male, just over 10, has no address, and its email field is "none".
            int p2 = Create(a, Pat("R2", "B", null, "<AA>none</AA>", z, 'M', Today(-10 * 365 - 10), null));
            a.runUpdate("INSERT INTO schedule (acctid, date, xml) VALUES (" + p2 + ", '2020-01-02', ''), (" + p1 + ", '2099-01-01', '')");
            a.runUpdate("INSERT INTO invoice (acctid, day) VALUES (" + p2 + ", '2020-01-02')");
            // Adds a charge row on p2's invoice carrying bill code "B"+z and diagnosis "D"+z.
            a.runUpdate("INSERT INTO trans (invoiceid, acctid, bc, xml) SELECT MAX(invoiceid), " + p2 + ", 'B" + z + "', '<k>D" + z + "</k>' FROM invoice WHERE acctid=" + p2);
            int[] both = { p1, p2 }, one = { p1 }, two = { p2 }, ids = { int.Parse(ins) };
            SqlDate d = D("2020-01-01");
            Assert.Equal(both, R(a, z));
            // Ages 20 to 40 keep only p1; below, an upper bound of 10 keeps only p2.
            Assert.Equal(one, R(a, z, 20, 40));
            Assert.Equal(two, R(a, z, age2: 10));
            Assert.Equal(two, R(a, z, sex: 'M'));
            Assert.Equal(one, R(a, z, news: 'Y'));
            Assert.Equal(two, R(a, z, news: 'N', addr: 'N'));
            Assert.Equal(one, R(a, z, email: 'Y'));
            Assert.Equal(one, R(a, z, with: ids));
            Assert.Equal(two, R(a, z, without: ids));
            // A match on any listed diagnosis is enough.
            Assert.Equal(two, R(a, z, diags: new[] { "x", "D" + z }));
            // The date filters match p2 through the 2020-01-02 rows inserted above.
            Assert.Equal(two, R(a, z, d1: d));
            Assert.Equal(two, R(a, z, d5: d));
            Assert.Equal(two, R(a, z, d9: d, bills: new[] { "B" + z }));
            // The bill codes must match too; "x" matches no one.
            Assert.Empty(R(a, z, d9: d, bills: new[] { "x" }));
            // Only p1 has a future appointment.
            Assert.Equal(one, R(a, z, future: 'Y'));
            Assert.Equal(two, R(a, z, future: 'N'));
        }
    }
}
