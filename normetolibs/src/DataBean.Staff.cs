/*
 * Keeps the staff-side records of the practice: patient comments, alerts, daily reminders,
 * employees and the user action log. Reads go through shared mappers such as readComment and
 * readEmp, and some filters are built into the SQL text from fixed arrays or optional arguments.
 * Reminders use two tables: reminder holds one-off and recurring entries, and reminder_hidden
 * holds the days a recurring one is hidden; getRems combines both for one day. getUserLog
 * assembles its WHERE clause and its parameter list in step, so each added condition brings its
 * own values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MySql.Data.MySqlClient;

namespace normeto.libs
{
    /// <summary>
    /// Comments, alerts, reminders, employees and the user log.
    /// </summary>
    public partial class DataBean
    {
        /// <summary>
        /// Shared row mapper for the comment queries; type is read as a char.
        /// </summary>
        private static Comment readComment(MySqlDataReader rs)
        {
            return new Comment(getInt(rs, "comid"), getInt(rs, "acctid"), getDate(rs, "day"), getStr(rs, "text"), getChar(rs, "type"));
        }

        public Comment[] getComments(int acctid, char type)
        {
            // Wraps the one type in an array so both overloads use the same query.
            return getComments(acctid, new char[] { type });
        }

        // a patient's comments of the types given, oldest first
        public Comment[] getComments(int acctid, char[] types)
        {
            // The types go in as one comma-joined string, and FIND_IN_SET is nonzero when a row's
            // type is among them; comid orders comments of the same day.
            return (Comment[])query("SELECT * FROM comment WHERE acctid=@p0 AND FIND_IN_SET(type, @p1) ORDER BY day, comid", readComment, acctid, String.Join(",", types)).ToArray(typeof(Comment));
        }

        public bool createComment(int acctid, java.sql.Date day, String text, char type)
        {
            return exec("INSERT INTO comment (acctid, day, text, type) VALUES (@p0, @p1, @p2, @p3)", acctid, day, text, type) > 0;
        }

        public bool updateCom(Comment c)
        {
            // Parameters are numbered by argument order, so comid is @p0 even though it appears
            // last in the SQL; only day, text and type change.
            return exec("UPDATE comment SET day=@p1, text=@p2, type=@p3 WHERE comid=@p0", c.comid, c.day, c.text, c.type) > 0;
        }

        public bool createAlert(Alert a)
        {
            // The four page flags choose where the alert is shown, and getAlerts matches against
            // them.
            return exec("INSERT INTO alert (acctid, text, patPage, billPage, schedPage, recPage) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)", a.acctid, a.text, a.patPage, a.billPage, a.schedPage, a.recPage) > 0;
        }

        public bool deleteAlert(Alert a)
        {
            return exec("DELETE FROM alert WHERE alertid=@p0", a.alertid) > 0;
        }

        /// <summary>
        /// Column names indexed by getAlerts' page argument, in the order patient, billing,
        /// schedule, records.
        /// </summary>
        private static readonly String[] PAGES = { "patPage", "billPage", "schedPage", "recPage" };

        /// <summary>
        /// page -1: the alerts created under acctid; page 0-3 (patient, billing, schedule, records): the
        /// patient's and the global (acctid 1) alerts shown on that page.
        /// </summary>
        public Alert[] getAlerts(int acctid, int page)
        {
            // page picks a column from PAGES that is pasted into the SQL, so it must be negative
            // or 0 to 3; a page of 4 or more throws IndexOutOfRangeException. For page 2 the
            // clause reads (acctid=@p0 OR acctid=1) AND schedPage=1.
            String w = page < 0 ? "acctid=@p0" : "(acctid=@p0 OR acctid=1) AND " + PAGES[page] + "=1";
            return (Alert[])query("SELECT * FROM alert WHERE " + w + " ORDER BY alertid", rs => new Alert(getInt(rs, "acctid"), getInt(rs, "alertid"), getStr(rs, "text"), getBoolean(rs, "patPage"), getBoolean(rs, "billPage"), getBoolean(rs, "schedPage"), getBoolean(rs, "recPage")), acctid).ToArray(typeof(Alert));
        }

        /// <summary>
        /// The reminders of a day: its own, earlier ones not yet signed off, and the recurring ones
        /// begun by then and not hidden for the day.
        /// </summary>
        public Reminder[] getRems(java.sql.Date date)
        {
            // recid=0 marks a one-off reminder: the day's own reminders plus earlier ones with no
            // signoff, carried forward until signed off. A nonzero recid marks a recurring
            // reminder, shown on every day from its own day onward unless reminder_hidden has a
            // row for that recid and day; its signoff plays no part.
            return (Reminder[])query("SELECT * FROM reminder r WHERE (recid=0 AND (day=@p0 OR (day<@p0 AND signoff IS NULL))) OR (recid<>0 AND day<=@p0 AND NOT EXISTS (SELECT 1 FROM reminder_hidden h WHERE h.recid=r.recid AND h.day=@p0)) ORDER BY day, remid",
                rs => new Reminder(getInt(rs, "remid"), getDate(rs, "day"), getStr(rs, "text"), getTime(rs, "signoff"), getInt(rs, "soempid"), getInt(rs, "recid")), date).ToArray(typeof(Reminder));
        }

        // a recid other than 0 makes a recurring reminder, its recid becoming its own remid
        public bool createRem(Reminder r)
        {
            // All fields, recid included, are stored first, because the new id must exist before a
            // recurring reminder can point its recid at itself.
            int id = insert("INSERT INTO reminder (day, text, signoff, soempid, recid) VALUES (@p0, @p1, @p2, @p3, @p4)", r.day, r.text, r.signoff, r.soempid, r.recid);
            if (r.recid != 0)
                exec("UPDATE reminder SET recid=remid WHERE remid=@p0", id);
            return id > 0;
        }

        public bool updateRem(Reminder r)
        {
            // recid is not updated here, so a reminder never switches between one-off and
            // recurring.
            return exec("UPDATE reminder SET day=@p1, text=@p2, signoff=@p3, soempid=@p4 WHERE remid=@p0", r.remid, r.day, r.text, r.signoff, r.soempid) > 0;
        }

        public bool deleteRem(int remid)
        {
            return exec("DELETE FROM reminder WHERE remid=@p0", remid) > 0;
        }

        public bool deleteRemRecurring(int recid, java.sql.Date day)
        {
            // Hides one day of a recurring reminder instead of deleting its row; INSERT IGNORE
            // lets the same day be hidden twice without an error.
            return exec("INSERT IGNORE INTO reminder_hidden (recid, day) VALUES (@p0, @p1)", recid, day) >= 0;
        }

        public bool createEmp(Employee e)
        {
            // The employee's details go in as the xml produced by writeXML; only active is stored
            // as a column of its own.
            return exec("INSERT INTO employee (xml, active) VALUES (@p0, @p1)", e.writeXML(), e.active) > 0;
        }

        public bool updateEmp(Employee e)
        {
            return exec("UPDATE employee SET xml=@p1, active=@p2 WHERE empid=@p0", e.empid, e.writeXML(), e.active) > 0;
        }

        // the active employees, or all of them, by last and first name
        public Employee[] getAllEmps(bool activeOnly)
        {
            // Sorting uses tag("xml", "b") and then tag("xml", "c"), both expressions over the
            // stored xml.
            return (Employee[])query("SELECT * FROM employee" + (activeOnly ? " WHERE active=1" : "") + " ORDER BY " + tag("xml", "b") + ", " + tag("xml", "c"), readEmp).ToArray(typeof(Employee));
        }

        private static Employee readEmp(MySqlDataReader rs)
        {
            return new Employee(getInt(rs, "empid"), getStr(rs, "xml"), getBoolean(rs, "active"));
        }

        public Employee getEmployee(int empid)
        {
            return queryOne<Employee>("SELECT * FROM employee WHERE empid=@p0", readEmp, empid);
        }

        // only an employee with no appointments can go
        public bool deleteEmp(int empid)
        {
            // The appointment check sits in the same statement, so false means either no such
            // employee or one who still has schedule rows.
            return exec("DELETE FROM employee WHERE empid=@p0 AND NOT EXISTS (SELECT 1 FROM schedule WHERE empid=@p0)", empid) > 0;
        }

        // the empid of the active doctor of that name, 0 when there is none
        public int checkUser(String last, String first)
        {
            // Also requires tag d to equal '1' alongside the name match. A null result (no match)
            // gives 0, and Convert.ToInt32 accepts whatever integer type scalar returns.
            Object o = scalar("SELECT empid FROM employee WHERE active=1 AND " + tag("xml", "d") + "='1' AND " + tag("xml", "b") + "=@p0 AND " + tag("xml", "c") + "=@p1", last, first);
            return o == null ? 0 : Convert.ToInt32(o);
        }

        public bool addUserLog(int action, int subaction, int empid, String notes, String station, int acctid, short warn)
        {
            // Day and time come from the database server's clock, not the calling station's.
            return exec("INSERT INTO userlog (day, time, station, empid, action, subaction, warn_level, acctid, notes) VALUES (CURDATE(), CURTIME(), @p0, @p1, @p2, @p3, @p4, @p5, @p6)", station, empid, action, subaction, warn, acctid, notes) > 0;
        }

        public String[] getStations()
        {
            return (String[])query("SELECT DISTINCT station FROM userlog WHERE station IS NOT NULL ORDER BY station", rs => getStr(rs, "station")).ToArray(typeof(String));
        }

        // the empids found in the log
        public String[] getUsers()
        {
            // The empid values are returned as strings.
            return (String[])query("SELECT DISTINCT empid FROM userlog ORDER BY empid", rs => getStr(rs, "empid")).ToArray(typeof(String));
        }

        public Help_Log[] getHelpLog()
        {
            return (Help_Log[])query("SELECT * FROM help_log ORDER BY action, subaction", rs => new Help_Log(getInt(rs, "action"), getInt(rs, "subaction"), getStr(rs, "text"))).ToArray(typeof(Help_Log));
        }

        /// <summary>
        /// The log narrowed by each argument given (null, "" or 0 takes all): dates, station, employee,
        /// lowest warning level, patient, and nums, {action} or {action, subaction} pairs any of which matches.
        /// </summary>
        public Userlog[] getUserLog(java.sql.Date sdate, java.sql.Date edate, String station, int user, int security, int acctid, int[][] nums)
        {
            // ps collects the values in the order the conditions are added, and and() both appends
            // them and returns the fragment, so the clause text and the value list stay in step.
            // WHERE 1=1 lets every condition begin with AND.
            List<Object> ps = new List<Object>();
            String w = "WHERE 1=1";
            if (sdate != null)
                w += and(ps, "day >= ?", sdate);
            if (edate != null)
                w += and(ps, "day <= ?", edate);
            if (station != null && station != "")
                w += and(ps, "station = ?", station);
            if (user != 0)
                w += and(ps, "empid = ?", user);
            if (security != 0)
                w += and(ps, "warn_level >= ?", security);
            if (acctid != 0)
                w += and(ps, "acctid = ?", acctid);
            if (nums != null && nums.Length > 0)
            {
                String or = "";
                foreach (int[] n in nums)
                    or += " OR (" + and(ps, n.Length > 1 ? "action = ? AND subaction = ?" : "action = ?", n[0], n.Length > 1 ? n[1] : 0).Substring(5) + ")";
                // Substring(4) drops the first " OR ", so a row passes if any nums entry matches,
                // while the whole group still narrows the other conditions.
                w += " AND (" + or.Substring(4) + ")";
            }
            // logid is read through Convert.ToInt64 because Userlog takes it as a long; warn_level
            // is narrowed to short.
            return (Userlog[])query("SELECT * FROM userlog " + w + " ORDER BY day, time, logid", rs => new Userlog(Convert.ToInt64(rs["logid"]), getDate(rs, "day"), getTime(rs, "time"), getStr(rs, "station"), getInt(rs, "empid"), getInt(rs, "action"), getInt(rs, "subaction"), (short)getInt(rs, "warn_level"), getInt(rs, "acctid"), getStr(rs, "notes")), ps.ToArray()).ToArray(typeof(Userlog));
        }
    }
}
