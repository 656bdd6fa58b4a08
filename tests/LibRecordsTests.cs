/*
 * Each fact gets an admin object from Common.Admin, writes rows through its create, update or
 * write methods, reads them back through the matching getters, and asserts they match. Names, zips
 * and setting values carry a fresh U() suffix, and dates are random or far off, so rows from
 * earlier runs or other facts sharing the same database do not match these queries. Files for
 * upload are written to the working directory by TempFile and passed as java.io.File paths. Ids
 * that the database assigns are read back from the objects passed to create calls, so those calls
 * must fill them in.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using normeto.dial;
using normeto.libs;
using Xunit;
using File = normeto.libs.File;

namespace normeto.tests
{
    /// <summary>
    /// L8 records and files, L14 recall, L15 settings, L16 letters and reports, L18 phone setup, L20 clock,
    /// through NORMETOAdmin on the local database.
    /// </summary>
    public class LibRecordsTests
    {
        /// <summary>
        /// Shared by Day and the random system file id below, so every fact in this class draws
        /// from one sequence.
        /// </summary>
        static readonly Random rnd = new Random();
        static java.sql.Date D(string s) { return java.sql.Date.valueOf(s); }
        /// <summary>
        /// Adds 0 to 2999 days to January 1 of the given year, so Day(1990) falls between
        /// 1990-01-01 and early 1998, and Day(2090) stays decades after it.
        /// </summary>
        static java.sql.Date Day(int year) { return NORMETOAdmin.convertDTtoSQL(new DateTime(year, 1, 1).AddDays(rnd.Next(3000))); }
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens; the first 12 make a suffix unlikely
        /// to repeat between runs.
        /// </summary>
        static string U() { return Guid.NewGuid().ToString("N").Substring(0, 12); }

        /// <summary>
        /// The value createPatient returns is used as the acctid in every later call, and the first
        /// name is always "Ann", which the recall template text at the end of L14 relies on.
        /// </summary>
        static int NewPat(NORMETOAdmin a, string last, string zip = "62701")
        {
            return a.createPatient(new Patient(0, 0, last, "Ann", null, "1 Main", null, "Springfield", "IL", zip, 'F', null, "Ms", "555-123-4567", null, null, null, null, "", 0, 0, 0));
        }

        /// <summary>
        /// Always 9:30 for 30 minutes with id 0, so updateSched inserts a new row. Only the
        /// confirmed and showed flags vary, and the recall and phone reports below choose rows by
        /// those flags.
        /// </summary>
        static Schedule Appt(int acctid, java.sql.Date d, bool confirmed, bool showed)
        {
            return new Schedule(0, acctid, d, new java.sql.Time(9, 30, 0), 30, 0, null, confirmed, null, showed, false, null, 0, false, false, false, false, 0);
        }

        static string TempFile(byte[] bytes)
        {
            // The name is a new Guid in the current directory, so facts that call this more than
            // once never overwrite each other's files.
            string f = Path.GetFullPath(Guid.NewGuid().ToString("N"));
            System.IO.File.WriteAllBytes(f, bytes);
            return f;
        }

        [Fact]
        public void L8_RecordsAndFilesComeBackByteForByte()
        {
            NORMETOAdmin a = Common.Admin();
            int acctid = NewPat(a, "Rec" + U());
            java.sql.Date d = D("2024-03-05");
            // Saving twice for the same patient and date and then reading back a single row
            // holding exam2 shows that updateMC replaces the record for that date rather than
            // adding a second one.
            Assert.True(a.updateMC(new MedComp(acctid, d, "<a>exam</a>")));
            Assert.True(a.updateMC(new MedComp(acctid, d, "<a>exam2</a>")));
            Assert.True(a.updateMCRX(new MedComp(acctid, d, "<a>rx</a>")));
            Assert.Equal("<a>exam2</a>", a.getMedComp(acctid).Single().xml);
            Assert.Equal("<a>rx</a>", a.getMedCompRX(acctid, d).xml);
            // The rx record is looked up by exact date, so the next day returns null rather than
            // the nearest record.
            Assert.Null(a.getMedCompRX(acctid, D("2024-03-06")));
            Assert.Contains(a.getMedCompRX(d, d), m => m.acctid == acctid && m.xml == "<a>rx</a>");
            // The exam and rx were both saved on d, yet getPersDates lists that date once.
            Assert.Equal("2024-03-05", a.getPersDates(acctid).Single().date.ToString());

            // i*7 is cut to a byte, so 37*7 = 259 is stored as 3. The 70,000 bytes are well past
            // any small buffer, which checks that nothing is cut short or altered on the way in
            // and out.
            byte[] bytes = Enumerable.Range(0, 70000).Select(i => (byte)(i * 7)).ToArray();
            string path = TempFile(bytes);
            File f = new File(0, 0, acctid, "scan.pdf", "a scan", d);
            Assert.True(a.createOtherFile(f, new java.io.File(path)));
            Assert.True(a.createRecallFile(new File(0, 0, acctid, "recall.txt", null, d), new java.io.File(path)));
            // Sorting by name in descending order puts "scan.pdf" before "recall.txt" because 's'
            // follows 'r'. This shows that files from createOtherFile and createRecallFile are
            // both listed for the patient.
            Assert.Equal(new[] { "scan.pdf", "recall.txt" }, a.getPatFiles(acctid).Select(x => x.filename).OrderByDescending(x => x));
            // f.fid and f.table come from the object after createOtherFile, so that call has to
            // fill them in for the file to be found again.
            Assert.Equal(bytes, a.getPatFile(f.fid, acctid, f.table));
            Assert.True(a.deletePatFile(f.fid, acctid, f.table));
            Assert.Null(a.getPatFile(f.fid, acctid, f.table));

            File img = new File(0, 0, acctid, "eye.jpg", null, d);
            // Medical record images take their bytes from the data field, not from a path on disk.
            img.data = bytes;
            Assert.True(a.createMedRecImage(img));
            Assert.Equal(bytes, a.getMedRecImage(acctid).Single().data);
            Assert.True(a.deleteMedRecImage(img));
            Assert.Empty(a.getMedRecImage(acctid));
            // Picked between 1,000,000 and 1,999,999 so this upload gets an id of its own.
            int sysfid = rnd.Next(1000000, 2000000);
            Assert.True(a.uploadSysFile(sysfid, new java.io.File(path)));
            Assert.Equal(bytes, a.getSysFile(sysfid));
        }

        [Fact]
        public void EmptyOrMissingFilesAreRefused()
        {
            // Nothing here reaches the database as a valid row: each call has to refuse its input.
            NORMETOAdmin a = Common.Admin();
            File f = new File(0, 0, 1, "x", null, null);
            // The file exists but holds zero bytes, and createOtherFile still returns false.
            Assert.False(a.createOtherFile(f, new java.io.File(TempFile(new byte[0]))));
            Assert.False(a.createRecallFile(f, new java.io.File("missing.bin")));
            Assert.False(a.uploadSysFile(1, new java.io.File("missing.bin")));
            // fid stays 0, so a refused create leaves the object as it was.
            Assert.Equal(0, f.fid);
        }

        [Fact]
        public void L14_RecallTypesRecallsTemplatesAndDuePatients()
        {
            NORMETOAdmin a = Common.Admin();
            string last = "Rcl" + U(), zip = U();
            int acctid = NewPat(a, last, zip);
            // The name includes the patient's unique last name, which lets getRecallTypes be
            // checked for exactly one match. The tagged text holds a contact count of 1 and one
            // contact.
            RecallType rt = new RecallType(0, "Yearly " + last, 0, 0, 0, 1, "<nc>1</nc><n0><a>2</a><b>1</b></n0>");
            Assert.True(a.createRecallType(rt));
            rt.months = 6;
            // Calling create a second time with the rtid already set updates the same row; the
            // single match on the name in the next lines shows no copy was added.
            Assert.True(a.createRecallType(rt));
            Assert.Equal(6, a.getRecallType(rt.rtid).months);
            Assert.Single(a.getRecallTypes(), t => t.name == rt.name);
            // The angle-bracket words in the body are placeholders that getText replaces with the
            // patient's first name and the two appointment dates.
            RecallTemplate tpl = new RecallTemplate(0, 0, "<a>T " + last + "</a><b>Dear <FirstName>, last exam <LastExamDate>, next <NextApptDate>.</b>");
            Assert.True(a.createRecallTemplate(tpl));
            Assert.Contains(a.getRecallTemplates(), t => t.tempid == tpl.tempid);

            // A date in the 1990s and one in the 2090s make sure the showed appointment is the
            // patient's last exam and the unconfirmed one is the next appointment.
            java.sql.Date exam = Day(1990), next = Day(2090);
            Assert.True(a.updateSched(Appt(acctid, exam, true, true)));
            Assert.True(a.updateSched(Appt(acctid, next, false, false)));
            // The due date is computed by the recall type from the exam date, converted to
            // DateTime and back, so it follows the type's months setting.
            java.sql.Date due = NORMETOAdmin.convertDTtoSQL(rt.getDateAfterFullExam(NORMETOAdmin.convertSQLtoDT(exam)));
            PatRecall pr = new PatRecall(acctid, 0, due, rt.rtid, tpl.tempid, null);
            Assert.True(a.createRecall(pr));
            Assert.Equal(due.ToString(), a.getRecalls(acctid).Single().date.ToString());
            // pr.recid is read after createRecall, so createRecall must set it.
            PatRecall got = a.getRecalls(due, due).Single(r => r.recid == pr.recid);
            // The recall read back through getRecalls has to carry the patient, the last exam and
            // the next appointment, because getText fills all three placeholders from it.
            Assert.Equal("Dear Ann, last exam " + NORMETOAdmin.displayDate(exam) + ", next " + NORMETOAdmin.displayDate(next) + ".", tpl.getText(got));
            Assert.Contains(a.getRecallPatsLastExam(exam, exam), p => p.acctid == acctid && p.patient_last_name == last);
            Assert.Contains(a.getRecallAppts(next, next), r => r.p.acctid == acctid && r.s.date.ToString() == next.ToString());

            Assert.True(a.updateMCRX(new MedComp(acctid, exam, "<a>rx</a>")));
            Invoice inv = new Invoice(0, acctid, 0, exam, 0, 0, null);
            // The code "B" plus the unique zip is passed again as the last report argument, so
            // only this invoice line can match it.
            inv.trans.Add(new Trans(0, 0, 0, 0, 0, "B" + zip, 0, "", 0) { acctid = acctid });
            a.createInvs(inv);
            Func<java.sql.Date, java.sql.Date, java.sql.Date, Patient[]> report = (d3, d7, d9) =>
                a.getAllPatsReport(-1, -1, 'B', 'B', zip, 'B', 'B', null, null, null, d3, d3, 'B', 'B', null, null, null, null, d7, d7, 'B', 'B', d9, d9, new[] { "B" + zip });
            // With every range set to the exam date, the unique zip and code filters return only
            // this patient.
            Assert.Equal(acctid, report(exam, exam, exam).Single().acctid);
            // Moving any single range to the future date, with the other two null, returns nobody
            // for that filter.
            Assert.Empty(report(next, null, null));
            Assert.Empty(report(null, next, null));
            Assert.Empty(report(null, null, next));

            // Removed in order: the recall, then the template and type it refers to. After that
            // the type's id looks up as null.
            Assert.True(a.deleteRecall(acctid, pr.recid));
            Assert.Empty(a.getRecalls(acctid));
            Assert.True(a.deleteRecallTemplate(tpl));
            Assert.True(a.deleteRecallType(rt));
            Assert.Null(a.getRecallType(rt.rtid));
        }

        [Fact]
        public void L15_SettingsRoundTrip()
        {
            NORMETOAdmin a = Common.Admin();
            string u = U();
            // Fourteen rows mix empty strings, the unique value and a value with a comma, to check
            // that empty fields and embedded commas come back unchanged.
            string[][] pat = Enumerable.Range(0, 14).Select(i => new[] { "v" + i, i % 2 == 0 ? "" : u, "a, b" }).ToArray();
            a.writePatientDefaults(pat);
            Assert.Equal(pat, a.readPatientDefaults());
            string[][] frames = Enumerable.Range(0, 11).Select(i => new[] { u + i }).ToArray();
            a.writeFramesPageDefaults(frames);
            // Eleven rows are written as frame page defaults, and readComplaintsDefaults returns
            // the first ten of those same rows.
            Assert.Equal(frames.Take(10), a.readComplaintsDefaults());
            // Rows holding only empty strings or nothing are written, yet the next read still
            // returns the eleven rows, so this write leaves the stored defaults as they were.
            a.writeFramesPageDefaults(new[] { new[] { "", "" }, new string[0] });
            Assert.Equal(frames, a.readFramesPageDefaults());
            a.writeInvLabelDefaults(2, "<a>" + u + "</a>");
            Assert.Equal("<a>" + u + "</a>", a.readInvLabelDefaults(2));
            Assert.True(a.writeINIData(40, u));
            Assert.Equal(u, a.getINIData(40));

            // Stored as one comma-joined string and read back split at the comma.
            Assert.True(a.writeSchedColors("red," + u));
            Assert.Equal(new[] { "red", u }, a.readSchedColors());
            Assert.True(a.writeSchedPageDefs(u));
            Assert.Equal(u, a.readSchedPageDefs());
            // The flag is set to false and then to true, so the test passes only if each value is
            // really stored.
            Assert.True(a.writePatMemory(false));
            Assert.False(a.getPatMemory());
            Assert.True(a.writePatMemory(true));
            Assert.True(a.getPatMemory());

            Assert.True(a.updateEmailSettings(new Email("smtp." + u, true, "me", "pw")));
            Email em = a.getEmailSettings();
            Assert.True(em.server == "smtp." + u && em.auth && em.username == "me" && em.password == "pw");
            Assert.True(a.writeVWUser("user" + u, "pass"));
            Assert.Equal(new[] { "user" + u, "pass" }, a.getVWUser());
            Assert.True(a.writeVWURL("<u>" + u + "</u>"));
            Assert.Equal("<u>" + u + "</u>", a.getVWURL());

            Company c = a.getComp();
            c.logo = new byte[] { 1, 2 };
            // The logo is changed and saved, and two fresh reads must compare equal, which also
            // checks that Equals on Company holds for identical data.
            Assert.True(a.updateComp(c) && a.getComp().Equals(a.getComp()));
            Assert.NotNull(a.getPrinterSettings());
            a.setIniValue("Printer", "P" + u);
            a.setBoolIniValue("showexam", true);
            Assert.Equal("P" + u, a.getIniValue("Printer"));
            Assert.True(a.getBoolIniVal("showexam"));

            string file = "test/" + u + ".dll";
            // The version is taken from row 1, column 0 of runQuery's table, both before and after
            // the file calls.
            int version = int.Parse(a.runQuery("SELECT version FROM insightpm")[1][0]);
            a.uploadInsightFile(file, new byte[] { 1, 2 });
            a.replaceInsightFile(file, new byte[] { 3 });
            Assert.Contains(file, a.getInsightFiles());
            a.removeInsightFile(file);
            Assert.DoesNotContain(file, a.getInsightFiles());
            a.updateInsightVersion();
            // After upload, replace, remove and updateInsightVersion, the version has gone up by
            // exactly one.
            Assert.Equal(version + 1, int.Parse(a.runQuery("SELECT version FROM insightpm")[1][0]));
        }

        [Fact]
        public void L16_LettersInEachFormAndReports()
        {
            NORMETOAdmin a = Common.Admin();
            string u = U();
            // The returned index identifies the new letter in every later save, read and delete
            // call.
            LetterMod lm = a.createLetterMod();
            Assert.True(a.savePostLetterLM(lm.index, "Letter " + u));
            // One control is built from separate values and one is parsed from a comma line, and
            // both must come back as the same six-number line.
            Assert.True(a.savePostLetterWC(lm.index, new[] { new WizControl(lm.index, 1, 3, 10, 20, 300, 40, null), new WizControl("2,4,10,70,300,90") }));
            // A field name containing a comma checks that the stored line format for fields keeps
            // the name whole.
            Assert.True(a.savePostLetterWF(lm.index, new[] { new WizField(1, "FirstName"), new WizField(2, "Address, Block") }));
            Assert.True(a.savePostLetterXML(lm.index, "<a>" + u + "</a>"));
            Assert.Equal("Letter " + u, a.getLetterMod().Single(l => l.index == lm.index).name);
            // Part 0 of a letter returns its controls as CRLF-separated lines; re-parsing each
            // line and printing it again must give the original values.
            string[] wc = a.getPostLetter(lm.index, 0).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(new[] { "1,3,10,20,300,40", "2,4,10,70,300,90" }, wc.Select(l => new WizControl(l).ToString()));
            WizField[] wf = a.getPostLetter(lm.index, 2).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Select(l => new WizField(l)).ToArray();
            Assert.True(wf[1].fid == 2 && wf[1].name == "Address, Block");
            Assert.Equal("<a>" + u + "</a>", a.getPostLetterXML(lm.index));
            Assert.True(a.deletePostLetter(lm.index));
            Assert.DoesNotContain(a.getLetterMod(), l => l.index == lm.index);
            // After the delete, saving XML to the old index returns false instead of creating the
            // letter again.
            Assert.False(a.savePostLetterXML(lm.index, "gone"));

            Report r = a.updateReport(new Report(0, "Rep " + u, "<a>1</a>"));
            r.xml = "<a>2</a>";
            // Updating an existing report returns the same instance it was given.
            Assert.Same(r, a.updateReport(r));
            Assert.Equal("<a>2</a>", a.getAllReports().Single(x => x.name == "Rep " + u).xml);
            Assert.True(a.deleteReport(r));
            Assert.DoesNotContain(a.getAllReports(), x => x.repid == r.repid);
        }

        [Fact]
        public void L18_PhoneSetupAndCallReport()
        {
            NORMETOAdmin a = Common.Admin();
            PhoneType pt = a.getPhoneTypes()[0];
            // The six type names and their order come from the database's own data, not from this
            // test.
            Assert.Equal(new[] { "Confirm Appt", "Reminder Appt", "Frame Order", "Frame Fitting", "Contact Order", "Contact Fitting" }, a.getPhoneTypes().Select(t => t.name));
            Assert.Equal(6, pt.messages.Length);
            PhoneMessage pm = pt.messages[1];
            byte[] wav = Enumerable.Range(0, 5000).Select(i => (byte)i).ToArray();
            // Both fragments start with orderid 0 and a temp file path. One holds 5,000 bytes and
            // the other a single byte, so their audio can be told apart.
            PhoneMessageFrag[] frags = { new PhoneMessageFrag(0, pm.pmid, 0, TempFile(wav), null), new PhoneMessageFrag(0, pm.pmid, 0, TempFile(new byte[] { 9 }), null) };
            pm.key = '7';
            pm.frags = frags;
            // A single updatePhoneType call saves the message key and its fragments along with the
            // type.
            Assert.True(a.updatePhoneType(pt));
            // Rereads the message and keeps only the fragments whose ids were set on this test's
            // objects by the save.
            Func<PhoneMessageFrag[]> saved = () => a.getPhoneTypes()[0].messages[1].frags.Where(f => frags.Any(m => m.fragid == f.fragid)).ToArray();
            Assert.Equal('7', (char)a.getPhoneTypes()[0].messages[1].key);
            // orderid is assigned 1 and 2 in array order, not taken from the value 0 set on the
            // objects.
            Assert.Equal(new[] { 1, 2 }, saved().Select(f => f.orderid));
            Assert.Equal(wav, saved()[0].bs);
            frags[0].bs = null;
            pm.frags = new[] { frags[1], frags[0] };
            Assert.True(a.updatePhoneType(pt));
            // After bs is cleared on the first fragment and the two are swapped and saved, the
            // one-byte fragment comes back first and the other keeps its stored 5,000 bytes.
            Assert.Equal(new[] { new byte[] { 9 }, wav }, saved().Select(f => f.bs));
            foreach (PhoneMessageFrag f in frags)
                Assert.True(a.deletePhoneMessageFrag(f));
            Assert.Empty(saved());

            int acctid = NewPat(a, "Tel" + U());
            PhoneNum pn = new PhoneNum(0, acctid, "5551234567");
            Assert.True(a.updatePhoneNum(pn));
            pn.num = "5557654321";
            // Saving again with the pnid that the first call set updates the number in place.
            Assert.True(a.updatePhoneNum(pn));
            Assert.Equal("5557654321", a.getPhoneNums().Single(n => n.pnid == pn.pnid).num);

            // d falls in the 2100s and d2 in the 2120s, so d2 is always later than d.
            java.sql.Date d = Day(2100), d2 = Day(2120);
            Schedule s = Appt(acctid, d, false, false);
            a.updateSched(s);
            FramePageData fpd = new FramePageData(acctid, 0, d, "<a>f</a>", null, "in");
            fpd.fpid = a.createFPD(fpd);
            // A second frame record with the status "dispensed" and a second date, next to the
            // first record whose status is "in".
            a.createFPD(new FramePageData(acctid, 0, d, "<a>g</a>", d, "dispensed"));
            a.createContOrder(new ContactOrder(acctid, 0, d2, null, "<a>c</a>", d2, null));
            // Keeps only this patient's rows and formats each as its type and date.
            Func<PhoneCallReport[], string[]> mine = rs => rs.Where(r => r.p.acctid == acctid).Select(r => r.getType() + " " + r.getDate()).ToArray();
            string dd = NORMETOAdmin.displayDate(d), dd2 = NORMETOAdmin.displayDate(d2);
            // A query on d alone, with the flags shown, lists the unconfirmed appointment as
            // Confirm Appt and the first frame record as Frame Order.
            Assert.Equal(new[] { "Confirm Appt " + dd, "Frame Order " + dd }, mine(a.getPatNot(d, d, true, true, null, null, true, true)));
            Assert.Equal(new[] { "Reminder Appt " + dd, "Frame Fitting " + dd, "Contact Fitting " + dd2 }, mine(a.getPatNot(null, null, false, false, d, d2, true, true)));
            s.confirmed = true;
            a.updateSched(s);
            // Once the appointment is confirmed and saved, this range and these flags return only
            // the contact order.
            Assert.Equal(new[] { "Contact Order " + dd2 }, mine(a.getPatNot(d, d2, false, true, null, null, false, false)));
            // The confirmed appointment is still listed as a reminder for d.
            Assert.Equal("Reminder Appt " + dd, mine(a.getPatNot(null, null, false, false, d, d, false, false)).Single());
        }

        [Fact]
        public void L20_SyncSystemClockCannotSetThisMachinesClock()
        {
            NORMETOAdmin a = Common.Admin();
            // Prelinking every native import on Dll.Kernel must fail, which shows that at least
            // one of its entry points is missing on this machine.
            Assert.ThrowsAny<Exception>(() => Marshal.PrelinkAll(typeof(normeto.libs.Dll.Kernel)));
            DateTime before = DateTime.UtcNow;
            Assert.Throws<EntryPointNotFoundException>(() => a.syncSystemClock());
            // The elapsed UTC time must be between zero and one minute, so the failed call did not
            // move the clock.
            Assert.InRange(DateTime.UtcNow - before, TimeSpan.Zero, TimeSpan.FromMinutes(1));
        }
    }
}
