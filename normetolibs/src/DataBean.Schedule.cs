using System;
using System.Collections;
using MySql.Data.MySqlClient;

namespace normeto.libs
{
    /// <summary>
    /// Appointments (schedule), employee week patterns (empsched) with their day exceptions (empschedday),
    /// and which host has which page of which patient open (connections).
    /// </summary>
    public partial class DataBean
    {
        private const String SCHED = "SELECT * FROM schedule WHERE ";
        private const String NOTCANCELLED = " AND xml NOT LIKE '%<l>1</l>%'";
        private const String CAME = " AND (showed=1 OR signedin=1)";

        /// <summary>
        /// java.sql.ResultSet over a reader, for the data classes that read themselves from one.
        /// </summary>
        private class ReaderResultSet : java.sql.ResultSet
        {
            private readonly MySqlDataReader rs;
            public ReaderResultSet(MySqlDataReader rs) { this.rs = rs; }
            public int getInt(int column) { return DataBean.getInt(rs, rs.GetName(column - 1)); }
            public java.sql.Date getDate(int column) { return DataBean.getDate(rs, rs.GetName(column - 1)); }
            public String getString(int column) { return getStr(rs, rs.GetName(column - 1)); }
        }

        private Schedule[] scheds(String where, params Object[] vals)
        {
            return (Schedule[])query(SCHED + where, rs => new Schedule(getInt(rs, "schedid"), getInt(rs, "acctid"), getDate(rs, "date"), getTime(rs, "time"),
                getInt(rs, "empid"), getBoolean(rs, "showed"), getBoolean(rs, "signedin"), getStr(rs, "xml"), getInt(rs, "reschedid"),
                getBoolean(rs, "signedout"), getBoolean(rs, "leftMessage")), vals).ToArray(typeof(Schedule));
        }

        public Schedule[] getSched(java.sql.Date dt)
        {
            return scheds("date=@p0 ORDER BY empid, time", dt);
        }

        public Schedule[] getSched(java.sql.Date dt, int empid)
        {
            return scheds("date=@p0 AND empid=@p1" + NOTCANCELLED + " ORDER BY time", dt, empid);
        }

        /// <summary>
        /// An employee's appointments between two dates; empid 0 takes every employee's.
        /// </summary>
        public Schedule[] getAllScheds(java.sql.Date d1, java.sql.Date d2, int empid)
        {
            return scheds("date BETWEEN @p0 AND @p1 AND (@p2=0 OR empid=@p2) ORDER BY date, time", d1, d2, empid);
        }

        /// <summary>
        /// Past appointments between two dates the patient neither came to nor cancelled.
        /// </summary>
        public Schedule[] getAllMissingScheds(java.sql.Date d1, java.sql.Date d2)
        {
            return scheds("date BETWEEN @p0 AND @p1 AND date<CURDATE() AND acctid>0 AND showed=0 AND signedin=0" + NOTCANCELLED + " ORDER BY date, time", d1, d2);
        }

        /// <summary>
        /// Creates (schedid 0, which then gets the new id) or updates an appointment.
        /// </summary>
        public bool createSchedule(Schedule s)
        {
            Object[] vals = { s.acctid, s.date, s.time, s.empid, s.showed, s.signedin, s.writeXML(), s.reschedid, s.signedout, s.leftMessage, s.schedid };
            if (s.schedid != 0)
                return exec("UPDATE schedule SET acctid=@p0, date=@p1, time=@p2, empid=@p3, showed=@p4, signedin=@p5, xml=@p6, reschedid=@p7, signedout=@p8, leftMessage=@p9 WHERE schedid=@p10", vals) > 0;
            s.schedid = insert("INSERT INTO schedule (acctid, date, time, empid, showed, signedin, xml, reschedid, signedout, leftMessage) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9)", vals);
            return true;
        }

        public bool deleteSched(int schedid)
        {
            return exec("DELETE FROM schedule WHERE schedid=@p0", schedid) > 0;
        }

        /// <summary>
        /// Deletes the appointments of a recurring series from the given date on.
        /// </summary>
        public bool deleteRecurSched(int reschedid, java.sql.Date date)
        {
            return exec("DELETE FROM schedule WHERE reschedid=@p0 AND @p0<>0 AND date>=@p1", reschedid, date) > 0;
        }

        public Schedule[] getExams(int acctid)
        {
            return scheds("acctid=@p0 AND date<=CURDATE()" + CAME + " ORDER BY date DESC, time DESC", acctid);
        }

        public Schedule[] getLastExams(int acctid)
        {
            return scheds("acctid=@p0 AND date<CURDATE()" + CAME + " ORDER BY date DESC, time DESC", acctid);
        }

        public java.sql.Date getLastExam(int acctid)
        {
            Schedule s = first(getLastExams(acctid));
            return s == null ? null : s.date;
        }

        public Schedule[] getNextExams(int acctid)
        {
            return scheds("acctid=@p0 AND date>=CURDATE()" + NOTCANCELLED + " ORDER BY date, time", acctid);
        }

        public Schedule getNextExamSched(int acctid)
        {
            return first(getNextExams(acctid));
        }

        public java.sql.Date getNextExam(int acctid)
        {
            Schedule s = getNextExamSched(acctid);
            return s == null ? null : s.date;
        }

        /// <summary>
        /// The patients with an appointment from today on.
        /// </summary>
        public int[] getAllFutureExams()
        {
            return (int[])query("SELECT DISTINCT acctid FROM schedule WHERE date>=CURDATE()" + NOTCANCELLED, rs => getInt(rs, "acctid")).ToArray(typeof(int));
        }

        public Schedule getApptToday(int acctid)
        {
            return first(scheds("acctid=@p0 AND date=CURDATE()" + NOTCANCELLED + " ORDER BY time", acctid));
        }

        /// <summary>
        /// Today's appointments signed in and not yet signed out.
        /// </summary>
        public Schedule[] getSchedSignedIn()
        {
            return scheds("date=CURDATE() AND signedin=1 AND signedout=0 ORDER BY time");
        }

        private EmpSched[] empScheds(String sql, params Object[] vals)
        {
            return (EmpSched[])query(sql, rs => new EmpSched(new ReaderResultSet(rs)), vals).ToArray(typeof(EmpSched));
        }

        /// <summary>
        /// The week pattern in force on a date (the latest saved on or before it); without one, an
        /// EmpSched with a null day and empty day strings.
        /// </summary>
        public EmpSched getEmpSched(java.sql.Date dt, int empid)
        {
            EmpSched[] es = empScheds("SELECT * FROM empsched WHERE empid=@p0 AND day<=@p1 ORDER BY day DESC LIMIT 1", empid, dt);
            if (es.Length > 0)
                return es[0];
            EmpSched none = new EmpSched(empid, null);
            for (int i = 0; i < 7; i++)
                none.xml[i] = "";
            return none;
        }

        /// <summary>
        /// Every employee's week pattern in force on a date.
        /// </summary>
        public EmpSched[] getEmpScheds(java.sql.Date dt)
        {
            return empScheds("SELECT e.* FROM empsched e JOIN (SELECT empid, MAX(day) day FROM empsched WHERE day<=@p0 GROUP BY empid) m ON e.empid=m.empid AND e.day=m.day ORDER BY e.empid", dt);
        }

        public EmpSched[] getEmpScheds(int empid, java.sql.Date sdate, java.sql.Date edate)
        {
            return empScheds("SELECT * FROM empsched WHERE empid=@p0 AND day BETWEEN @p1 AND @p2 ORDER BY day", empid, sdate, edate);
        }

        public bool updateES(EmpSched emp)
        {
            return exec("REPLACE INTO empsched VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8)", emp.empid, emp.day,
                emp.xml[0], emp.xml[1], emp.xml[2], emp.xml[3], emp.xml[4], emp.xml[5], emp.xml[6]) > 0;
        }

        public bool deleteEmpSched(int empid, java.sql.Date day)
        {
            return exec("DELETE FROM empsched WHERE empid=@p0 AND day=@p1", empid, day) > 0;
        }

        private EmpSchedDay[] days(String where, params Object[] vals)
        {
            return (EmpSchedDay[])query("SELECT * FROM empschedday WHERE " + where, rs => new EmpSchedDay(getInt(rs, "empid"), getDate(rs, "day"), getStr(rs, "dayxml")), vals).ToArray(typeof(EmpSchedDay));
        }

        public EmpSchedDay[] getDayEmpScheds(int empid, java.sql.Date sdate, java.sql.Date edate)
        {
            return days("empid=@p0 AND day BETWEEN @p1 AND @p2 ORDER BY day", empid, sdate, edate);
        }

        public EmpSchedDay[] getDayEmpSched(java.sql.Date dt)
        {
            return days("day=@p0 ORDER BY empid", dt);
        }

        public bool empSchedChangeDay(EmpSchedDay d)
        {
            return exec("REPLACE INTO empschedday VALUES (@p0, @p1, @p2)", d.empid, d.day, d.dayxml) > 0;
        }

        public bool deleteEmpSchedDay(int empid, java.sql.Date day)
        {
            return exec("DELETE FROM empschedday WHERE empid=@p0 AND day=@p1", empid, day) > 0;
        }

        /// <summary>
        /// Warns when another host has this page of the account open (pages stored as setMain stores
        /// them); a page not negative becomes this host's open page.
        /// </summary>
        public String findMain(int page, int acctid, String hostname)
        {
            if (page > -1)
                page++;
            Object other = scalar("SELECT hostname FROM connections WHERE acctid=@p0 AND page=@p1 AND hostname<>@p2", acctid, page, hostname);
            if (page > 0)
                setMain(page, acctid, hostname);
            return other == null ? null : "This account is open on " + other + ".";
        }

        public bool setMain(int page, int acctid, String hostname)
        {
            return exec("REPLACE INTO connections VALUES (@p0, @p1, @p2)", hostname, page, acctid) > 0;
        }

        /// <summary>
        /// One row per host: hostname, page, acctid.
        /// </summary>
        public String[][] getAllConnections()
        {
            return (String[][])query("SELECT * FROM connections ORDER BY hostname", rs => new String[] { getStr(rs, "hostname"), getStr(rs, "page"), getStr(rs, "acctid") }).ToArray(typeof(String[]));
        }

        public bool resetCons()
        {
            exec("DELETE FROM connections");
            return true;
        }
    }
}
