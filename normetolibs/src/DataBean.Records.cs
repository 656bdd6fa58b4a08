/*
 * Reads and writes a patient's clinical records, stored files and recall data through the shared
 * query, exec, insert and scalar helpers, each mapping result rows into the record classes. Exam
 * and prescription records share the medcomp table, told apart by rx 0 or 1. Patient, recall and
 * record-image files share the files table, told apart by tbl. The private mappers (medComps,
 * files, recallTypes, recalls) fix which columns every SELECT must return, so narrowed queries
 * list NULL for the columns they skip. The recall and phone-call reports first pick rows, then
 * make further lookups per row to attach patient, exam and appointment data.
 */
using System;
using System.Collections;

namespace normeto.libs
{
    /// <summary>
    /// Exam and prescription records (medcomp), patient, recall and record-image files (files, by tbl),
    /// system files, recall types, patient recalls and templates, and the phone call report.
    /// </summary>
    public partial class DataBean
    {
        /// <summary>
        /// Values of the tbl column in files; every create, read and delete below passes one of
        /// these, so the three kinds never mix in one result.
        /// </summary>
        private const int OTHERFILE = 1, RECALLFILE = 2, MEDRECIMAGE = 3;

        /// <summary>
        /// Maps every row to a MedComp from acctid, date and xml, so any query passed in must
        /// return all three columns by name.
        /// </summary>
        private MedComp[] medComps(String sql, params Object[] vals)
        {
            return (MedComp[])query(sql, rs => new MedComp(getInt(rs, "acctid"), getDate(rs, "date"), getStr(rs, "xml")), vals).ToArray(typeof(MedComp));
        }

        public MedComp[] getMedComp(int acctid)
        {
            return medComps("SELECT * FROM medcomp WHERE rx=0 AND acctid=@p0 ORDER BY date DESC", acctid);
        }

        public MedComp[] getMedComp(java.sql.Date d1, java.sql.Date d2)
        {
            // BETWEEN includes both end dates; this list runs oldest first and then by patient,
            // unlike the per-patient lists, which run newest first.
            return medComps("SELECT * FROM medcomp WHERE rx=0 AND date BETWEEN @p0 AND @p1 ORDER BY date, acctid", d1, d2);
        }

        public MedComp[] getMedCompRX(int acctid)
        {
            return medComps("SELECT * FROM medcomp WHERE rx=1 AND acctid=@p0 ORDER BY date DESC", acctid);
        }

        public MedComp[] getMedCompRX(java.sql.Date d1, java.sql.Date d2)
        {
            return medComps("SELECT * FROM medcomp WHERE rx=1 AND date BETWEEN @p0 AND @p1 ORDER BY date, acctid", d1, d2);
        }

        public MedComp getMedCompRX(int acctid, java.sql.Date d)
        {
            // The date must match exactly; the resulting array is handed to first to give a single
            // record.
            return first(medComps("SELECT * FROM medcomp WHERE rx=1 AND acctid=@p0 AND date=@p1", acctid, d));
        }

        /// <summary>
        /// The days a patient has exam records, newest first, without their xml.
        /// </summary>
        public MedComp[] getPersDates(int acctid)
        {
            // NULL xml keeps the column that the medComps mapper reads, while leaving the xml
            // itself out of the result.
            return medComps("SELECT acctid, date, NULL xml FROM medcomp WHERE rx=0 AND acctid=@p0 ORDER BY date DESC", acctid);
        }

        private bool saveMC(MedComp mc, int rx)
        {
            // When the insert collides with a primary or unique key, only xml is overwritten, so
            // saving an existing record again replaces its content instead of adding a row.
            return exec("INSERT INTO medcomp (acctid, date, rx, xml) VALUES (@p0, @p1, @p2, @p3) ON DUPLICATE KEY UPDATE xml=@p3", mc.acctid, mc.date, rx, mc.xml) > 0;
        }

        /// <summary>
        /// Exam records are saved with rx 0 and prescriptions (createMCRX) with rx 1; both go
        /// through the same upsert in saveMC.
        /// </summary>
        public bool createMC(MedComp mc)
        {
            return saveMC(mc, 0);
        }

        public bool createMCRX(MedComp mc)
        {
            return saveMC(mc, 1);
        }

        /// <summary>
        /// Maps each row to a File; the data column must be present in the result, even as NULL,
        /// because getBytes reads it by name.
        /// </summary>
        private File[] files(String sql, params Object[] vals)
        {
            return (File[])query(sql, rs => {
                File f = new File(getInt(rs, "fid"), getInt(rs, "tbl"), getInt(rs, "acctid"), getStr(rs, "filename"), getStr(rs, "description"), getDate(rs, "date"));
                f.data = getBytes(rs, "data");
                return f;
            }, vals).ToArray(typeof(File));
        }

        /// <summary>
        /// Sets the table kind on the object first, then stores the row and writes the id returned
        /// by insert back into f.fid, so the caller's object identifies the new row afterwards.
        /// </summary>
        private bool createFile(File f, int tbl, byte[] bytes)
        {
            f.table = tbl;
            f.fid = insert("INSERT INTO files (tbl, acctid, filename, description, date, data) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)", tbl, f.acctid, f.filename, f.description, f.date, bytes);
            return true;
        }

        public bool createOtherPat(File f, byte[] bytes)
        {
            return createFile(f, OTHERFILE, bytes);
        }

        public bool createRecallFile(File f, byte[] bytes)
        {
            return createFile(f, RECALLFILE, bytes);
        }

        /// <summary>
        /// A patient's other and recall files, without their bytes (getPatFile reads those).
        /// </summary>
        public File[] getOtherFile(int acctid)
        {
            // tbl IN takes both other and recall files in one list, newest first; fid orders files
            // of the same date.
            return files("SELECT fid, tbl, acctid, filename, description, date, NULL data FROM files WHERE acctid=@p0 AND tbl IN (@p1, @p2) ORDER BY date DESC, fid", acctid, OTHERFILE, RECALLFILE);
        }

        public byte[] getPatFile(int fid, int tbl)
        {
            // Both fid and tbl must match, so a fid asked for under the wrong tbl reads nothing.
            return (byte[])scalar("SELECT data FROM files WHERE fid=@p0 AND tbl=@p1", fid, tbl);
        }

        public bool deletePatFile(int fid, int tbl)
        {
            // Uses the same fid and tbl pairing as getPatFile; returns false when no row matched.
            return exec("DELETE FROM files WHERE fid=@p0 AND tbl=@p1", fid, tbl) > 0;
        }

        public bool createMedRecImage(File f)
        {
            // Unlike the other creates, the bytes come from f.data itself.
            return createFile(f, MEDRECIMAGE, f.data);
        }

        public bool deleteMedRecImage(File f)
        {
            return deletePatFile(f.fid, MEDRECIMAGE);
        }

        public File[] getMedRecImage(int acctid)
        {
            // SELECT * includes the data column, so every image of the patient is loaded with its
            // bytes; the list runs oldest first, unlike getOtherFile.
            return files("SELECT * FROM files WHERE acctid=@p0 AND tbl=@p1 ORDER BY date, fid", acctid, MEDRECIMAGE);
        }

        public byte[] getSysFile(int fid)
        {
            return (byte[])scalar("SELECT data FROM sysfiles WHERE fid=@p0", fid);
        }

        public bool uploadSysFile(int fid, byte[] bytes)
        {
            // REPLACE deletes any row with that fid and inserts the new one, so the same call
            // serves a first upload and a later overwrite.
            return exec("REPLACE INTO sysfiles (fid, data) VALUES (@p0, @p1)", fid, bytes) > 0;
        }

        /// <summary>
        /// The patients whose last exam (an appointment they came to) lies between two dates; full fills
        /// each patient, else only the acctid is set.
        /// </summary>
        public Patient[] getRecallPatsLastExam(java.sql.Date d1, java.sql.Date d2, bool full)
        {
            // Only appointments before today count, narrowed further by the CAME fragment, and
            // acctid>0 skips appointments without a patient. Because rows are grouped by patient
            // and MAX(date) is tested, a patient seen inside the range and again later, before
            // today, is left out: only the latest past visit is compared.
            ArrayList ids = query("SELECT acctid FROM schedule WHERE acctid>0 AND date<CURDATE()" + CAME + " GROUP BY acctid HAVING MAX(date) BETWEEN @p0 AND @p1", rs => getInt(rs, "acctid"), d1, d2);
            Patient[] ret = new Patient[ids.Count];
            for (int i = 0; i < ret.Length; i++)
            {
                // With full set, this makes one getPatient query per patient; otherwise it makes a
                // new Patient() whose acctid is set on the next line.
                ret[i] = full ? getPatient((int)ids[i]) : new Patient();
                ret[i].acctid = (int)ids[i];
            }
            return ret;
        }

        /// <summary>
        /// The acctids of the patients whose last prescription lies between two dates.
        /// </summary>
        public String[] getRecallPatsLastRX(java.sql.Date d1, java.sql.Date d2, char spec_only)
        {
            // Uses the same latest-date test as getRecallPatsLastExam, but over prescriptions
            // (rx=1) and with no cutoff at today; the ids come back as strings.
            return (String[])query("SELECT acctid FROM medcomp WHERE rx=1 GROUP BY acctid HAVING MAX(date) BETWEEN @p0 AND @p1", rs => getStr(rs, "acctid"), d1, d2).ToArray(typeof(String));
        }

        private RecallType[] recallTypes(String sql, params Object[] vals)
        {
            // Each recall type is read as separate days, weeks, months and years columns plus its
            // xml.
            return (RecallType[])query(sql, rs => new RecallType(getInt(rs, "rtid"), getStr(rs, "name"), getInt(rs, "days"), getInt(rs, "weeks"),
                getInt(rs, "months"), getInt(rs, "years"), getStr(rs, "xml")), vals).ToArray(typeof(RecallType));
        }

        public RecallType[] getRecallTypes()
        {
            return recallTypes("SELECT * FROM recalltype ORDER BY name");
        }

        public RecallType getRecallType(int rtid)
        {
            return first(recallTypes("SELECT * FROM recalltype WHERE rtid=@p0", rtid));
        }

        /// <summary>
        /// Creates (rtid 0, which then gets the new id) or updates a recall type.
        /// </summary>
        public bool createRecallType(RecallType rt)
        {
            // The value order serves both statements: rtid comes last, so @p0 to @p5 mean the same
            // columns in the UPDATE and the INSERT, and the INSERT simply leaves @p6 unused.
            Object[] vals = { rt.name, rt.days, rt.weeks, rt.months, rt.years, rt.xml, rt.rtid };
            if (rt.rtid != 0)
                return exec("UPDATE recalltype SET name=@p0, days=@p1, weeks=@p2, months=@p3, years=@p4, xml=@p5 WHERE rtid=@p6", vals) > 0;
            // The returned id is written back into rt, so saving the same object again becomes an
            // update.
            rt.rtid = insert("INSERT INTO recalltype (name, days, weeks, months, years, xml) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)", vals);
            return true;
        }

        public bool deleteRecallType(RecallType rt)
        {
            return exec("DELETE FROM recalltype WHERE rtid=@p0", rt.rtid) > 0;
        }

        /// <summary>
        /// Creates (recid 0, which then gets the new id) or updates a patient's recall.
        /// </summary>
        public bool createRecall(PatRecall r)
        {
            // As in createRecallType, recid comes last, so the INSERT can reuse the same array
            // with @p4 unused.
            Object[] vals = { r.acctid, r.date, r.rtid, r.tempid, r.recid };
            if (r.recid != 0)
                return exec("UPDATE recall SET acctid=@p0, date=@p1, rtid=@p2, tempid=@p3 WHERE recid=@p4", vals) > 0;
            r.recid = insert("INSERT INTO recall (acctid, date, rtid, tempid) VALUES (@p0, @p1, @p2, @p3)", vals);
            return true;
        }

        public bool deleteRecall(int acctid, int recid)
        {
            // acctid must match as well, so a recid belonging to another patient is left alone and
            // false comes back.
            return exec("DELETE FROM recall WHERE acctid=@p0 AND recid=@p1", acctid, recid) > 0;
        }

        private PatRecall[] recalls(String sql, params Object[] vals)
        {
            // The last constructor argument is null here; only the date-range getRecalls fills p,
            // le and ne afterwards.
            return (PatRecall[])query(sql, rs => new PatRecall(getInt(rs, "acctid"), getInt(rs, "recid"), getDate(rs, "date"), getInt(rs, "rtid"),
                getInt(rs, "tempid"), null), vals).ToArray(typeof(PatRecall));
        }

        public PatRecall[] getRecalls(int acctid)
        {
            return recalls("SELECT * FROM recall WHERE acctid=@p0 ORDER BY date", acctid);
        }

        /// <summary>
        /// The recalls due between two dates, each with its patient, last exam and next appointment.
        /// </summary>
        public PatRecall[] getRecalls(java.sql.Date d1, java.sql.Date d2)
        {
            PatRecall[] ret = recalls("SELECT * FROM recall WHERE date BETWEEN @p0 AND @p1 ORDER BY date, acctid", d1, d2);
            // Makes three lookups per recall, so the cost grows with the number of recalls in the
            // range, and recalls of the same patient repeat those lookups.
            foreach (PatRecall r in ret)
            {
                r.p = getPatient(r.acctid);
                r.le = getLastExam(r.acctid);
                r.ne = getNextExamSched(r.acctid);
            }
            return ret;
        }

        /// <summary>
        /// The appointments between two dates of patients who have a recall, each with its patient.
        /// </summary>
        public RecallReport[] getRecallAppts(java.sql.Date d1, java.sql.Date d2)
        {
            // scheds takes only the condition and the ordering, so the NOTCANCELLED fragment has
            // to come before ORDER BY. Every appointment of a patient who has any recall row
            // counts, whatever that recall's date.
            Schedule[] s = scheds("date BETWEEN @p0 AND @p1 AND acctid IN (SELECT acctid FROM recall)" + NOTCANCELLED + " ORDER BY date, time", d1, d2);
            RecallReport[] ret = new RecallReport[s.Length];
            for (int i = 0; i < s.Length; i++)
                ret[i] = new RecallReport(getPatient(s[i].acctid), s[i]);
            return ret;
        }

        public RecallTemplate[] getRecallTemplates()
        {
            // type is read as an int and narrowed to short for the constructor.
            return (RecallTemplate[])query("SELECT * FROM recalltemplate ORDER BY tempid", rs => new RecallTemplate(getInt(rs, "tempid"), (short)getInt(rs, "type"),
                getStr(rs, "xml"))).ToArray(typeof(RecallTemplate));
        }

        /// <summary>
        /// Creates (tempid 0, which then gets the new id) or updates a recall template.
        /// </summary>
        public bool createRecallTemplate(RecallTemplate rt)
        {
            // A nonzero tempid only updates; false means no row had that id.
            if (rt.tempid != 0)
                return exec("UPDATE recalltemplate SET type=@p0, xml=@p1 WHERE tempid=@p2", rt.type, rt.xml, rt.tempid) > 0;
            rt.tempid = insert("INSERT INTO recalltemplate (type, xml) VALUES (@p0, @p1)", rt.type, rt.xml);
            return true;
        }

        public bool deleteRecallTemplate(RecallTemplate rt)
        {
            return exec("DELETE FROM recalltemplate WHERE tempid=@p0", rt.tempid) > 0;
        }

        /// <summary>
        /// Whom to call: appointments between d1 and d2 not yet confirmed (type 1) and between d3 and d4
        /// to remind of (type 2); frame records not yet dispensed and contact orders of the first range
        /// (types 3, 5) and of the second (types 4, 6) when asked for.
        /// </summary>
        public PhoneCallReport[] getPatNot(java.sql.Date d1, java.sql.Date d2, bool frames, bool contacts, java.sql.Date d3, java.sql.Date d4, bool frames_tb, bool contacts_tb)
        {
            // Both ranges add to one list, with first-range rows before second-range rows.
            // addPatNot returns at once for a range with a null date, so either range can be left
            // out.
            ArrayList al = new ArrayList();
            addPatNot(al, d1, d2, 1, frames, contacts);
            addPatNot(al, d3, d4, 2, frames_tb, contacts_tb);
            return (PhoneCallReport[])al.ToArray(typeof(PhoneCallReport));
        }

        private void addPatNot(ArrayList al, java.sql.Date d1, java.sql.Date d2, int type, bool frames, bool contacts)
        {
            if (d1 == null || d2 == null)
                return;
            // An appointment needs a patient (acctid>0) and must not be cancelled. For type 1 only
            // unconfirmed appointments are listed; type 2 lists them all.
            foreach (Schedule s in getAllScheds(d1, d2, 0))
                if (s.acctid > 0 && !s.cancelled && (type == 2 || !s.confirmed))
                    al.Add(new PhoneCallReport(type, getPatient(s.acctid), s, null, null));
            // Frame rows get type+2 and contact rows type+4: 3 and 5 for the first range, 4 and 6
            // for the second. A frame record that has a dispday is skipped.
            if (frames)
                foreach (FramePageData fpd in getFramesPage(0, d1, d2, null, false))
                    if (fpd.dispday == null)
                        al.Add(new PhoneCallReport(type + 2, getPatient(fpd.acctid), null, fpd, null));
            if (contacts)
                foreach (ContactOrder co in getContOrders(-1, d1, d2, null))
                    al.Add(new PhoneCallReport(type + 4, getPatient(co.acctid), null, null, co));
        }
    }
}
