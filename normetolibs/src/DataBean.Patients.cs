/*
 * Serves patient lookups and reports by joining a fixed column list (PATIENT for whole records,
 * PAT for slim listing rows), a WHERE text and the shared name order. Optional filters are added
 * through and(), which appends each condition and its values to one parameter list, so every @pN
 * matches the list position later passed to query. tag() builds the SQL that pulls one tag's value
 * out of the xml column, letting reports test details that are kept only in xml. Family links are
 * shared family_id values issued by the family table. Photos and card images are fetched on their
 * own, so listing queries do not carry their bytes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MySql.Data.MySqlClient;

namespace normeto.libs
{
    /// <summary>
    /// The connection's own queries, patients, family links, photos and insurance cards.
    /// Other patient details live in patient.xml by tag (email AA, chart number AB, newsletter AC,
    /// statements AD, speciality AE, referral AF, insurers aa/ba/ca, contact's last name a).
    /// </summary>
    public partial class DataBean
    {
        /// <summary>
        /// Ends with a space and contains no WHERE, so every text appended to it must begin with
        /// WHERE. The photo column is left out.
        /// </summary>
        private const String PATIENT = "SELECT acctid, family_id, patient_last_name, patient_first_name, patient_middle_name, patient_address1, patient_address2, patient_city, patient_state, patient_zip, patient_sex, patient_suffix, patient_title, patient_home_phone, patient_work_phone, patient_nickname, ssn, birthday, xml, balance, ins_balance, recall_type, active FROM patient ";
        private const String PAT = "SELECT acctid, active, patient_last_name, patient_first_name, patient_middle_name, patient_suffix, patient_nickname, patient_home_phone, birthday FROM patient ";
        /// <summary>
        /// Begins with a space so it can follow a WHERE text directly.
        /// </summary>
        private const String NAMEORDER = " ORDER BY patient_last_name, patient_first_name, patient_middle_name";

        /// <summary>
        /// SQL for the value of a tag in an xml column ('' when absent); case-sensitive, as the tags are.
        /// </summary>
        private static String tag(String col, String t)
        {
            // Prepending an empty tag pair makes a missing tag yield ''. For example, with t "AA"
            // and xml "<x>1</x><AA>abc</AA>", the inner call keeps what follows the last "<AA>",
            // which is "abc</AA>", and the outer call keeps what precedes the first "</AA>", which
            // is "abc". If the xml has no AA, the last "<AA>" is the prepended one, so the value
            // is ''. When the tag occurs twice, the last occurrence wins.
            return "SUBSTRING_INDEX(SUBSTRING_INDEX(CONCAT('<" + t + "></" + t + ">'," + col + "),'<" + t + ">',-1),'</" + t + ">',1)";
        }

        /// <summary>
        /// Returns " AND sql", its ?s naming vals in turn as the next parameters (the last one names any more ?s).
        /// </summary>
        private static String and(List<Object> ps, String sql, params Object[] vals)
        {
            // For example, "birthday >= ?" with an empty list and one value splits into "birthday
            // >= " and ""; the value is added at index 0, giving "birthday >= @p0".
            String[] parts = sql.Split('?');
            String s = parts[0];
            for (int i = 1; i < parts.Length; i++)
            {
                if (i <= vals.Length)
                    ps.Add(vals[i - 1]);
                // Once the values run out, no new value is added, so any further ? reuses the last
                // index. With three ?s and one value, all three become the same @pN.
                s += "@p" + (ps.Count - 1) + parts[i];
            }
            return " AND " + s;
        }

        private static Patient readPatient(MySqlDataReader rs)
        {
            Patient p = new Patient(getInt(rs, "acctid"), getInt(rs, "family_id"), getStr(rs, "patient_last_name"), getStr(rs, "patient_first_name"), getStr(rs, "patient_middle_name"), getStr(rs, "patient_address1"), getStr(rs, "patient_address2"), getStr(rs, "patient_city"), getStr(rs, "patient_state"), getStr(rs, "patient_zip"), getChar(rs, "patient_sex"), getStr(rs, "patient_suffix"), getStr(rs, "patient_title"), getStr(rs, "patient_home_phone"), getStr(rs, "patient_work_phone"), getStr(rs, "patient_nickname"), getStr(rs, "ssn"), getDate(rs, "birthday"), getStr(rs, "xml"), Convert.ToInt64(rs["balance"]), Convert.ToInt64(rs["ins_balance"]), getInt(rs, "recall_type"));
            p.active = getBoolean(rs, "active");
            return p;
        }

        private static Pat readPat(MySqlDataReader rs)
        {
            return new Pat(getInt(rs, "acctid"), getBoolean(rs, "active"), getStr(rs, "patient_last_name"), getStr(rs, "patient_first_name"), getStr(rs, "patient_middle_name"), getStr(rs, "patient_suffix"), getStr(rs, "patient_nickname"), getStr(rs, "patient_home_phone"), getDate(rs, "birthday"));
        }

        private Patient[] patients(String where, List<Object> ps)
        {
            // The list is passed as an array so that each value binds to the @pN given by its
            // position.
            return (Patient[])query(PATIENT + where + NAMEORDER, readPatient, ps.ToArray()).ToArray(typeof(Patient));
        }

        // the highest N of the instances "host-N" logged today on this host; 1 when there is none
        public int getMaxInstance(String hostname)
        {
            // For host "pc" and station "pc-3", LEFT takes 3 characters ("pc-") to match the
            // prefix, and SUBSTRING from position 4 yields "3", which is cast to 3.
            Object o = scalar("SELECT MAX(CAST(SUBSTRING(station, LENGTH(@p0) + 2) AS UNSIGNED)) FROM userlog WHERE day = CURDATE() AND LEFT(station, LENGTH(@p0) + 1) = CONCAT(@p0, '-')", hostname);
            return o == null ? 1 : Convert.ToInt32(o);
        }

        public int runUpdate(String sql)
        {
            return exec(sql);
        }

        /// <summary>
        /// The rows of a query as text, the column names first.
        /// </summary>
        public String[][] runQueryWithHeaders(String sql)
        {
            List<String[]> rows = new List<String[]>();
            // The using blocks close the reader and the connection even if reading throws.
            using (MySqlConnection conn = getConnection())
            using (MySqlDataReader rs = new MySqlCommand(sql, conn).ExecuteReader())
            {
                // The header row is added before any Read, so the result holds at least one row
                // even when the query returns none.
                String[] head = new String[rs.FieldCount];
                for (int i = 0; i < head.Length; i++)
                    head[i] = rs.GetName(i);
                rows.Add(head);
                while (rs.Read())
                {
                    String[] row = new String[rs.FieldCount];
                    for (int i = 0; i < row.Length; i++)
                        row[i] = rs.IsDBNull(i) ? null : rs[i] is DateTime ? ((DateTime)rs[i]).ToString("yyyy-MM-dd HH:mm:ss") : rs[i].ToString();
                    rows.Add(row);
                }
            }
            return rows.ToArray();
        }

        public java.sql.Timestamp getCurrentTime()
        {
            // The time comes from the database server's clock, to the whole second, not from the
            // local machine.
            return java.sql.Timestamp.valueOf(((DateTime)scalar("SELECT NOW()")).ToString("yyyy-MM-dd HH:mm:ss"));
        }

        public Patient getPatient(int acctid)
        {
            return queryOne<Patient>(PATIENT + "WHERE acctid=@p0", readPatient, acctid);
        }

        public int getAcctidFromInvoice(int invoiceid)
        {
            Object o = scalar("SELECT acctid FROM invoice WHERE invoiceid=@p0", invoiceid);
            return o == null ? 0 : Convert.ToInt32(o);
        }

        /// <summary>
        /// Pats in Patient.getName order: the active ones (or all), or all changed since a time.
        /// </summary>
        public ArrayList getAllPats(bool active_and_inactive, java.sql.Timestamp since)
        {
            // When since is given the active flag is ignored, so inactive patients changed since
            // then are included as well.
            ArrayList l = since != null ? query(PAT + "WHERE last_update >= @p0", readPat, since) : query(PAT + (active_and_inactive ? "" : "WHERE active=1"), readPat);
            // Sorting happens in memory, ignoring case, by Patient.getName rather than in SQL.
            l.Sort(Comparer<Object>.Create((a, b) => String.Compare(Patient.getName((Pat)a), Patient.getName((Pat)b), true)));
            return l;
        }

        public bool updatePat(Patient p)
        {
            // family_id, balance, ins_balance and active are not written here; addPatToLink,
            // updateLink, createLink and setPatActive change the link and the flag.
            return exec("UPDATE patient SET patient_last_name=@p1, patient_first_name=@p2, patient_middle_name=@p3, patient_address1=@p4, patient_address2=@p5, patient_city=@p6, patient_state=@p7, patient_zip=@p8, patient_sex=@p9, patient_suffix=@p10, patient_title=@p11, patient_home_phone=@p12, patient_work_phone=@p13, patient_nickname=@p14, ssn=@p15, birthday=@p16, xml=@p17, recall_type=@p18 WHERE acctid=@p0",
                p.acctid, p.patient_last_name, p.patient_first_name, p.patient_middle_name, p.patient_address1, p.patient_address2, p.patient_city, p.patient_state, p.patient_zip, p.patient_sex, p.patient_suffix, p.patient_title, p.patient_home_phone, p.patient_work_phone, p.patient_nickname, p.ssn, p.birthday, p.xml, p.recall_type) > 0;
        }

        public int createPat(Patient p)
        {
            // created is set to the server's current day, and getPatReferral filters on it.
            return insert("INSERT INTO patient (family_id, patient_last_name, patient_first_name, patient_middle_name, patient_address1, patient_address2, patient_city, patient_state, patient_zip, patient_sex, patient_suffix, patient_title, patient_home_phone, patient_work_phone, patient_nickname, ssn, birthday, xml, balance, ins_balance, recall_type, created) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15, @p16, @p17, @p18, @p19, @p20, CURDATE())",
                p.family_id, p.patient_last_name, p.patient_first_name, p.patient_middle_name, p.patient_address1, p.patient_address2, p.patient_city, p.patient_state, p.patient_zip, p.patient_sex, p.patient_suffix, p.patient_title, p.patient_home_phone, p.patient_work_phone, p.patient_nickname, p.ssn, p.birthday, p.xml, p.balance, p.ins_balance, p.recall_type);
        }

        public bool setPatActive(int acctid, bool active)
        {
            return exec("UPDATE patient SET active=@p1 WHERE acctid=@p0", acctid, active) > 0;
        }

        // the name, or with number the home phone as "(area) prefix-line"
        public String getPatNameNumber(int acctid, bool number)
        {
            ArrayList l = query(PAT + "WHERE acctid=@p0", readPat, acctid);
            // A missing patient gives this text instead of null, whichever of name or number was
            // asked for.
            if (l.Count == 0)
                return "Patient Not Found";
            Pat p = (Pat)l[0];
            return number ? "(" + Patient.getAreaCode(p.phone) + ") " + Patient.getPhoneNum(p.phone) : Patient.getName(p);
        }

        public java.sql.Date getPatBday(int acctid)
        {
            return queryOne<java.sql.Date>("SELECT birthday FROM patient WHERE acctid=@p0", rs => getDate(rs, "birthday"), acctid);
        }

        public int findLink(int acctid)
        {
            Object o = scalar("SELECT family_id FROM patient WHERE acctid=@p0", acctid);
            // Returns 0 when the patient is not found, the same value getLinkedPats treats as
            // having no family.
            return o == null ? 0 : Convert.ToInt32(o);
        }

        public bool addPatToLink(int acctid, int link)
        {
            return exec("UPDATE patient SET family_id=@p1 WHERE acctid=@p0", acctid, link) > 0;
        }

        // joins family link2 into link1
        public int updateLink(int link1, int link2)
        {
            // Every member of link2 moves to link1, and link1 is returned whether or not any row
            // changed.
            exec("UPDATE patient SET family_id=@p0 WHERE family_id=@p1", link1, link2);
            return link1;
        }

        public int createLink(int acctid, int acctid2)
        {
            // The empty insert only produces a new family id, which has to exist before both
            // patients are set to it.
            int link = insert("INSERT INTO family VALUES ()");
            exec("UPDATE patient SET family_id=@p0 WHERE acctid IN (@p1, @p2)", link, acctid, acctid2);
            return link;
        }

        public Pat[] getLinkedPats(int family_id)
        {
            // family_id<>0 means that passing 0 returns nothing, instead of every patient without
            // a family.
            return (Pat[])query(PAT + "WHERE family_id=@p0 AND family_id<>0" + NAMEORDER, readPat, family_id).ToArray(typeof(Pat));
        }

        // the patients with an appointment (not cancelled) on day, or from day to eday
        public Patient[] getPats(java.sql.Date day, java.sql.Date eday)
        {
            // A null eday means a single day, because day is then used as both ends of the
            // BETWEEN.
            return patients("WHERE acctid IN (SELECT acctid FROM schedule WHERE date BETWEEN @p0 AND @p1" + NOTCANCELLED + ")", new List<Object> { day, eday ?? day });
        }

        public byte[] getPatPhoto(int acctid)
        {
            return (byte[])scalar("SELECT photo FROM patient WHERE acctid=@p0", acctid);
        }

        // the front and back of the card of insurer 1-3, null when there is none
        public byte[][] getInsCard(int acctid, int index)
        {
            // index is matched against the idx column.
            return queryOne<byte[][]>("SELECT front, back FROM inscard WHERE acctid=@p0 AND idx=@p1", rs => new byte[][] { getBytes(rs, "front"), getBytes(rs, "back") }, acctid, index);
        }

        private static bool any(char c)
        {
            // 'B', a blank, or the default char '\0' each mean no filter for the yes/no and choice
            // parameters of getAllPatsReport.
            return c == 'B' || c == ' ' || c == '\0';
        }

        private static String insurers()
        {
            // The three ?s take a single value in and(), a comma-separated id list, so the tags
            // aa, ba and ca are all tested against the same list. For withINS {3, 7} the list is
            // "3,7", and a patient whose ba is 7 matches.
            return "(FIND_IN_SET(" + tag("xml", "aa") + ", ?) OR FIND_IN_SET(" + tag("xml", "ba") + ", ?) OR FIND_IN_SET(" + tag("xml", "ca") + ", ?))";
        }

        /// <summary>
        /// Active patients born from bday1 to bday2, narrowed by each filter given: a char filter 'B' (or blank)
        /// takes all, 'Y'/'N' for yes/no; diags: a transaction with one of the codes; d1-d2: an appointment,
        /// d5-d6: an invoice in the dates; withINS/withoutINS: having one / none of the insurers.
        /// </summary>
        public Patient[] getAllPatsReport(java.sql.Date bday1, java.sql.Date bday2, char sex, char clSpec, String zip, char newsletter, char statements, String[] diags, java.sql.Date d1, java.sql.Date d2, char validAddress, int[] withINS, int[] withoutINS, java.sql.Date d5, java.sql.Date d6, char valid_email)
        {
            List<Object> ps = new List<Object>();
            // Starting with a full WHERE lets each and() call add " AND ..."; parameters are
            // numbered in the order the filters are met.
            String w = "WHERE active=1";
            if (bday1 != null)
                w += and(ps, "birthday >= ?", bday1);
            if (bday2 != null)
                w += and(ps, "birthday <= ?", bday2);
            if (!any(sex))
                w += and(ps, "patient_sex = ?", sex);
            if (!any(clSpec))
                w += and(ps, tag("xml", "AE") + " = ?", clSpec);
            if (zip != null && zip != "")
                w += and(ps, "patient_zip LIKE CONCAT(?, '%')", zip);
            if (!any(newsletter))
                w += and(ps, "IF(" + tag("xml", "AC") + "='Y','Y','N') = ?", newsletter);
            if (!any(statements))
                w += and(ps, "IF(" + tag("xml", "AD") + "='Y','Y','N') = ?", statements);
            if (diags != null && diags.Length > 0)
                w += and(ps, "acctid IN (SELECT acctid FROM trans WHERE FIND_IN_SET(" + tag("xml", "k") + ", ?) OR FIND_IN_SET(" + tag("xml", "l") + ", ?) OR FIND_IN_SET(" + tag("xml", "m") + ", ?) OR FIND_IN_SET(" + tag("xml", "n") + ", ?))", String.Join(",", diags));
            if (d1 != null && d2 != null)
                w += and(ps, "acctid IN (SELECT acctid FROM schedule WHERE date BETWEEN ? AND ?)", d1, d2);
            if (!any(validAddress))
                w += and(ps, "IF(IFNULL(patient_address1,'')<>'' AND IFNULL(patient_city,'')<>'' AND IFNULL(patient_state,'')<>'' AND IFNULL(patient_zip,'')<>'','Y','N') = ?", validAddress);
            if (withINS != null && withINS.Length > 0)
                w += and(ps, insurers(), String.Join(",", withINS));
            if (withoutINS != null && withoutINS.Length > 0)
                w += and(ps, "NOT " + insurers(), String.Join(",", withoutINS));
            if (d5 != null && d6 != null)
                w += and(ps, "acctid IN (SELECT acctid FROM invoice WHERE day BETWEEN ? AND ?)", d5, d6);
            if (!any(valid_email))
                w += and(ps, "IF(" + tag("xml", "AA") + " LIKE '%_@_%._%','Y','N') = ?", valid_email);
            return patients(w, ps);
        }

        // the patients owing money, or with credit those in credit
        public Patient[] getPatientPastDue(bool credit)
        {
            // A zero balance matches neither case.
            return patients(credit ? "WHERE balance < 0" : "WHERE balance > 0", new List<Object>());
        }

        // the patients added from sdate to edate that name who referred them
        public Patient[] getPatReferral(java.sql.Date sdate, java.sql.Date edate)
        {
            // BETWEEN includes both days; a missing AF tag yields '' and so excludes the patient.
            return patients("WHERE created BETWEEN @p0 AND @p1 AND " + tag("xml", "AF") + "<>''", new List<Object> { sdate, edate });
        }

        /// <summary>
        /// Patients whose fields begin with the text given (chart number and account exact; phone a LIKE
        /// pattern on either phone).
        /// </summary>
        public Pat[] getPatients(String lastname, String firstname, String contact, String patcnumber, String phone, String acctid, String email, String zip)
        {
            List<Object> ps = new List<Object>();
            // 1=1 lets every filter, the first included, be added with and() as " AND ...".
            String w = "WHERE 1=1";
            if (lastname != null)
                w += and(ps, "patient_last_name LIKE CONCAT(?, '%')", lastname.Trim());
            if (firstname != null)
                w += and(ps, "patient_first_name LIKE CONCAT(?, '%')", firstname.Trim());
            if (contact != null)
                w += and(ps, tag("xml", "a") + " LIKE CONCAT(?, '%')", contact.Trim());
            if (patcnumber != null)
                w += and(ps, tag("xml", "AB") + " = ?", patcnumber.Trim());
            if (phone != null)
                w += and(ps, "(patient_home_phone LIKE ? OR patient_work_phone LIKE ?)", phone);
            if (acctid != null)
                w += and(ps, "acctid = ?", acctid.Trim());
            if (email != null)
                w += and(ps, tag("xml", "AA") + " LIKE CONCAT(?, '%')", email.Trim());
            if (zip != null)
                w += and(ps, "patient_zip LIKE CONCAT(?, '%')", zip.Trim());
            return (Pat[])query(PAT + w + NAMEORDER, readPat, ps.ToArray()).ToArray(typeof(Pat));
        }

        // acctid, last and first name of every active patient
        public String[][] getAllPatsTiny()
        {
            return (String[][])query("SELECT acctid, patient_last_name, patient_first_name FROM patient WHERE active=1" + NAMEORDER, rs => new String[] { getStr(rs, "acctid"), getStr(rs, "patient_last_name"), getStr(rs, "patient_first_name") }).ToArray(typeof(String[]));
        }
    }
}
