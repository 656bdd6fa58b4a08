/*
 * Tests employee work schedules and appointments against the shared database, using random
 * employee and account ids and 2030 dates so that other rows do not match. Pattern builds a weekly
 * EmpSched whose seven slots all hold one day text, starting from a given date. Appt saves an
 * appointment and relies on updateSched to fill in schedid, which Mine then uses to pick the
 * test's own row out of the list a query returns. Later sections change saved rows and save them
 * again, so the order of steps inside each fact matters.
 */
using System;
using System.Linq;
using normeto.libs;
using Xunit;
using SqlDate = java.sql.Date;
using SqlTime = java.sql.Time;

namespace normeto.tests
{
    /// <summary>
    /// L6 employee work schedules and L7 appointments, through NORMETOAdmin on the local database.
    /// </summary>
    public class LibScheduleTests
    {
        static readonly Random rnd = new Random();
        /// <summary>
        /// Ids run from 100,000,000 to 999,999,999, well apart from small ids.
        /// </summary>
        static int Id() { return 100000000 + rnd.Next(900000000); }
        static SqlDate D(string s) { return SqlDate.valueOf(s); }
        static SqlDate Today(int add = 0) { return NORMETOAdmin.convertDTtoSQL(DateTime.Today.AddDays(add)); }

        /// <summary>
        /// Times are "HH:mm:ss" strings, and lmin is the lunch length in minutes.
        /// </summary>
        static string Day(string s, string e, string l, int lmin)
        {
            return EmpSched.makeDayXML(SqlTime.valueOf(s), SqlTime.valueOf(e), SqlTime.valueOf(l), lmin);
        }

        static EmpSched Pattern(int empid, string day, string dayxml)
        {
            // The pattern is in force from this date until a later pattern for the same employee
            // starts.
            EmpSched es = new EmpSched(empid, D(day));
            for (int i = 0; i < 7; i++)
                es.xml[i] = dayxml;
            return es;
        }

        static Schedule Appt(NORMETOAdmin a, int acctid, int empid, SqlDate d, string time, int dur, int reschedid = 0)
        {
            Schedule s = new Schedule(0, acctid, d, SqlTime.valueOf(time), dur, empid, "n", false, "Exam", false, false, null, reschedid, false, false, false, false, 0);
            Assert.True(a.updateSched(s));
            return s;
        }

        static Schedule Mine(Schedule[] list, Schedule s) { return list.Single(x => x.schedid == s.schedid); }

        [Fact]
        public void L6_WorkSchedules()
        {
            NORMETOAdmin a = Common.Admin();
            int emp = Id();
            string nine = Day("09:00:00", "17:00:00", "12:00:00", 60), eight = Day("08:00:00", "12:00:00", "10:00:00", 15);
            Assert.True(a.updateEmpSched(Pattern(emp, "2030-05-01", nine)));
            // 2030-06-04 is a Tuesday, which is slot 2, and it is covered by the pattern from
            // 2030-05-01.
            Assert.Equal(nine, a.getEmpSched(emp, D("2030-06-04")).xml[2]);
            Assert.True(a.empSchedChangeDay(new EmpSchedDay(emp, D("2030-06-03"), eight)));
            // A single-day change on Monday 06-03 overrides the weekly pattern, so that day starts
            // at 8:00.
            Assert.Equal("8:00AM", EmpSched.getStringFromTime(a.getEmpSchedd(emp, D("2030-06-03")).getsTime()));
            Assert.Equal(eight, a.getEmpSchedd(D("2030-06-03")).Single(d => d.empid == emp).dayxml);
            // The next day has no change of its own and falls back to the weekly pattern.
            Assert.Equal(nine, a.getEmpSchedd(D("2030-06-04")).Single(d => d.empid == emp).dayxml);
            Assert.Equal("2030-06-04", a.getEmpSchedd(emp, D("2030-06-04")).day.ToString());
            // A single pattern and a single day change exist for the year, because the day change
            // is not stored as a pattern.
            Assert.Single(a.getEmpScheds(emp, D("2030-01-01"), D("2030-12-31")));
            Assert.Single(a.getEmpSchedDays(emp, D("2030-01-01"), D("2030-12-31")));
            Assert.True(a.deleteEmpSchedDay(emp, D("2030-06-03")));
            Assert.True(a.deleteEmpSched(emp, D("2030-05-01")));
            Assert.Empty(a.getEmpScheds(emp, D("2030-01-01"), D("2030-12-31")));
            Assert.Empty(a.getEmpSchedDays(emp, D("2030-01-01"), D("2030-12-31")));
        }

        [Fact]
        public void L7_Appointments()
        {
            NORMETOAdmin a = Common.Admin();
            int acct = Id(), emp = Id();
            Schedule s = Appt(a, acct, emp, D("2030-06-04"), "10:15:00", 45);
            Assert.NotEqual(0, s.schedid);
            // The appointment is found by its date and then picked out by the schedid that saving
            // set.
            Schedule got = Mine(a.getSchedd(D("2030-06-04")), s);
            Assert.Equal(new object[] { acct, emp, "10:15:00", 45, "n", "Exam" }, new object[] { got.acctid, got.empid, got.time.ToString(), got.duration, got.notes, got.type });
            got.time = SqlTime.valueOf("11:00:00");
            got.confirmed = true;
            Assert.True(a.updateSched(got));
            // The week starting Sunday 2030-06-02 contains the appointment, which is found again
            // after the update changed it.
            got = Mine(a.getWeeklySchedule(D("2030-06-02"), emp), s);
            Assert.True(got.confirmed && got.time.ToString() == "11:00:00");
            Mine(a.getMonthlySchedule(D("2030-06-01"), emp), s);
            // empid 0 still finds this appointment even though its empid is random.
            Mine(a.getAllScheds(D("2030-06-04"), D("2030-06-04"), 0), s);
            Assert.Empty(a.getWeeklySchedule(D("2030-06-09"), emp));
            Assert.True(a.deleteSched(got));
            Assert.DoesNotContain(a.getSchedd(D("2030-06-04")), x => x.schedid == s.schedid);
        }

        [Fact]
        public void EmpSchedInForceNoneAndDayExceptions()
        {
            NORMETOAdmin a = Common.Admin();
            int emp = Id();
            string A = Day("09:00:00", "17:00:00", "12:00:00", 60), B = Day("08:00:00", "12:00:00", "10:00:00", 15), C = Day("13:00:00", "18:00:00", "15:00:00", 30);
            a.updateEmpSched(Pattern(emp, "2030-05-01", A));
            a.updateEmpSched(Pattern(emp, "2030-06-05", B));
            // Before any pattern begins, the result has a null day and seven empty slots instead
            // of being null.
            EmpSched none = a.getEmpSched(emp, D("2030-04-30"));
            Assert.True(none.day == null && none.isEmpty() && none.xml.All(x => x == ""));
            Assert.Equal("", a.getEmpSchedd(emp, D("2030-04-30")).dayxml);
            Assert.Equal("2030-05-01", a.getEmpSched(emp, D("2030-06-04")).day.ToString());
            Assert.Equal("2030-06-05", a.getEmpSched(emp, D("2030-06-05")).day.ToString());
            a.empSchedChangeDay(new EmpSchedDay(emp, D("2030-06-03"), C));
            // week of Sunday 2030-06-02: old pattern to Tuesday (Monday changed), new from Wednesday
            Assert.Equal(new[] { A, C, A, B, B, B, B }, a.getEmpSchedWeek(emp, D("2030-06-04")).xml);
            Assert.Equal(C, a.getEmpSchedd(emp, D("2030-06-03")).dayxml);
        }

        /// <summary>
        /// The day runs 9:00 to 12:00 with lunch from 10:00 to 10:30, and the search steps in
        /// 15-minute units.
        /// </summary>
        [Fact]
        public void SearchSchedFreeSlotsAroundLunchAndAppointments()
        {
            NORMETOAdmin a = Common.Admin();
            int emp = Id();
            a.updateEmpSched(Pattern(emp, "2030-05-01", Day("09:00:00", "12:00:00", "10:00:00", 30)));
            Appt(a, Id(), emp, D("2030-06-04"), "09:00:00", 20);
            Schedule cancelled = Appt(a, Id(), emp, D("2030-06-04"), "11:00:00", 30);
            cancelled.cancelled = true;
            // The cancelled 11:00 appointment does not block its time in the search.
            a.updateSched(cancelled);
            bool[] tuesday = new bool[7];
            tuesday[2] = true;
            Schedule[] free = a.getSearchSched(emp, D("2030-06-04"), 30, tuesday, 15);
            // The 9:00–9:20 booking moves the first start to the next 15-minute mark, 9:30, which
            // lasts until lunch (30 min). After lunch, 10:30 to 12:00 is free (90 min), and the
            // next Tuesday is free from 9:00 to lunch (60 min).
            Assert.Equal(new[] { "2030-06-04 09:30:00 30", "2030-06-04 10:30:00 90", "2030-06-11 09:00:00 60" },
                free.Take(3).Select(f => f.date + " " + f.time + " " + f.duration));
            // Asking for 45 minutes skips the 30-minute gap and starts at 10:30.
            Assert.Equal("10:30:00", a.getSearchSched(emp, D("2030-06-04"), 45, tuesday, 15)[0].time.ToString());
        }

        [Fact]
        public void SignInStampsTimeAndSignOutAddsMinutes()
        {
            NORMETOAdmin a = Common.Admin();
            Schedule s = Appt(a, Id(), Id(), Today(), "08:00:00", 15);
            s.signedin = true;
            a.updateSched(s);
            Schedule got = Mine(a.getSchedSignedIn(), s);
            // Saving with signedin set stamps the sign-in time.
            Assert.NotNull(got.signedinTime);
            Assert.Equal(s.schedid, a.getApptToday(s.acctid).schedid);
            got.signedout = true;
            a.updateSched(got);
            got = Mine(a.getSchedd(Today()), s);
            // Signing out clears signedinTime and stores the minutes since sign-in. Here only
            // seconds pass, yet the value is 1 or 2.
            Assert.True(got.signedinTime == null && got.signedoutMin >= 1 && got.signedoutMin <= 2);
            Assert.DoesNotContain(a.getSchedSignedIn(), x => x.schedid == s.schedid);
        }

        [Fact]
        public void DeleteRecurSchedRemovesSeriesFromDate()
        {
            NORMETOAdmin a = Common.Admin();
            int emp = Id(), series = Id();
            // The series id is passed as reschedid, linking these three appointments together.
            Schedule first = Appt(a, Id(), emp, D("2030-07-01"), "09:00:00", 15, series);
            Schedule second = Appt(a, Id(), emp, D("2030-07-08"), "09:00:00", 15, series);
            Appt(a, Id(), emp, D("2030-07-15"), "09:00:00", 15, series);
            Schedule single = Appt(a, Id(), emp, D("2030-07-15"), "10:00:00", 15);
            // Deleting from the second appointment removes it and the later one in the same
            // series, and keeps the earlier one and the unrelated single appointment.
            Assert.True(a.deleteRecurSched(second));
            Assert.Equal(new[] { first.schedid, single.schedid }, a.getAllScheds(D("2030-07-01"), D("2030-07-31"), emp).Select(x => x.schedid));
            // An appointment with reschedid 0 is not part of a series, so the call returns false
            // and deletes nothing.
            Assert.False(a.deleteRecurSched(single));
            Assert.Equal(2, a.getAllScheds(D("2030-07-01"), D("2030-07-31"), emp).Length);
        }

        [Fact]
        public void ExamsPastNextAndMissing()
        {
            NORMETOAdmin a = Common.Admin();
            int acct = Id(), emp = Id();
            Schedule came = Appt(a, acct, emp, Today(-20), "09:00:00", 15);
            came.showed = true;
            a.updateSched(came);
            Schedule missed = Appt(a, acct, emp, Today(-10), "09:00:00", 15);
            Schedule cancelled = Appt(a, acct, emp, Today(5), "09:00:00", 15);
            cancelled.cancelled = true;
            a.updateSched(cancelled);
            Schedule next = Appt(a, acct, emp, Today(10), "09:00:00", 15);
            Appt(a, acct, emp, Today(30), "09:00:00", 15);
            // Only the appointment marked as showed counts as an exam; the missed one is not
            // counted.
            Assert.Equal(new[] { came.schedid }, a.getExams(acct).Select(x => x.schedid));
            Assert.Equal(new[] { came.schedid }, a.getLastExams(acct).Select(x => x.schedid));
            Assert.Equal(Today(-20).ToString(), a.getLastExam(acct).ToString());
            // The cancelled appointment at +5 days is skipped, so the next exam is the one at +10.
            Assert.Equal(Today(10).ToString(), a.getNextExam(acct).ToString());
            Assert.Equal(next.schedid, a.getNextExamSched(acct).schedid);
            // The two appointments that are still active in the future are returned, and the
            // cancelled one is not.
            Assert.Equal(2, a.getNextExams(acct).Length);
            Assert.Null(a.getApptToday(acct));
            Assert.Contains(a.getWeeklyMissingScheds(Today(-12)), x => x.schedid == missed.schedid);
            // The appointment that showed is not reported as missing.
            Assert.DoesNotContain(a.getWeeklyMissingScheds(Today(-22)), x => x.schedid == came.schedid);
            int none = Id();
            // An account with no appointments gets null from all three lookups.
            Assert.True(a.getNextExam(none) == null && a.getLastExam(none) == null && a.getNextExamSched(none) == null);
        }

        [Fact]
        public void FindMainWarnsOfSamePageOnOtherHost()
        {
            NORMETOAdmin a = Common.Admin();
            int acct = Id();
            string other = "host-" + Id();
            // Adds a connection row for another host showing page 1 open for this account.
            a.runUpdate("REPLACE INTO connections VALUES ('" + other + "', 1, " + acct + ")");
            // For this page and account the returned text names the other host, and for page 1 the
            // result is null.
            Assert.Contains(other, a.findMain(0, acct));
            Assert.Null(a.findMain(1, acct));
            Assert.True(a.setMain(-1, acct));
            Assert.Contains(a.getAllConnections(), c => c[0] == other && c[1] == "1" && c[2] == acct.ToString());
            // setMain records this machine's own row with page -1.
            Assert.Contains(a.getAllConnections(), c => c[0] == Environment.MachineName && c[1] == "-1");
            Assert.True(a.resetCons());
            // resetCons removes the other host's row.
            Assert.DoesNotContain(a.getAllConnections(), c => c[0] == other);
        }
    }
}
