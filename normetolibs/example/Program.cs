using System;
using normeto.libs;

namespace normeto.example
{
    /// <summary>
    /// The library's example: opens the local practice database (database name as the first argument,
    /// default normeto), adds a patient and an appointment for today, prints today's schedule.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            if (!System.IO.File.Exists("insight.ini"))
                System.IO.File.WriteAllText("insight.ini", "DataSource=127.0.0.1\r\n");
            NORMETOAdmin admin = new NORMETOAdmin(args.Length > 0 ? args[0] : "normeto", "normeto", "normeto", "127.0.0.1", null);
            Patient pat = new Patient();
            pat.patient_last_name = "Example";
            pat.patient_first_name = "Ann";
            pat.active = true;
            int acctid = admin.createPatient(pat);
            java.sql.Date today = admin.getCurrentDate();
            admin.updateSched(new Schedule(0, acctid, today, java.sql.Time.valueOf("10:30:00"), 30, 0, "Example appointment", false, "Exam", false, false, null, 0, false, false, false, false, 0));
            Console.WriteLine("Schedule for " + today);
            foreach (Schedule s in admin.getSchedd(today))
                Console.WriteLine(s.time + "  " + s.duration + " min  " + admin.getPatientName(s.acctid) + "  " + s.notes);
        }
    }
}
