/*
 * Puts the client's database access behind one object. Almost every public method forwards to a
 * DataBean built in the constructor, and most writes first record an audit entry through
 * addUserLog, tagged with the current employee and this station's hostname. The constructor must
 * run to completion before any other call, because it finds the local ini file, creates the
 * DataBean and fixes the hostname that logging, findMain and setMain depend on. Some helpers keep
 * state or compute locally: an optional in-memory patient list that getAllPats refreshes in steps,
 * DateTime and java.sql conversions, money formatting, free-slot search, ini reading and
 * rewriting, CSV splitting and recursive WinForms control helpers. Web-related calls go through a
 * CrystalBean that is built on first use and shares the same DataBean.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Drawing;
using System.Text;
using System.ComponentModel;

namespace normeto.libs {
  /// <summary>
  /// NORMETOAdmin - object which allows for 1 point of access to database interaction.
  /// </summary>
  public partial class NORMETOAdmin {
    /// <summary>
    /// ArrayList of Pat - cache of patients which are received only when user logs in </summary>
    public ArrayList pats;
    /// <summary>
    /// Company - Company object which holds company information </summary>
    public Company company;
    /// <summary>
    /// boolean setting for debug mode or not.  If true, additional messages may be displayed to user </summary>
    public bool debug;
    /// <summary>
    /// Every database call goes through this DataBean. It stays null when the constructor returns
    /// early for lack of a data source, and isConnected reports exactly that.
    /// </summary>
    private DataBean data;
    /// <summary>
    /// set if it want to use memory for patient data access </summary>
    public bool memory;
    /// <summary>
    /// Path of the local ini file chosen by the constructor, either in the working directory or in
    /// the system directory. getIniValue and setIniValue both read this path.
    /// </summary>
    private string inifile;
    /// <summary>
    /// started - if the connection has started(true) or not (false) </summary>
    public bool started;
    /// <summary>
    /// Station name written into every user log row and passed to findMain and setMain. The
    /// constructor may append a numeric suffix so that several instances on one machine get
    /// different names.
    /// </summary>
    private string hostname;
    /// <summary>
    /// Created on first use by getCbean. Methods that use cbean directly call getCbean first, so
    /// the field is never read while still null.
    /// </summary>
    private CrystalBean cbean;
    /// <summary>
    /// Handed to CrystalBean when it is first created. Assigning a new string here afterwards does
    /// not change the reference that instance already received.
    /// </summary>
    public string version = "2.3.2";
    /// <summary>
    /// log_level - Level of Debug information: 0 log off, 1-standard information, 2-important events only 3-critical events only, 4-only information for developers to correct bugs </summary>
    public int log_level = 1;
    /// <summary>
    /// Maintenance pack version number </summary>
    private string mpversion;
    /// <summary>
    /// Last time that the patients were checked for update </summary>
    private java.sql.Timestamp last_update;
    /// <summary>
    /// holds the last logged in employee </summary>
    public Employee currentEmp;
    /// <summary>
    /// Constructor - sets default values and connects to sql
    /// </summary>
    /// <param name="Database"> database to connect to </param>
    /// <param name="UserID"> userid to connect to sql </param>
    /// <param name="Password"> password to connect to sql </param>
    public NORMETOAdmin(string Database, string UserID, string Password) : this(Database, UserID, Password, null, null) {}
    /// <summary>
    /// Constructor - sets default values and connects to sql
    /// </summary>
    /// <param name="Database"> database to connect to </param>
    /// <param name="UserID"> userid to connect to sql </param>
    /// <param name="Password"> password to connect to sql </param>
    public NORMETOAdmin(string Database, string UserID, string Password, string DataSource, string mpversion) {
      this.mpversion = mpversion;
      try {
        // The ini file in the current working directory takes priority. The system directory is
        // used only when that file is absent.
        if (System.IO.File.Exists("insight.ini")) {
          inifile = "insight.ini";
        } else {
          string windir = Environment.SystemDirectory;
          inifile = windir+"\\insight.ini";
          // A missing file is reported and then created empty. Later getIniValue calls then find a
          // file but get null for every key, and setIniValue can append to it.
          if (!System.IO.File.Exists(inifile)) {
            MessageBox.Show("Server Not Found.", "Missing INI File");
            System.IO.File.Create(inifile).Close();
          }
        }
        // An explicit DataSource argument wins over the ini file's DataSource line. The
        // three-argument constructor always passes null, so it always reads the ini file.
        if (DataSource == null) {
          DataSource = getIniValue("DataSource");
        }
        // With no data source at all the constructor stops here. data stays null, started stays
        // false and no startup log entry is written, so callers should check isConnected before
        // using any other method.
        if (DataSource == null) {
          MessageBox.Show("Unable to Connect to Database... Make sure the server is on add/or try changing the server configuration", "Unable to Connect to Database");
          return;
        }
        // started is set only after the connection object has been built, so it never reports true
        // while data is null.
        data = new DataBean(DataSource, Database, UserID, Password);
        started = true;
        // The machine name must be set before the addUserLog call below, because every log row
        // records it.
        hostname = Environment.MachineName;
        try {
          // When more than one process with the name passed here is running, the hostname gets a
          // suffix one above an instance number. Example: machine name PC with two such processes
          // and getMaxInstance returning 1 gives instance 2 and hostname PC-3. If getMaxInstance
          // returned 4, the hostname would be PC-5.
          Process[] procs = Process.GetProcessesByName("Crystal");
          if (procs.Length > 1) {
            int instance = data.getMaxInstance(hostname);
            if (instance == 1) {
              instance = procs.Length;
            }
            hostname = hostname+"-"+(instance + 1);
          }
        } catch (Exception ex) {
          // A failure while listing processes only costs the suffix. The connection stays open and
          // hostname remains the bare machine name.
          MessageBox.Show("Unable to verify system processes running.  You will be unable to run more than 1 instance of Crystal PM on this computer.", "Error");
        }
        // Startup entry with warn level 2, so it is written when log_level is 1 or 2 and skipped
        // at 0 or 3 and above.
        addUserLog(0, 0, null, 2, 0);
      } catch (Exception e) {
        // Any other exception is shown to the user and swallowed. The object keeps whatever state
        // it had reached, so data may already be set even though no startup entry was logged.
        MessageBox.Show("Error in NORMETOAdmin: "+e, "Error");
      }
    }
    /// <summary>
    /// Executes a manual UPDATE SQL command on the database </summary>
    /// <returns> Number of rows affected by the statement. </returns>
    public virtual int runUpdate(string text) {
      // The caller supplies the complete statement text, and it goes to the DataBean unchanged.
      return data.runUpdate(text);
    }
    /// <summary>
    /// isConnected - if there is an active connection to the database
    /// </summary>
    public virtual bool isConnected() {
      // Only checks that the constructor got far enough to build a DataBean; the server is not
      // contacted.
      return data != null;
    }
    /// <summary>
    /// Formats the Date in the preferred format
    /// </summary>
    public static string displayDate(java.sql.Date dt) {
      // Passes null as the second argument of the two-argument displayDate overload.
      return displayDate(dt, null);
    }
    /// <summary>
    /// Converts a DateTime into a time  (keeps the hh:mm:ss)
    /// </summary>
    public static java.sql.Time convertDTtoTSQL(DateTime dt) {
      // DateTime.MinValue stands for no time and becomes null. Otherwise hours, minutes and
      // seconds are kept in 24-hour form, so 2:05:09 PM becomes 14:05:09.
      if (dt.Equals(DateTime.MinValue)) {
        return null;
      }
      return java.sql.Time.valueOf(dt.ToString("HH:mm:ss"));
    }
    /// <summary>
    /// Converts a DateTime into a Date (only keeps the yyyy-mm-dd part of DateTime)
    /// </summary>
    public static java.sql.Date convertDTtoSQL(DateTime dt) {
      // DateTime.MinValue becomes null, the inverse of convertSQLtoDT returning a default DateTime
      // for a null date, so an empty date survives a round trip. The time of day is dropped, and
      // the parts are joined without leading zeros, so month 3 and day 7 appear as 3 and 7.
      if (dt.Equals(DateTime.MinValue)) {
        return null;
      }
      return java.sql.Date.valueOf(dt.Year+"-"+dt.Month+"-"+dt.Day);
    }
    /// <summary>
    /// Converts a Date to a DateTime object - only the date is set
    /// </summary>
    public static DateTime convertSQLtoDT(java.sql.Date dt) {
      // Null maps to new DateTime(), which equals DateTime.MinValue and so converts back to null
      // in convertDTtoSQL.
      if (dt == null) {
        return new DateTime();
      }
      // Relies on the yyyy-mm-dd text form of java.sql.Date: characters 0 to 3 are the year, 5 and
      // 6 the month, and 8 onward the day.
      string temp = dt.ToString();
      int year = int.Parse(temp.Substring(0,4));
      int month = int.Parse(temp.Substring(5,2));
      int date = int.Parse(temp.Substring(8));
      return new DateTime(year,month,date);
    }
    /// <summary>
    /// Converts a SQL Time to a DateTime object - only the time is set
    /// </summary>
    public static DateTime convertSQLtoDT(java.sql.Time dt) {
      // The date part is a fixed anchor day and seconds are dropped, so only hour and minute carry
      // meaning; 09:30:45 becomes 09:30:00.
      return new DateTime(2000, 1, 1, dt.getHours(), dt.getMinutes(), 0);
    }
    /// <summary>
    /// Gets a patient based upon their accountid
    /// </summary>
    public virtual Patient getPatient(int acctid) {
      return data.getPatient(acctid);
    }
    /// <summary>
    /// Gets a patient based upon a specified invoice id.
    /// </summary>
    public virtual Patient getPatientFromInvoice(int invoiceid) {
      // Two round trips: the invoice is first resolved to its account id, then the patient is
      // loaded by that id.
      int acctid = data.getAcctidFromInvoice(invoiceid);
      return data.getPatient(acctid);
    }
    /// <summary>
    /// Gets all the patients (and stores them in memory).  If memory is true, loading of patients is faster,
    /// as they do not need to be re-loaded from the cache, but make take space (NORMETOAdmin must be running for the life
    /// of its use).
    /// </summary>
    /// <returns> the patient list </returns>
    public virtual ArrayList getAllPats(bool active_and_inactive) {
      // Three modes. With active_and_inactive set, a fresh full list including inactive patients
      // is returned, and neither the pats cache nor last_update is touched.
      if (active_and_inactive) {
        return data.getAllPats(true, null);
      } else if (!memory) {
        return new ArrayList();
      } else {
        // After the first load, only patients changed since last_update are fetched and merged
        // into the cache instead of reloading everything.
        if (last_update != null) {
          ArrayList pats2 = data.getAllPats(active_and_inactive, last_update);
          // When nothing changed, the cache is returned as is and last_update is not advanced, so
          // the next call asks again from the same time.
          if (pats2.Count == 0) {
            return pats;
          }
          //Remove Inactive and anyone already here
          for (int i = 0; i < pats2.Count; i++) {
            Pat pat = (Pat) pats2[i];
            for (int j = 0; j < pats.Count; j++) {
              if (pat.acctid == ((Pat) pats[j]).acctid) {
                pats.RemoveAt(j);
                break;
              }
            }
            if (!pat.active) {
              pats2.RemoveAt(i);
              i--;
            }
          }
          // When every change was a deactivation, the cache already reflects them, and last_update
          // again stays where it was.
          if (pats2.Count == 0) {
            return pats;
          }
	  // Merge step: ppnum walks pats2 while i walks the cache. Each pending patient is inserted
	  // before the first cached name that compares greater, ignoring case, so the cache stays in
	  // name order only if pats2 arrives in that order. Example: cache Adams, Clark and pending
	  // Baker: Baker is not below Adams but is below Clark, so Baker goes in at index 1.
	  int ppnum = 0;
          //add new ones in
          string name1 = Patient.getName((Pat) pats2[0]);
          string name2 = null;
          for (int i = 0;i<pats.Count;i++) {
	    name2 = Patient.getName((Pat) pats[i]);
	    // After an insert at i, the displaced cached name moves to i+1, which the loop visits
	    // next, so the following pending name is compared against that same cached name.
	    if (string.Compare(name1,name2,true)<0) {
              pats.Insert(i,pats2[ppnum++]);
              if (ppnum == pats2.Count) {
                break;
	      } else {
                name1 = Patient.getName((Pat) pats2[ppnum]);
	      }
	    }
	  }
          // Pending patients whose names sort after every cached name are appended in their
          // existing order.
          while (ppnum < pats2.Count) {
            pats.Add(pats2[ppnum++]);
	  }
        } else {
          // The first load in memory mode fills the cache with the flag passed in, which on this
          // path is always false.
          pats = data.getAllPats(active_and_inactive, null);
        }
        // The server's clock, not the local one, marks the refresh point, so the next delta query
        // compares against server time.
        last_update = data.getCurrentTime();
        return pats;
      }
    }
    /// <summary>
    /// Updates a patient.  Changes the lastname, firstname, patientid, sex, birthday, type, address, email, phone, and rx.
    /// </summary>
    /// <returns> true - if it was updated correctly.  false - if there were no rows changed. </returns>
    public virtual bool updatePatient(Patient pat) {
      // As in most write methods here, the log entry is written before the update and whatever its
      // outcome.
      addUserLog(4, 2, null, 3, pat.getAcctid());
      return data.updatePat(pat);
    }
    public virtual bool setPatActive(int acctid, bool active) {
      // The new active state is recorded in the log notes as the text true or false.
      addUserLog(4, 3, ""+(active ? "true" : "false"), 3, acctid);
      return data.setPatActive(acctid, active);
    }
    /// <summary>
    /// Get the reminders which are currently in affect on the specified day.  They can be reminders for that day,
    /// entered for other days, or listed as reoccurring
    /// </summary>
    /// <returns> Reminder array - all reminders for that day.  If none found, the length is 0 </returns>
    public virtual Reminder[] getRems(java.sql.Date date) {
      return data.getRems(date);
    }
    /// <summary>
    /// Create a new Reminder object.  The reminder object specifies the text, the day,
    /// whether its reoccurring or not, and an id number.
    /// </summary>
    public virtual bool createRem(Reminder rem) {
      // The reminder's day and text form the log notes, joined by a colon.
      addUserLog(5, 1, (rem.day)+" : "+rem.text, 2, 0);
      return data.createRem(rem);
    }
    /// <summary>
    /// Update an existing reminder.
    /// </summary>
    public virtual bool updateRem(Reminder rem) {
      addUserLog(5, 2, (rem.day)+" : "+rem.text, 2, 0);
      return data.updateRem(rem);
    }
    /// <summary>
    /// Create a new employee.  This contains last name, first name, role, limited admin, maximum
    /// appointments, and if they are a doctor and/or have a sched.
    /// </summary>
    public virtual bool createEmp(Employee emp) {
      addUserLog(6, 1, emp.ToString(), 3, 0);
      return data.createEmp(emp);
    }
    /// <summary>
    /// Update an existing employee.
    /// </summary>
    public virtual bool updateEmp(Employee emp) {
      addUserLog(6, 2, emp.ToString(), 3, 0);
      return data.updateEmp(emp);
    }
    /// <summary>
    /// Gets all current employees
    /// </summary>
    public virtual Employee[] getAllEmps() {
      // The doctor and sched filters in getAllEmps(bool, bool) and the doctor list in
      // getDoctorPerscription all start from this call.
      return data.getAllEmps(true);
    }
    /// <summary>
    /// Gets the medical comments in chronological order associated with a particular patient.
    /// </summary>
    public virtual Comment[] getMedComs(int acctid) {
      // Medical comments use the single type code M, getPerComs asks for both C and N, and
      // getCorComs asks for X. createCom stores whatever type the Comment carries.
      return data.getComments(acctid, 'M');
    }
    /// <summary>
    /// Gets the personal comments in chronological order associated with a particular patient.
    /// These might include phone calls, letters, or other non-visit interactions.
    /// </summary>
    public virtual Comment[] getPerComs(int acctid) {
      return data.getComments(acctid, new char[] {'C', 'N'});
    }
    /// <summary>
    /// Gets the comments about a correspondence in chronological order.
    /// </summary>
    public virtual Comment[] getCorComs(int acctid) {
      return data.getComments(acctid, new char[] {'X'});
    }
    /// <summary>
    /// Creates a comment.  A comment can be medical (M), phone, letter, contacted, or some other type (C),
    /// it can be a comment about a correspondence (X), or an alert (A).
    /// </summary>
    public virtual bool createCom(Comment com) {
      addUserLog(7, 1, null, 1, com.acctid);
      // The Comment's fields are passed one by one rather than the object itself.
      return data.createComment(com.acctid, com.day, com.text, com.type);
    }
    /// <summary>
    /// Updates a comment
    /// </summary>
    public virtual bool updateCom(Comment com) {
      addUserLog(7, 2, null, 1, com.acctid);
      return data.updateCom(com);
    }
    /// <summary>
    /// Gets the Schedules for a specified date.  Sorts by empid, time.
    /// </summary>
    public virtual Schedule[] getSchedd(java.sql.Date dt) {
      return data.getSched(dt);
    }
    /// <summary>
    /// Gets the Schedules for a specified week, weeks go from sunday -> saturday
    /// </summary>
    public virtual Schedule[] getWeeklySchedule(java.sql.Date dt, int empid) {
      // The range is dt through dt plus six days, so dt should already be the first day of the
      // wanted week; no shift to Sunday happens here. Going through DateTime keeps month and year
      // rollover right: a start on the 28th of a 30-day month ends on the 4th of the next.
      return data.getAllScheds(dt,convertDTtoSQL(convertSQLtoDT(dt).AddDays(6)), empid);
    }
    public virtual Schedule[] getWeeklyMissingScheds(java.sql.Date dt) {
      // Same seven-day span as getWeeklySchedule, but without an employee filter.
      return data.getAllMissingScheds(dt,convertDTtoSQL(convertSQLtoDT(dt).AddDays(6)));
    }
    /// <summary>
    /// Gets the Schedules for a specified month,
    /// </summary>
    public virtual Schedule[] getMonthlySchedule(java.sql.Date dt, int empid) {
      // The end date is one month later minus one day. A start on the 1st covers the whole month,
      // while a start on the 15th ends on the 14th of the next month.
      return data.getAllScheds(dt,convertDTtoSQL(convertSQLtoDT(dt).AddMonths(1).AddDays(-1)), empid);
    }
    /// <summary>
    /// Gets the EmployeeSched for the given week (will give back the last schedule based upon a given date).
    /// </summary>
    public virtual EmpSched getEmpSched(int empid, java.sql.Date dt) {
      // The DataBean call takes the date first and the employee second, the reverse of this
      // method's parameters.
      return data.getEmpSched(dt, empid);
    }
    /// <summary>
    /// Gets the EmployeeSched for the given week, calculating mulitple ones.
    /// </summary>
    public virtual EmpSched getEmpSchedWeek(int empid, java.sql.Date dt) {
      // Builds one week of day templates, Sunday to Saturday, from whichever weekly schedule was
      // in force on each day. Single-day entries then replace individual days.
      EmpSched emp = new EmpSched(empid, dt);
      DateTime dt2 = convertSQLtoDT(dt);
      // java.sql.Date.getDay gives 0 for Sunday through 6 for Saturday. dt2 is moved forward to
      // the Saturday of that week, so a Wednesday (3) gains 3 days.
      int day = dt.getDay();
      if (day != 6) {
        dt2 = dt2.AddDays(6 - day);
      }
      // The weekly schedule in force on that Saturday starts the walk backwards.
      EmpSched temp = data.getEmpSched(convertDTtoSQL(dt2), empid);
      // i = 0 fills Saturday (index 6) and i = 6 fills Sunday (index 0). If the current schedule
      // only took effect after the previous day, the schedule in force on that previous day is
      // fetched before the next slot is filled, so a mid-week change splits the week between two
      // schedules. A schedule with a null day is reused for all remaining days.
      for (int i = 0; i < 7; i++) {
        emp.xml[6 - i] = temp.xml[6 - i];
        if (temp.day == null) {
          continue;
        }
        if (temp.day.after(convertDTtoSQL(dt2.AddDays(-i - 1)))) {
          temp = data.getEmpSched(convertDTtoSQL(dt2.AddDays(-i - 1)), empid);
        }
      }
      // Single-day entries for the Sunday-to-Saturday span overwrite the slot of their own
      // weekday, so they take priority over the weekly templates.
      EmpSchedDay[] temp2 = data.getDayEmpScheds(empid, convertDTtoSQL(dt2.AddDays(-6)), convertDTtoSQL(dt2));
      if (temp2.Length == 0) {
        return emp;
      }
      for (int i = 0; i < temp2.Length; i++) {
        emp.xml[temp2[i].day.getDay()] = temp2[i].dayxml;
      }
      return emp;
    }
    /// <summary>
    /// Updates the EmployeeSched for the given emp.
    /// </summary>
    public virtual bool updateEmpSched(EmpSched emp) {
      addUserLog(8, 1, emp.day+" for "+emp.empid, 3, 0);
      return data.updateES(emp);
    }
    /// <summary>
    /// Gets the EmployeeSched for one day.
    /// </summary>
    public virtual EmpSchedDay getEmpSchedd(int empid, java.sql.Date dt) {
      // Priority: a single-day entry for dt wins. Otherwise the day comes from the weekly schedule
      // in force. With neither, an EmpSchedDay with null content is returned instead of null.
      EmpSchedDay[] temp2 = data.getDayEmpScheds(empid, dt, dt);
      if (temp2.Length > 0) {
        return temp2[0];
      }
      EmpSched temp = data.getEmpSched(dt, empid);
      if (temp == null) {
        return new EmpSchedDay(empid, dt, null);
      }
      return temp.getDay(dt);
    }
    /// <summary>
    /// Gets the EmployeeSchedDays for all employees for a specified day
    /// </summary>
    public virtual EmpSchedDay[] getEmpSchedd(java.sql.Date dt) {
      // Combines both sources for every employee. Each weekly schedule first contributes its day
      // for dt. Each single-day entry then replaces the entry with the same empid, or is appended
      // when that employee has no weekly schedule.
      EmpSchedDay[] temp = data.getDayEmpSched(dt);
      EmpSched[] temp2 = data.getEmpScheds(dt);
      ArrayList al = new ArrayList();
      for (int i = 0; i < temp2.Length; i++) {
        al.Add(temp2[i].getDay(dt));
      }
      for (int i = 0; i < temp.Length; i++) {
        bool found = false;
        for (int j = 0; j < al.Count; j++) {
          if (temp[i].empid == ((EmpSchedDay) al[j]).empid) {
            al[j] = temp[i];
            found = true;
            break;
          }
        }
        if (!found) {
          al.Add(temp[i]);
        }
      }
      return (EmpSchedDay[]) al.ToArray(typeof(EmpSchedDay));
    }
    /// <summary>
    /// Creates a single schedule.  A schedule contains the patientid, the date, the time, and the duration of date.
    /// </summary>
    public virtual bool updateSched(Schedule sched) {
      // A schedid of 0 marks a new appointment and is logged as subaction 1; any other id is
      // logged as subaction 2. Both paths then save through createSchedule.
      if (sched.schedid == 0) {
        addUserLog(9, 1, sched.date+" at "+sched.time+" "+sched.writeXML(), 2, sched.acctid);
      } else {
        addUserLog(9, 2, sched.date+" at "+sched.time+" "+sched.writeXML(), 2, sched.acctid);
      }
      // The sign-in time comes from the local clock and is stamped only when signedin is set and
      // no time is recorded yet, so saving again does not move it.
      if (sched.signedin && sched.signedinTime == null) {
	sched.signedinTime = getCurrentTime();
      }
      // On sign-out, the minutes since sign-in plus one are added to signedoutMin and the sign-in
      // time is cleared, so repeated visits accumulate. Example: signed in at 9:50 and out at
      // 10:05 gives (10-9)*60 + 5 - 50 + 1 = 16 minutes. Seconds are ignored.
      if (sched.signedout && sched.signedinTime != null) {
        java.sql.Time temptime = getCurrentTime();
        sched.signedoutMin += ((temptime.getHours() - sched.signedinTime.getHours())*60 +
                               temptime.getMinutes() - sched.signedinTime.getMinutes() + 1);
        sched.signedinTime = null;
      }
      return data.createSchedule(sched);
    }
    /// <summary>
    /// Gets all the files associated with an exam of a particular patient from a particular table in the database.
    /// </summary>
    /// <returns> Byte Array which contains the bytes retrieved. </returns>
    public virtual byte[] getPatFile(int fid, int acctid, int tbl) {
      // The file id is logged against the patient, although the read itself needs only fid and
      // tbl.
      addUserLog(10, 2, ""+fid, 1, acctid);
      return data.getPatFile(fid,tbl);
    }
    /// <summary>
    /// Gets all the files associated with an exam of a particular patient from "otherpats" table
    /// in the database.
    /// </summary>
    /// <returns> array of the patient's files </returns>
    public virtual File[] getPatFiles(int acctid) {
      return data.getOtherFile(acctid);
    }
    /// <summary>
    /// Gets all the Medical Complaints / Examination for a particular patient in the database.
    /// These contains both the patient exam information, i.e., Medical History, Visual History, External Eye
    /// Examination, Refraction, Contact Lens Refitting, Lens and Contact Lens Prescriptions, and Instrument/Procedural/Ancillary tests.
    /// </summary>
    /// <returns> MedComp - contains all the xml for Medical and Comp/Exam forms in MedComp objects. </returns>
    public virtual MedComp[] getMedComp(int acctid) {
      return data.getMedComp(acctid);
    }
    /// <summary>
    /// Gets all the Medical Complaints / Examination between two dates for a particular patient in the database.
    /// </summary>
    /// <returns> MedComp - contains all the xml for Medical and Comp/Exam forms in MedComp objects. </returns>
    public virtual MedComp[] getMedComp(java.sql.Date d1, java.sql.Date d2) {
      return data.getMedComp(d1,d2);
    }
    /// <summary>
    /// Gets all the prescriptions for a particular patient in the database.
    /// These contains both the spectacle and contact lens prescription.
    /// </summary>
    /// <returns> MedComp - contains all the xml for RXS forms in MedComp objects. </returns>
    public virtual MedComp[] getMedCompRX(int acctid) {
      return data.getMedCompRX(acctid);
    }
    /// <summary>
    /// Gets all the prescriptions for a particular patient in the specified time period.
    /// </summary>
    /// <returns> MedComp - contains all the xml for RXS forms in MedComp objects. </returns>
    public virtual MedComp[] getMedCompRX(java.sql.Date d1, java.sql.Date d2) {
      return data.getMedCompRX(d1,d2);
    }
    /// <summary>
    /// Gets all the prescriptions for a particular patient in the database on a specified date.
    /// </summary>
    /// <returns> MedComp - contains all the xml for RXS forms in MedComp objects. </returns>
    public virtual MedComp getMedCompRX(int acctid, java.sql.Date d) {
      return data.getMedCompRX(acctid, d);
    }
    /// <summary>
    /// Updates a record in the database.  This can either be a medical complaint/exam form or a prescription
    /// and contains information about all those parts in one wrapper class, MedComp.
    /// </summary>
    /// <returns> true is successfully updated, false otherwise </returns>
    public virtual bool updateMC(MedComp mc) { // examination/visual...
      addUserLog(11, 1, ""+mc.date, 2, mc.acctid);
      return data.createMC(mc);
    }
    public virtual bool updateMCRX(MedComp mc) { // examination/visual...
      addUserLog(12, 1, ""+mc.date, 2, mc.acctid);
      return data.createMCRX(mc);
    }
    /// <summary>
    /// Adds a file to the other patient file section.  The file is put in there as an object (blob), which means
    /// that it can be of any type.  SQL is informed of the name of the file.
    /// </summary>
    /// <returns> true - if file successfully added, false otherwise </returns>
    public virtual bool createOtherFile(File file, java.io.File filePath) {
      // Reads the whole file into memory first. An empty or unreadable file returns false without
      // touching the database, and any exception is swallowed into false.
      try {
        byte[] mybytes = File.getBytesFromFile(filePath);
        if (mybytes == null || mybytes.Length == 0) {
          return false;
        }
        return data.createOtherPat(file, mybytes);
      } catch (Exception e) {}
      return false;
    }
    /// <summary>
    /// Add a file to the Recall Patient binary data that is to be sent on the next recall
    /// </summary>
    /// <returns> true - if file successfully added, false otherwise </returns>
    public virtual bool createRecallFile(File file, java.io.File filePath) {
      // Same read-then-store pattern as createOtherFile, but the bytes go to the recall file
      // store.
      try {
        byte[] mybytes = File.getBytesFromFile(filePath);
        if (mybytes == null || mybytes.Length == 0) {
          return false;
        }
        return data.createRecallFile(file, mybytes);
      } catch (Exception e) {}
      return false;
    }
    /// <summary>
    /// Gets the billing which contains information about insurances and prices
    /// </summary>
    public virtual Billing[] getBills() {
      return data.getBills();
    }
    /// <summary>
    /// Gets a particular billing based upon their billid (which is a number expressed in a double format).
    /// </summary>
    /// <returns> the Billing object which can be null if not found. </returns>
    public virtual Billing getBill(string billid) {
      return data.getBill(billid);
    }
    /// <summary>
    /// Deletes an employee from the database.  This only works if the employee is not being used in any other area.
    /// </summary>
    public virtual bool deleteEmp(int empid) {
      addUserLog(6, 3, ""+empid, 3, 0);
      return data.deleteEmp(empid);
    }
    /// <summary>
    /// Updates/Sets the company's information.  A company object contains the company name,
    /// the phone number, address, directions, and contact lens policies.
    /// </summary>
    public virtual bool updateComp(Company company) {
      addUserLog(13, 1, null, 3, 0);
      return data.updateComp(company);
    }
    /// <summary>
    /// Retrieves the company information.
    /// Sets the company object in memory.
    /// </summary>
    public virtual Company getComp() {
      // Besides returning the company, refreshes the public company field; updateComp does not do
      // that.
      company = data.getComp();
      return company;
    }
    /// <summary>
    /// Deletes a reminder.
    /// </summary>
    public virtual bool deleteRem(int remid) {
      addUserLog(14, 3, ""+remid, 2, 0);
      return data.deleteRem(remid);
    }
    /// <summary>
    /// Deletes/Not shows a reminder for a recurring task for a particular day.
    /// </summary>
    public virtual bool deleteRemRecurring(int recid, java.sql.Date day) {
      addUserLog(14, 4, ""+recid, 2, 0);
      return data.deleteRemRecurring(recid,day);
    }
    /// <summary>
    /// Gets a particular employee object which is stored in an Employee object.  It must
    /// match the employee id passed in.  The employee object contains a last name, first name,
    /// empid, role, limited admin, doctor, sched, and maximum appointments.
    /// </summary>
    /// <returns> the employee object if found - otherwise null </returns>
    public virtual Employee getEmployee(int empid) {
      return data.getEmployee(empid);
    }
    /// <summary>
    /// Gets all the invoices for a particular account id of a patient.
    /// All of the transactions/payments for a particular invoice must also be obtained using getInvs(Date,Date).
    /// The invoice object contains information about total prices, copays, etc.
    /// </summary>
    public virtual Invoice[] getInvs(int acctid) {
      // getInvsNoTrans makes the same account query with false as the third argument.
      return data.getInvoices(acctid, null, true);
    }
    public virtual Invoice getInvoice(int invoiceid) {
      return data.getInvoice(invoiceid);
    }
    public virtual Invoice getInvoiceWithTrans(int invoiceid) {
      return data.getInvoiceWithTrans(invoiceid);
    }
    public virtual Invoice[] getInvsNoTrans(int acctid) {
      return data.getInvoices(acctid, null, false);
    }
    /// <summary>
    /// Creates a new invoice or updates an existing one.  Contains information about the total prices, the patient id, copays,
    /// invoice number, etc.
    /// </summary>
    /// <returns> the unique invoice id or -1 if there was an error. </returns>
    public virtual int createInvs(Invoice @in) {
      // updateInv returns the invoice id or -1. The log is written afterwards so that it can carry
      // that id.
      int invoiceid = data.updateInv(@in);
      addUserLog(15, 1, ""+invoiceid, 1, @in.acctid);
      // Transactions are written only when the invoice was saved, and each is stamped with the
      // returned id first. Their own results are not inspected, so the invoice id is returned
      // either way.
      for (int i = 0; invoiceid != -1 && i < @in.trans.Count; i++) {
        Trans t = (Trans) @in.trans[i];
        t.invoiceid = invoiceid;
        data.createTrans(t);
      }
      return invoiceid;
    }
    /// <summary>
    /// Updates Patient balances
    /// </summary>
    public virtual bool updatePatBalance(int acctid, long pat_bal, long ins_bal, bool payment) {
      // Balances are stored as whole hundredths, so displayMoney turns 1250 into 12.50 for the log
      // notes.
      addUserLog(15, 9, "pat:"+displayMoney(pat_bal)+" ins:"+displayMoney(ins_bal), 1, acctid);
      return data.updatePatBalance(acctid, pat_bal, ins_bal, payment);
    }
    /// <summary>
    /// Gets the patient's name by the account id.
    /// </summary>
    public virtual string getPatientName(int acctid) {
      // Account id 0 means nothing is selected and never reaches the database.
      if (acctid == 0) {
        return "No Patient Selected";
      }
      // In memory mode only the cache is searched. A patient missing from it gets a fixed text,
      // and the database is not asked.
      if (memory) {
        if (pats != null) {
          for (int i = 0; i < pats.Count; i++) {
            if (((Pat) pats[i]).acctid == acctid) {
              return Patient.getName((Pat) pats[i]);
            }
          }
        }
        return "Patient Not Active";
      }
      // The same DataBean call serves getPatientPhoneNum, which passes true instead of false.
      return data.getPatNameNumber(acctid,false);
    }
    /// <summary>
    /// Creates a new patient.  Takes all the information except accountid.
    /// Gets back the new value.
    /// </summary>
    public virtual int createPatient(Patient pat) {
      // The id comes back from createPat before logging, so the log records the new account id.
      int acctid = data.createPat(pat);
      addUserLog(4, 1, null, 1, acctid);
      return acctid;
    }
    /// <summary>
    /// Deletes a frame from the inventory.
    /// </summary>
    public virtual bool deleteFrame(int cniframeid) {
      addUserLog(16, 3, ""+cniframeid, 2, 0);
      return data.deleteFrame(cniframeid);
    }
    /// <summary>
    /// Deletes a frame from the inventory.
    /// </summary>
    public virtual bool deleteUPC(int cniframeid) {
      addUserLog(17, 3, ""+cniframeid, 2, 0);
      return data.deleteUPC(cniframeid);
    }
    /// <summary>
    /// Gets the manufacturer of the frame from the pharmacy.
    /// </summary>
    public virtual Manufacturer getMan(int manid) {
      return data.getMan(manid);
    }
    /// <summary>
    /// Gets an array of all the names of the manufacturers.
    /// </summary>
    public virtual string[] getManufacturers() {
      return data.getMans();
    }
    /// <summary>
    /// Gets the computerized frame based upon its unique upc from the inventory.
    /// </summary>
    /// <returns> null if not found, Frame object if found. </returns>
    public virtual Frame getFrame(long upc) {
      return data.getFrame(upc);
    }
    /// <summary>
    /// Gets the computerized frame based upon its unique upc from the inventory.
    /// </summary>
    /// <returns> null if not found, Frame object if found. </returns>
    public virtual UPC getUPC(long upc) {
      UPC temp = data.getUPC(upc);
      if (temp != null) {
        return temp;
      }
      // When the full code is not found, the last digit is dropped and the lookup repeated, so
      // 1234567890123 is retried as 123456789012. The second lookup's result is returned as it is.
      return data.getUPC(upc / 10);
    }
    /// <summary>
    /// Updates the quantity of the frame in the database by the upc of this object.
    /// </summary>
    /// <returns> true if updated, false if any rows updated is 0, -1 on an error </returns>
    public virtual bool updateFrameQuant(long upc, int quant) {
      return data.updateFrameQuant(upc, quant);
    }
    /// <summary>
    /// Adds a new frame to the inventory.  Contains information about upc, price, number of items,
    /// name, color, manufacturer, etc.
    /// </summary>
    /// <returns> true if added correctly </returns>
    public virtual bool createFrame(Frame f) {
      // Frames go through createFrame, while createUPC below stores other items through
      // createMisc; both log the code and name.
      addUserLog(16, 1, f.upc+" "+f.name, 1, 0);
      return data.createFrame(f);
    }
    /// <summary>
    /// Adds a new item to the inventory.  Contains information about upc, price, number of items,
    /// name, color, manufacturer, etc.
    /// </summary>
    /// <returns> true if added correctly </returns>
    public virtual bool createUPC(UPC f) {
      addUserLog(17, 1, f.upc+" "+f.name, 1, 0);
      return data.createMisc(f);
    }
    /// <summary>
    /// Gets all frames of frames - the only things returned contain name, upc, qty, and xml (bascurve must be parsed still).
    /// </summary>
    /// <returns> array of frames with the properties above </returns>
    public virtual Frame[] getAllFrames() {
      return data.getAllFrames();
    }
    public virtual UPC[] getAllUPCs(int type) {
      return data.getAllUPCs(type);
    }
    /// <summary>
    /// This takes the money formatted as a long (without decimal point), and adds it in.
    /// This is useful for formatting money.
    /// </summary>
    /// <returns> the formatted money (with the decimal in it) </returns>
    public static string displayMoney(long temp) {
      // The value is in hundredths. The sign is split off, and values under 100 are padded with
      // leading zeros. Examples: 5 gives 0.05, 42 gives 0.42, 12345 gives 123.45, -7 gives -0.07.
      string negative = "";
      if (temp < 0) {
        negative = "-";
        temp = -temp;
      }
      if (temp < 10) {
        return negative+"0.0"+temp;
      } else if (temp < 100) {
        return negative+"0."+temp;
      }
      string temps = ""+temp;
      // For three or more digits, a point is inserted before the last two.
      return negative+temps.Substring(0, temps.Length - 2) + '.' + temps.Substring(temps.Length - 2);
    }
    /// <summary>
    /// This takes the money formatted as a long (without decimal point), and adds it in.
    /// This is useful for formatting money.
    /// </summary>
    /// <returns> the formatted money (with the decimal in it) </returns>
    public static string displayNumber(long temp) {
      // Same scheme as displayMoney with three decimal places: 5 gives 0.005, 42 gives 0.042, 999
      // gives 0.999, 12345 gives 12.345.
      string negative = "";
      if (temp < 0) {
        negative = "-";
        temp = -temp;
      }
      if (temp < 10) {
        return negative+"0.00"+temp;
      } else if (temp < 100) {
        return negative+"0.0"+temp;
      } else if (temp < 1000) {
        return negative+"0."+temp;
      }
      string temps = ""+temp;
      return negative+temps.Substring(0, temps.Length - 3) + '.' + temps.Substring(temps.Length - 3);
    }
    /// <summary>
    /// This searches for a free slot in the given empid's schedule.
    ///
    /// @param empid - the employee you are passing in
    /// @param date - the date to start looking at
    /// @param duration - how long of an appointment you are looking for (in minutes)
    /// @param days - an array of 7, if true, then search that day, if the remaining dates
    /// don't have 73 spots to look at (due to making it through several days without
    /// finding a schedule), then it only looks at that day.
    /// @param interval - the interval to search by (set ini file)
    /// </summary>
    /// <returns> an array of schedules which can be used by the employee </returns>
    public virtual Schedule[] getSearchSched(int empid, java.sql.Date date, int duration, bool[] days, int interval) {
      // Walks up to 31 days from date, one day at a time, looking for free runs of interval-sized
      // slots long enough for the duration.
      addUserLog(13, 2, date+" "+duration, 1, 0);
      // The duration is rounded up to whole slots: duration 40 with interval 15 gives 2 remainder
      // 10, so 3 slots.
      int ihr_dur = duration / interval;
      if (duration % interval != 0) {
        ihr_dur++;
      }
      ArrayList al = new ArrayList(10);
      java.util.Calendar c = java.util.Calendar.getInstance();
      c.setTime(date);
      // Stepping back one day makes the first add in the loop land on date itself.
      c.add(java.util.Calendar.DATE, -1);
      for (int days_passed = 0; days_passed < 31; days_passed++) {
        c.add(java.util.Calendar.DATE, 1);
        // Calendar.DAY_OF_WEEK runs from 1 (Sunday) to 7, so day is 0 for Sunday through 6 for
        // Saturday. It indexes both days and the schedule's xml.
        int day = c.get(java.util.Calendar.DAY_OF_WEEK) - 1;
        if (!days[day]) {
          continue;
        }
        // Uses the weekly schedule in force on that day. A weekday with empty content is skipped.
        EmpSched temp = data.getEmpSched(new java.sql.Date(c.getTime().getTime()), empid);
        if (temp.xml[day] == null || temp.xml[day].Length == 0) {
          continue;
        }
        // Start and end become slot numbers counted from midnight. indic holds one flag per slot
        // of the working day, true meaning taken. With interval 15, 8:00 is slot 32 and 17:00 is
        // slot 68, giving 36 slots.
        int stime = convertTime_num(temp.getsTime(day), interval);
        int etime = convertTime_num(temp.geteTime(day), interval);
        bool[] indic = new bool[etime - stime];
        // The block starting at getlTime and lasting getlmin minutes, rounded up to whole slots,
        // is marked taken and clipped at the end of the day. ltime counts from the day's first
        // slot.
        int ltime = convertTime_num(temp.getlTime(day), interval) - stime;
        int ihr = temp.getlmin(day) / interval;
        if (temp.getlmin(day) % interval != 0) {
          ihr++;
        }
        for (int m = 0; m < ihr; m++) {
          if (indic.Length > ltime + m) {
            indic[ltime + m] = true;
          }
        }
        //have to get schedules and mask out the area
        Schedule[] scheds = data.getSched(new java.sql.Date(c.getTime().getTime()), empid);
        for (int i = 0; i < scheds.Length; i++) {
          int schedtime = convertTime_num(scheds[i].time, interval) - stime;
          ihr = scheds[i].duration / interval;
          if (scheds[i].duration % interval != 0) {
            ihr++;
          }
          for (int m = 0; m < ihr; m++) {
            if (schedtime + m >= 0 && schedtime + m < indic.Length) {
              indic[schedtime + m] = true;
            }
          }
        }
        // counter measures the current run of free slots. When a taken slot ends a run of at least
        // ihr_dur slots, one Schedule is offered that starts at the run's first slot and spans the
        // whole run, not just the requested length. Example: interval 15 and a run of 4 free slots
        // from slot 36 gives 540 minutes, which is 9:00, with duration 60.
        int counter = 0;
        for (int i = 0; i < indic.Length; i++) {
          if (!indic[i])  {
            counter++;
          } else {
            if (counter >= ihr_dur) {
              int itemp = (stime + i - counter) * interval;
              java.sql.Time tempt = convertNum_Time(itemp);
              al.Add(new Schedule(0, 0, new java.sql.Date(c.getTime().getTime()), tempt, counter * interval, empid, null, false, null, false, false, null, 0, false, false, false, false, 0));
            }
            counter = 0;
          }
        }
        // A free run that reaches the end of the day is closed here, since no taken slot follows
        // it.
        if (counter >= ihr_dur) {
          int itemp = (stime + indic.Length - counter) * interval;
          java.sql.Time tempt = convertNum_Time(itemp);
          al.Add(new Schedule(0, 0, new java.sql.Date(c.getTime().getTime()), tempt, counter * interval, empid, null, false, null, false, false, null, 0, false, false, false, false, 0));
        }
        // The count is checked only after a whole day, so one busy day can push the result past
        // 16. The search stops once more than 15 entries exist or after 31 days.
        if (al.Count > 15) {
          break;
        }
      }
      return (Schedule[]) al.ToArray(typeof(Schedule));
    }
    /// <summary>
    /// Converts an integer based upon the interval to a sql time.
    /// </summary>
    /// <returns> the sql time </returns>
    public virtual java.sql.Time convertNum_Time(int mins) {
      // Converts minutes since midnight to a time, so 555 gives 9:15:00. The interval plays no
      // part; callers pass slot times interval.
      int hours = mins / 60;
      mins = mins % 60;
      return new java.sql.Time(hours, mins, 0);
    }
    /// <summary>
    /// Converts time to an number based upon the interval
    /// </summary>
    /// <returns> -1 - if time if null in params, else returns the number </returns>
    public virtual int convertTime_num(java.sql.Time time, int interval) {
      // A null time maps to -1.
      if (time == null) {
        return -1;
      }
      // Minutes since midnight are divided by the interval and rounded up when the minute field is
      // not a multiple of it. With interval 15, 9:10 gives 550/15 = 36, and 10 % 15 is not zero,
      // so 37, which is 9:15. The rounding test looks at the minute field only, not at the total.
      int temp = ((time.getHours() * 60) + time.getMinutes()) / interval;
      if (time.getMinutes() % interval != 0) {
        temp++;
      }
      return temp;
    }
    public virtual int createLink(int acctid, int acctid2) {
      // Account id 0 puts acctid2 into link 0 through addPatToLink and returns 0 whatever that
      // call reports.
      if (acctid == 0) {
        addUserLog(4, 4, null, 1, acctid);
        data.addPatToLink(acctid2, 0);
        return 0;
      }
      // findLink gives 0 for a patient without a link. If both are linked, updateLink decides the
      // result. If one is linked, the other patient joins that link, returning its id or 0 on
      // failure. If neither is, createLink makes a new link for the pair.
      int link1 = data.findLink(acctid);
      int link2 = data.findLink(acctid2);
      if (link2 != 0 && link1 != 0) {
        addUserLog(4, 5, acctid+" to "+acctid2, 1, acctid);
        return data.updateLink(link1,link2);
      } else if (link1 != 0) {
        if (data.addPatToLink(acctid2, link1)) {
          addUserLog(4, 5, acctid+" to "+acctid2, 1, acctid);
          return link1;
        }
        return 0;
      } else if (link2 != 0) {
        if (data.addPatToLink(acctid, link2)) {
          addUserLog(4, 5, acctid+" to "+acctid2, 1, acctid);
          return link2;
        }
        return 0;
      }
      addUserLog(4, 5, acctid+" to "+acctid2, 1, acctid);
      return data.createLink(acctid, acctid2);
    }
    /// <summary>
    /// Gets all insurances from the database.  The insurance object contains the name, address,
    /// phone number, contact person, directions, insurance id and group.
    /// </summary>
    public virtual Insurance[] getInsurances() {
      return data.getInsurances();
    }
    public virtual Pat[] getLinkedPats(int family_id) {
      return data.getLinkedPats(family_id);
    }
    public virtual MedComp[] getPersDates(int acctid) {
      return data.getPersDates(acctid);
    }
    /// <summary>
    /// Deletes a particular schedule
    /// </summary>
    public virtual bool deleteSched(Schedule s) {
      addUserLog(9, 3, ("id:"+s.schedid+" "+s.date+" "+s.time), 2, s.acctid);
      return data.deleteSched(s.schedid);
    }
    /// <summary>
    /// Deletes a particular bill
    /// </summary>
    public virtual bool deleteBill(string billid) {
      addUserLog(18, 3, billid, 3, 0);
      return data.deleteBill(billid);
    }
    /// <summary>
    /// Updates a particular bill
    /// </summary>
    public virtual bool updateBill(Billing bill, string old_billid) {
      string temp = "";
      if (!bill.billid.Equals(old_billid)) {
        temp = "from old billid: "+old_billid;
      }
      addUserLog(18, 2, bill.billid+temp, 2, 0);
      return data.updateBill(bill,old_billid);
    }
    /// <summary>
    /// Updates a particular insurance.  Must be created before.
    /// </summary>
    public virtual bool updateIns(Insurance @in) {
      // The insurance's value stored under b is logged next to its id.
      addUserLog(19, 2, ""+@in.insid+" "+@in.getValue("b"), 2, 0);
      return data.updateIns(@in);
    }
    /// <summary>
    /// Deletes a particular insurance.
    /// </summary>
    public virtual bool deleteIns(int insid) {
      addUserLog(19, 3, ""+insid, 3, 0);
      return data.deleteIns(insid);
    }
    /// <summary>
    /// Creates a new insurance, returning insid.
    /// </summary>
    public virtual int createIns(Insurance ins) {
      addUserLog(19, 1, ins.getValue("b"), 1, 0);
      return data.createIns(ins);
    }
    /// <summary>
    /// Gets the Insurances for a particular patient
    /// </summary>
    public virtual Insurance[] getPatientIns(int acctid) {
      Patient pat = data.getPatient(acctid);
      return getPatientIns(pat);
    }
    /// <summary>
    /// Gets the Insurances for a particular patient
    /// </summary>
    public virtual Insurance[] getPatientIns(Patient pat) {
      // Up to three insurance ids are read from the patient's aa, ba and ca values, in that order.
      // Zero ids and ids with no matching insurance are skipped, so the array holds 0 to 3
      // entries.
      ArrayList ins = new ArrayList();
      int insurance = pat.getIntValue("aa");
      if (insurance != 0) {
        Insurance temp = data.getIns(insurance);
        if (temp != null) {
          ins.Add(temp);
        }
      }
      insurance = pat.getIntValue("ba");
      if (insurance != 0) {
        Insurance temp = data.getIns(insurance);
        if (temp != null) {
          ins.Add(temp);
        }
      }
      insurance = pat.getIntValue("ca");
      if (insurance != 0) {
        Insurance temp = data.getIns(insurance);
        if (temp != null) {
          ins.Add(temp);
        }
      }
      return (Insurance[]) ins.ToArray(typeof(Insurance));
    }
    public virtual java.sql.Time getCurrentTime() {
      // Reads the local machine clock, unlike getAllPats and syncSystemClock, which take the
      // server's time from the DataBean.
      return new java.sql.Time(java.lang.System.currentTimeMillis());
    }
    public virtual java.sql.Date getCurrentDate() {
      // Also local-clock based; voidInvoice uses this as the void date.
      return new java.sql.Date(java.lang.System.currentTimeMillis());
    }
    /// <summary>
    /// Gets invoice's for the dates between dt1 and dt2, in a chronological order
    /// </summary>
    public virtual Invoice[] getInvs(java.sql.Date dt1, java.sql.Date dt2) {
      // A missing bound gives an empty array, and reversed bounds are swapped, so callers may pass
      // the dates in either order.
      if (dt1 == null || dt2 == null) {
        return new Invoice[0];
      }
      if (dt2.before(dt1)) {
        return data.getInvs(dt2,dt1);
      }
      return data.getInvs(dt1,dt2);
    }
    /// <summary>
    /// Gets the exams up to now.
    /// </summary>
    public virtual Schedule[] getExams(int acctid) {
      return data.getExams(acctid);
    }
    /// <summary>
    /// Gets the exams which are coming up.
    /// </summary>
    public virtual Schedule[] getNextExams(int acctid) {
      return data.getNextExams(acctid);
    }
    /// <summary>
    /// Gets the nextexam (based upon the schedule).
    /// </summary>
    public virtual java.sql.Date getNextExam(int acctid) {
      return data.getNextExam(acctid);
    }
    /// <summary>
    /// Gets the next exam schedule
    /// </summary>
    public virtual Schedule getNextExamSched(int acctid) {
      return data.getNextExamSched(acctid);
    }
    /// <summary>
    /// Gets the last exam which took place - important that the patient was there (in date, not now).
    /// </summary>
    public virtual java.sql.Date getLastExam(int acctid) {
      return data.getLastExam(acctid);
    }
    public virtual Schedule[] getLastExams(int acctid) {
      return data.getLastExams(acctid);
    }
    /// <summary>
    /// Method getPatBalance
    /// </summary>
    /// <returns> long - the total (this includes a negative balance if applicable) </returns>
    public virtual long getPatBalance(int acctid) {
      return data.getPatBalance(acctid);
    }
    public virtual long getInsBalance(int acctid) {
      return data.getInsBalance(acctid);
    }
    /// <summary>
    /// Gets the phone number of the patient
    /// </summary>
    public virtual string getPatientPhoneNum(int acctid) {
      // Memory mode searches the cache from its end and formats the stored phone as (area) number
      // through Patient helpers. There is no database fallback.
      if (memory) {
        for (int i = pats.Count - 1; i >= 0; i--) {
          if (((Pat) pats[i]).acctid == acctid) {
            return "("+Patient.getAreaCode(((Pat) pats[i]).phone)+") "+Patient.getPhoneNum(((Pat) pats[i]).phone);
          }
        }
        return "Patient Not Found";
      }
      return data.getPatNameNumber(acctid,true);
    }
    public virtual int getAge(java.sql.Date date) {
      // A missing birthday gives 0, which getPatAge shows as no age.
      if (date == null) {
        return 0;
      }
      // Takes the year difference, minus one when the birthday has not yet come this year.
      // java.util.Date getYear and getMonth use the same offsets on both sides, so the subtraction
      // holds. Example: born on the 20th of a month, checked on the 10th of that month twelve
      // years later, gives 12 - 1 = 11.
      java.util.Date today = new java.util.Date(java.lang.System.currentTimeMillis());
      int age = today.getYear() - date.getYear();
      if (today.getMonth() < date.getMonth()) {
        age--;
      } else if (today.getMonth() == date.getMonth()) {
        if (today.getDate() < date.getDate()) {
          age--;
        }
      }
      return age;
    }
    public virtual java.sql.Date getPatBday(int acctid) {
      java.sql.Date dt1 = null;
      // The cache is tried first. The database is asked when memory is off, the patient is not
      // cached, or the cached birthday is null.
      if (memory) {
        for (int i = pats.Count - 1; i >= 0; i--) {
          if (((Pat) pats[i]).acctid == acctid) {
            dt1 = ((Pat) pats[i]).birthday;
            break;
          }
        }
      }
      if (dt1 == null) {
        dt1 = data.getPatBday(acctid);
      }
      return dt1;
    }
    /// <summary>
    /// Method getPatAge
    /// </summary>
    /// <returns> String "(age) dob:###" if found, "" if not found. </returns>
    public virtual string getPatAge(int acctid) {
      java.sql.Date dt = getPatBday(acctid);
      int temp = getAge(dt);
      // An age of 0 is treated as unknown, so a patient under one year old also gets an empty
      // string.
      return temp != 0 ? "("+temp+") dob:"+displayDate(dt) : "";
    }
    /// <summary>
    /// Reads data from the ini file (local), must take value name.
    /// Stops once it has found the value specified.
    /// </summary>
    public virtual string getIniValue(string value) {
      // A missing file gives null, and so does any read error, because exceptions are swallowed
      // below.
      if (!System.IO.File.Exists(inifile)) {
        return null;
      }
      try {
        java.io.BufferedReader myfile = new java.io.BufferedReader(new java.io.FileReader(inifile));
        try {
          string temp;
          int i = 0;
          while (myfile.ready()) {
            temp = myfile.readLine();
            // The key must be followed directly by =, so looking up Printer does not match a line
            // starting PrinterX=. The first matching line wins, and its text after = is returned
            // unchanged, so DataSource=srv1 gives srv1.
            if (temp.StartsWith(value+'=')) {
              return temp.Substring(value.Length + 1);
            }
            i++;
          }
        } finally {
          myfile.close();
        }
      } catch (Exception e) {}
      return null;
    }
    /// <summary>
    /// This returns a bool from a local ini file in a string format
    /// THESE VALUES MUST HAVE NAMES: showtodaypat, showtodayrem, showexam, showinvoice,
    /// showcalendar, showsearch
    /// Values are 1 - true, 0 - false
    /// </summary>
    public virtual bool getBoolIniVal(string name) {
      string temp = getIniValue(name);
      if (temp == null) {
        return false;
      }
      // Only the exact text 1 counts as true. 0, any other text, or a missing key gives false.
      return temp.Equals("1");
    }
    /// <summary>
    /// This sets a bool locally (in the ini file)
    /// THESE VALUES MUST HAVE NAMES: showtodaypat, showtodayrem, showexam, showinvoice,
    /// showcalendar, showsearch
    /// Values are 1 - true, 0 - false
    /// </summary>
    public virtual void setBoolIniValue(string pattern, bool value) {
      if (value) {
        setIniValue(pattern, "1");
      } else {
        setIniValue(pattern, "0");
      }
    }
    /// <summary>
    /// Sets a value in the local ini file (based upon a pattern).
    /// </summary>
    public virtual void setIniValue(string pattern, string value) {
      System.IO.StreamReader myfile = null;
      StreamWriter mywriter = null;
      try {
        // The entry is logged before the file is touched, so the log also shows attempts that
        // later fail.
        addUserLog(13, 3, pattern+" = "+value, 2, 0);
        myfile = new System.IO.StreamReader(inifile);
        ArrayList al = new ArrayList();
        string text;
        bool done = false;
        int i = 0;
        // Rewrites the whole file through memory. Other lines keep their order, the first pattern=
        // line is replaced in place, later duplicates are dropped, and a null value removes the
        // key.
        while ((text=myfile.ReadLine()) != null) {
          if (text.StartsWith(pattern+'=')) {
            if (done) {
              continue;
 	    }
            done = true;
            if (value != null) {
              al.Add(pattern+'='+value);
            }
	  } else {
            al.Add(text);
	  }
          i++;
        }
        // The reader must be closed before the StreamWriter reopens the same path for writing.
        myfile.Close();
        // A key that was not present is appended at the end, unless value is null.
        if (!done && value != null) {
          al.Add(pattern+'='+value);
        }
        mywriter = new StreamWriter(inifile);
        string[] tempstr = (string[]) al.ToArray(typeof(string));
        for (int j = 0; j < tempstr.Length; j++) {
          mywriter.WriteLine(tempstr[j]);
        }
        mywriter.Flush();
        mywriter.Close();
      } catch (Exception e) {
        // Failures are only printed to the console, and the caller gets no indication.
        System.Console.WriteLine("Error: Unable to save the setting "+pattern+"."+e);
      } finally {
        // Closing again here covers an exception thrown between opening a stream and its explicit
        // Close call.
        if (myfile != null) {
          myfile.Close();
        }
        if (mywriter != null) {
          mywriter.Close();
        }
      }
    }
    /// <summary>
    /// Gets the FramePageData for the specified patient
    /// </summary>
    public virtual FramePageData[] getFramePageData(int acctid) {
      return data.getFramesPage(acctid,null,null,null,false);
    }
    /// <summary>
    /// Gets the FramePageData for the specified date (null patient)
    /// </summary>
    public virtual FramePageData[] getFramePageData(java.sql.Date sdate, java.sql.Date edate) {
      // Account 0 applies no patient filter. The final flag is the one getFramePageDataVW sets to
      // true.
      return data.getFramesPage(0,sdate,edate,null,false);
    }
    /// <summary>
    /// Gets the FramePageData where the patient has a note about being in the store
    /// (they have come in as we wait for them in frames page)
    /// </summary>
    public virtual FramePageData[] getFramePageDataVW() {
      return data.getFramesPage(0,null,null,null,true);
    }
    /// <summary>
    /// Creates a FramePageData for a specified patient
    /// </summary>
    public virtual int createFPD(FramePageData fpd) {
      return data.createFPD(fpd);
    }
    public virtual FrameOrder getFrameOrder(int fpid, int acctid) {
      return data.getFrameOrder(fpid, acctid);
    }
    /// <summary>
    /// Clears all textfields to blank or if combo-box to -1, runs recursively
    /// </summary>
    public static void clear(Control ctrl) {
      // Only text boxes and combo boxes are cleared. Any other control has its children visited
      // recursively, so calling this on a form clears every such field below it.
      if (ctrl is TextBox) {
        ctrl.Text = "";
      } else if (ctrl is ComboBox) {
        ((ComboBox) ctrl).SelectedIndex = -1;
        // Text is emptied as well, so an editable combo box shows nothing after its selection is
        // removed.
        ctrl.Text = "";
      } else {
        for (int i = 0; i < ctrl.Controls.Count; i++) {
          clear(ctrl.Controls[i]);
        }
      }
    }
    /// <summary>
    /// Creates a new Manufacturer for the list
    /// </summary>
    public virtual bool createMan(Manufacturer man) {
      addUserLog(21, 1, man.name, 1, 0);
      // Manufacturers, vendors and labs share createManVenLab and differ only in the table name
      // passed.
      return data.createManVenLab("cnimanufacturers", man);
    }
    /// <summary>
    /// Method to check whether a doctor exists for prescriptions,
    /// checks to make sure the doctor exists in the database and can write prescriptions.
    /// </summary>
    public virtual bool checkUser(string last, string first) {
      // Any nonzero result from checkUser counts as found. getUser returns that same number.
      return data.checkUser(last,first) != 0;
    }
    public virtual int getUser(string last, string first) {
      return data.checkUser(last,first);
    }
    /// <summary>
    /// Gets the current doctors for a prescription, they have a gender in the text because the degree is auto included
    /// </summary>
    public virtual string getDoctorPerscription() {
      // Builds one line per employee marked doctor, each ending in CRLF, so the text ends with a
      // line break. The result is an empty string when there are no doctors.
      string temp = "";
      Employee[] emps = getAllEmps();
      for (int i = 0; i < emps.Length; i++) {
        if (emps[i].doctor) {
          temp += emps[i].getProName()+"\r\n";
        }
      }
      return temp;
    }
    /// <summary>
    /// Gets all the vendors in the vendor table
    /// </summary>
    public virtual string[] getVens() {
      return data.getLabVen("cnivendors");
    }
    /// <summary>
    /// Gets all the laboratories in the labs table
    /// </summary>
    public virtual string[] getLabs() {
      return data.getLabVen("cnilabs");
    }
    /// <summary>
    /// Gets one vendor by their manid
    /// </summary>
    public virtual Manufacturer getVen(int manid) {
      return data.getManLabVen("cnivendors",manid);
    }
    /// <summary>
    /// Gets one lab by their manid
    /// </summary>
    public virtual Manufacturer getLab(int manid) {
      return data.getManLabVen("cnilabs",manid);
    }
    public virtual bool createVen(Manufacturer man) {
      addUserLog(22, 1, man.name, 1, 0);
      return data.createManVenLab("cnivendors", man);
    }
    public virtual bool createLab(Manufacturer man) {
      addUserLog(23, 1, man.name, 1, 0);
      return data.createManVenLab("cnilabs", man);
    }
    public virtual bool voidInvoice(int invid, int acctid) {
      addUserLog(15, 3, ""+invid, 3, acctid);
      // An invoice that already has a void date is left alone and reported as success. Otherwise
      // today's local date is set and the invoice saved, with success meaning updateInv returned
      // zero or more.
      Invoice inv = data.getInvoice(invid);
      if (inv.void_date != null) {
        return true;
      }
      inv.void_date = getCurrentDate();
      return data.updateInv(inv) >= 0;
    }
    /// <summary>
    /// Changes what is in a particular day of the employee's EmployeeSched
    /// This is done without altering the schedule for other dates
    /// </summary>
    public virtual bool empSchedChangeDay(EmpSchedDay d) {
      addUserLog(8, 3, d.empid+" "+d.day, 2, 0);
      return data.empSchedChangeDay(d);
    }
    public virtual Patient[] getPats(java.sql.Date day) {
      return data.getPats(day,null);
    }
    public virtual Patient[] getPats(java.sql.Date day, java.sql.Date eday) {
      return data.getPats(day,eday);
    }
    public virtual bool deleteMan(int manid) {
      addUserLog(21, 3, ""+manid, 2, 0);
      return data.deleteMan(manid);
    }
    public virtual bool deleteLab(int manid) {
      addUserLog(23, 3, ""+manid, 2, 0);
      return data.deleteLab(manid);
    }
    public virtual bool deleteVen(int manid) {
      addUserLog(22, 3, ""+manid, 2, 0);
      return data.deleteVen(manid);
    }
    /// <summary>
    /// Sets all visible objects in a group based upon the top most object.  Type appointed
    /// is access to boolean, true being read/write, false being readonly.
    /// </summary>
    public static void set_enableAll(Control ctrl, bool @bool) {
      set_enableAll(ctrl, @bool, false);
    }
    /// <summary>
    /// Sets all visible objects in a group based upon the top most object.  Type appointed
    /// is access to boolean, true being read/write, false being readonly.
    /// With extra buttons perameter
    /// </summary>
    public static void set_enableAll(Control ctrl, bool @bool, bool buttonsAlso) {
      // Text boxes become read-only instead of disabled. The listed input controls, plus buttons
      // when buttonsAlso is set, are enabled or disabled. Any other control is treated as a
      // container and its children are visited.
      if (ctrl is TextBox) {
        ((TextBox) ctrl).ReadOnly = !@bool;
      } else if (ctrl is ComboBox || ctrl is RadioButton || ctrl is DateTimePicker || ctrl is CheckBox || ctrl is NumericUpDown || (buttonsAlso && ctrl is Button)) {
        ctrl.Enabled = @bool;
      } else {
        for (int i = 0; i < ctrl.Controls.Count; i++) {
          set_enableAll(ctrl.Controls[i], @bool, buttonsAlso);
        }
      }
    }
    /// <summary>
    /// Retrieves all contact orders for one patient
    /// </summary>
    public virtual ContactOrder[] getContOrders(int acctid) {
      return data.getContOrders(acctid, null, null, null);
    }
    /// <summary>
    /// Retrieves all contact orders for all patient
    /// </summary>
    public virtual ContactOrder[] getContOrders(java.sql.Date sdate, java.sql.Date edate) {
      // -1 as the account id fetches orders for every patient within the dates.
      return data.getContOrders(-1, sdate, edate, null);
    }
    /// <summary>
    /// Creates a new contact order
    /// </summary>
    public virtual int createContOrder(ContactOrder co) {
      // The order is saved first, so the log carries the new id.
      int fpid = data.createContOrder(co);
      addUserLog(24, 1, ""+fpid, 1, co.acctid);
      return fpid;
    }
    /// <summary>
    /// Updates an existing order
    /// </summary>
    public virtual bool updateContOrder(ContactOrder co) {
      addUserLog(24, 2, ""+co.fpid, 1, co.acctid);
      return data.updateContOrder(co);
    }
    /// <summary>
    /// Gets all doctors
    /// </summary>
    public virtual Employee[] getAllDrs() {
      return getAllEmps(true, false);
    }
    /// <summary>
    /// Gets all employees which meet the doctor or sched requirements
    /// </summary>
    public virtual Employee[] getAllEmps(bool doctor, bool sched) {
      Employee[] temps = getAllEmps();
      ArrayList al = new ArrayList();
      // An employee is kept if it matches either requested flag. With both flags false the result
      // is empty, and the order follows getAllEmps().
      for (int i = 0; i < temps.Length; i++) {
        if (doctor && temps[i].doctor) {
          al.Add(temps[i]);
        } else if (sched && temps[i].sched) {
          al.Add(temps[i]);
        }
      }
      return (Employee[]) al.ToArray(typeof(Employee));
    }
    /// <summary>
    /// Gets employees which can have a schedule
    /// </summary>
    public virtual Employee[] getAllEmpSched() {
      return getAllEmps(false, true);
    }
    /// <summary>
    /// Gets all the patients with an Ins_Bal greater than 0
    /// </summary>
    public virtual Pat[] getAllPatsWithInsBalance() {
      return data.getAllPatsWithInsBalance();
    }
    /// <summary>
    /// Gets all the invoice numbers (name only) with a Ins_Bal greater than 0
    /// </summary>
    public virtual Invoice[] getAllInsBalance(int acctid) {
      return data.getAllInsBalance(acctid);
    }
    /// <summary>
    /// Creates a transaction for an invoice
    /// </summary>
    public virtual bool createTrans(Trans t) {
      return data.createTrans(t);
    }
    /// <summary>
    /// Creates a transaction payment for an invoice
    /// </summary>
    public virtual int createTransP(TransP t) {
      addUserLog(15, 8, t.invoiceid+" "+t.xml, 2, t.acctid);
      return data.createTransP(t);
    }
    /// <summary>
    /// Gets the Ins object for an Invoice object
    /// </summary>
    public virtual Insurance getInsurance(int insid) {
      return data.getIns(insid);
    }
    /// <summary>
    /// Gets the Ins object for an Invoice object
    /// </summary>
    public virtual Insurance getInsurance(string name) {
      return data.getIns(name);
    }
    /// <summary>
    /// Gets the transactions for a particular date
    /// </summary>
    public virtual Trans[] getTrans(java.sql.Date d) {
      return data.getTrans(d,null,null);
    }
    /// <summary>
    /// Gets the transactions for several dates
    /// </summary>
    public virtual Trans[] getTrans(java.sql.Date d, java.sql.Date d2) {
      return data.getTrans(d,d2,null);
    }
    /// <summary>
    /// Gets the transactions for several dates
    /// </summary>
    public virtual Trans[] getTrans(java.sql.Date d, java.sql.Date d2, string[] @checked) {
      return data.getTrans(d,d2,@checked);
    }
    /// <summary>
    /// Gets the transaction payments for a particular date
    /// </summary>
    public virtual TransP[] getTransP(java.sql.Date d) {
      // All getTransP overloads end in the three-argument form, with null as the default end date
      // and -1 as the default type.
      return getTransP(d,null,-1);
    }
    /// <summary>
    /// Gets the transaction payments for several dates
    /// </summary>
    public virtual TransP[] getTransP(java.sql.Date d, java.sql.Date d2) {
      return getTransP(d,d2,-1);
    }
    /// <summary>
    /// Gets all the payments for a particular invoice
    /// </summary>
    public virtual TransP[] getTransP(java.sql.Date d, java.sql.Date d2, int type) {
      return data.getTransP(d,d2,type);
    }
    /// <summary>
    /// Updates the total in the invoice based upon changes, potential Code Smell!!!!!
    /// </summary>
    public virtual int updateInvTot(Invoice @in) {
      return data.updateInv(@in);
    }
    /// <summary>
    /// returns three ins ids or 0s if ins id not found
    /// </summary>
    public virtual int[] getInsFromPat(int acctid) {
      return data.getInsFromPat(acctid);
    }
    /// <summary>
    /// returns the ins_bal for an ins_company by a patient
    /// </summary>
    public virtual long getInsBalPatient(int insid, int acctid) {
      return data.getInsBalPatient(insid, acctid);
    }
    /// <summary>
    /// This finds the main customer as well as updates the page
    /// @param page - 0 invoice, 1 frame page, 2 - contact page, 3 payment page
    /// This retrieves the current main account and if page is not negative,
    /// Then it updates the main user
    /// </summary>
    /// <returns> a warning if the account main has changed </returns>
    public virtual string findMain(int page, int acctid) {
      // hostname makes the lookup per station.
      return data.findMain(page,acctid,hostname);
    }
    /// <summary>
    /// Sets which is the main account on selected in the patient page by default, frame/contact when working in there and invoice
    /// when working on that.
    /// </summary>
    public virtual bool setMain(int page, int acctid) {
      // Non-negative page numbers are shifted up by one before logging and storing, so page 0 is
      // stored as 1, while negative values pass unchanged. The shifted page also becomes the log's
      // subaction.
      if (page > -1) {
        page++;
      }
      addUserLog(2, page, null, 1, acctid);
      return data.setMain(page,acctid,hostname);
    }
    /// <summary>
    /// Gets all the computerized connections
    /// </summary>
    public virtual string[][] getAllConnections() {
      return data.getAllConnections();
    }
    /// <summary>
    /// resets the connections
    /// </summary>
    public virtual bool resetCons() {
      addUserLog(13, 4, null, 3, 0);
      return data.resetCons();
    }
    /// <summary>
    /// Gets a patient photo
    /// </summary>
    public virtual Image getPatPhoto(int acctid) {
      byte[] photo = data.getPatPhoto(acctid);
      if (photo == null) {
        return null;
      }
      // The MemoryStream is not disposed, because Image.FromStream needs its stream to stay open
      // for the life of the image.
      return Image.FromStream(new MemoryStream(photo));
    }
    /// <summary>
    /// Retrieves all EmployeeSched objects - one for each week
    /// </summary>
    public virtual EmpSched[] getEmpScheds(int empid, java.sql.Date sdate, java.sql.Date edate) {
      return data.getEmpScheds(empid, sdate, edate);
    }
    /// <summary>
    /// Retrieves all EmployeeSched objects - one for each day it is changed
    /// </summary>
    public virtual EmpSchedDay[] getEmpSchedDays(int empid, java.sql.Date sdate, java.sql.Date edate) {
      return data.getDayEmpScheds(empid, sdate, edate);
    }
    /// <summary>
    /// Deletes the EmployeeSchedDay for a specified employee for a date
    /// </summary>
    /// <returns> true if no error, false if there was an error </returns>
    public virtual bool deleteEmpSchedDay(int empid, java.sql.Date day) {
      addUserLog(8, 4, empid+" "+day, 3, 0);
      return data.deleteEmpSchedDay(empid, day);
    }
    /// <summary>
    /// Deletes the EmployeeSched for a specified employee for a week
    /// </summary>
    /// <returns> true if no error, false if there was an error </returns>
    public virtual bool deleteEmpSched(int empid, java.sql.Date day) {
      addUserLog(8, 2, empid+" "+day, 3, 0);
      return data.deleteEmpSched(empid, day);
    }
    /// <summary>
    /// Gets all patients for a report
    /// </summary>
    public virtual Patient[] getAllPatsReport(int age1, int age2, char sex, char clSpec, string zip, char newsletter, char statements, string[] diags, java.sql.Date d1, java.sql.Date d2, java.sql.Date d3, java.sql.Date d4, char futureAppts, char validAddress, int[] withINS, int[] withoutINS, java.sql.Date d5, java.sql.Date d6, java.sql.Date d7, java.sql.Date d8, char spec_only, char valid_email, java.sql.Date d9, java.sql.Date d10, string[] billids) {
      // Age limits become birthday limits, with -1 meaning no limit. age1 is the lowest age, so
      // the patient must be born no later than age1 years before today. age2 is the highest age,
      // so the patient must be born no earlier than the day after age2+1 years ago. Example: ages
      // 10 to 20 accept birthdays from the day after 21 years ago up to exactly 10 years ago.
      DateTime today = DateTime.Today;
      java.sql.Date bday1 = null;
      if (age2 > -1) {
        DateTime birthTime2 = today.AddYears(-age2 - 1);
        bday1 = convertDTtoSQL(birthTime2.AddDays(1));
      }
      java.sql.Date bday2 = null;
      if (age1 > -1) {
        bday2 = convertDTtoSQL(today.AddYears(-age1));
      }
      //get those between the ages...
      Patient[] temp = data.getAllPatsReport(bday1,bday2,sex,clSpec,zip,newsletter,statements,diags,d1,d2,validAddress,withINS,withoutINS,d5,d6,valid_email);
      if (temp.Length == 0) {
        return temp;
      }
      //recalls
      if (d3 != null && d4 != null) {
        Patient[] temp2 = data.getRecallPatsLastExam(d3,d4,false);
        if (temp2.Length == 0) {
          return temp2;
        }
        ArrayList al = new ArrayList();
        //only pat and acctid are filled in...
        for (int i = 0; i < temp.Length; i++) {
          for (int j = 0; j < temp2.Length; j++) {
            if (temp[i].getAcctid() == temp2[j].getAcctid()) {
              al.Add(temp[i]);
              break;
            }
          }
        }
        if (al.Count == 0) {
          return new Patient[0];
        }
        temp = (Patient[]) al.ToArray(typeof(Patient));
      }
      // recalls RX!!!
      if (d7 != null && d8 != null) {
        // Account ids come back as text and are compared after int.Parse. An empty list or no
        // overlap ends the report with no patients.
        string[] temp3 = data.getRecallPatsLastRX(d7,d8,spec_only);
        if (temp3.Length == 0) {
          return new Patient[0];
        }
        ArrayList al = new ArrayList();
        //only pat and acctid are filled in...
        for (int i = 0; i < temp.Length; i++) {
          for (int j = 0; j < temp3.Length; j++) {
            if (temp[i].getAcctid() == int.Parse(temp3[j])) {
              al.Add(temp[i]);
              break;
            }
          }
        }
        if (al.Count == 0) {
          return new Patient[0];
        }
        temp = (Patient[]) al.ToArray(typeof(Patient));
      }
      // recalls BILLIDS!!!
      if (d9 != null && d10 != null) {
        // Same intersection as the prescription filter, against the accounts billed with the given
        // bill ids between d9 and d10.
        string[] temp4 = data.getAcctidFromBillids(d9,d10,billids);
        if (temp4.Length == 0) {
          return new Patient[0];
        }
        ArrayList al = new ArrayList();
        //only pat and acctid are filled in...
        for (int i = 0; i < temp.Length; i++) {
          for (int j = 0; j < temp4.Length; j++) {
            if (temp[i].getAcctid() == int.Parse(temp4[j])) {
              al.Add(temp[i]);
              break;
            }
          }
        }
        if (al.Count == 0) {
          return new Patient[0];
        }
        temp = (Patient[]) al.ToArray(typeof(Patient));
      }
      // futureAppts B skips this filter. Otherwise each patient with a future exam is flagged
      // through its updated field; Y then keeps flagged patients and N keeps the rest, while any
      // other letter keeps none. The flag is set on the returned objects themselves.
      if (futureAppts != 'B') {
        //get future appointments - remove those that don't meet that criteria (if yes...)/(if no)
        int[] tempfa = data.getAllFutureExams();
        for (int i = 0; i < temp.Length; i++) {
          for (int j = 0; j < tempfa.Length; j++) {
            if (temp[i].getAcctid() == tempfa[j]) {
              temp[i].updated = true;
              break;
            }
          }
        }
        ArrayList rr = new ArrayList();
        for (int i = 0; i < temp.Length; i++) {
          if ((futureAppts == 'Y' && temp[i].updated) || (futureAppts == 'N' && !temp[i].updated)) {
            rr.Add(temp[i]);
          }
        }
        temp = (Patient[]) rr.ToArray(typeof(Patient));
        //if matches filter, then display, otherwise remove
      }
      return temp;
    }
    /// <summary>
    /// Gets the contact number (if it exists) for a vendor name (in cnivendors)
    /// </summary>
    public virtual string getVenContactNum(string name) {
      return data.getVenContactNum(name);
    }
    /// <summary>
    /// Gets the contact number (if it exists) for a lab name (in cnilabs)
    /// </summary>
    public virtual string getLabContactNum(string name) {
      return data.getLabContactNum(name);
    }
    /// <summary>
    /// Gets the employee id of the doctor who set the bill last on a particular day
    /// </summary>
    public virtual int getBillLastEmpid(int acctid, java.sql.Date today) {
      return data.getBillLastEmpid(acctid, today);
    }
    /// <summary>
    /// This returns an array of Strings, the first array index will equal the ini file page and the second
    /// will equal the number of lines in all of them - order: first ini, second inis second line, third inis third line, etc.
    /// </summary>
    public virtual string[][] readPatientDefaults() {
      // Each reader passes an ini fid and the number of lines that page holds to readIniFile, and
      // the matching writer uses the same fid.
      return readIniFile(4,14);
    }
    public virtual string[][] readFramesPageDefaults() {
      return readIniFile(5,11);
    }
    public virtual string[][] readComplaintsDefaults() {
      return readIniFile(5,10);
    }
    public virtual string[][] readTreatmentDefaults() {
      return readIniFile(6,9);
    }
    public virtual string[][] readCLDefaults() {
      return readIniFile(6,5);
    }
    public virtual string[][] readSPDefaults() {
      return readIniFile(8,1);
    }
    public virtual string[][] readCLOrderDefaults() {
      return readIniFile(9,3);
    }
    public virtual string[][] readBillingDefaults() {
      return readIniFile(10,3);
    }
    public virtual string[][] readHCFADefaults() {
      return readIniFile(11,4);
    }
    public virtual string[][] readCLPresDefaults() {
      return readIniFile(12,3);
    }
    public virtual string[] readBillGroupDefaults() {
      // Only the first page of the two-level result is returned.
      return readIniFile(13,1)[0];
    }
    public virtual string[][] readInventoryDefaults() {
      return readIniFile(15,1);
    }
    public virtual string readInvLabelDefaults(int type) {
      // Label settings live at fid 17 plus type, the same place writeInvLabelDefaults writes.
      return data.getINIdata(17+type);
    }
    /// <summary>
    /// This writes to the proper ini file, if there is no text, there is no write, the first
    /// array index must equal the ini file page and the second is the number of lines in the page.
    /// </summary>
    public virtual void writePatientDefaults(string[][] vals) {
      writeIniFile(vals, 4);
    }
    public virtual void writeFramesPageDefaults(string[][] vals) {
      writeIniFile(vals, 5);
    }
    public virtual void writeComplaintsDefaults(string[][] vals) {
      // Writes to the same fid 5 as writeFramesPageDefaults. The two readers differ only in line
      // count, 11 and 10; treatment and contact lens defaults share fid 6 in the same way.
      writeIniFile(vals, 5);
    }
    public virtual void writeTreatmentsDefaults(string[][] vals) {
      writeIniFile(vals, 6);
    }
    public virtual void writeCLDefaults(string[][] vals) {
      writeIniFile(vals, 6);
    }
    public virtual void writeBillingDefaults(string[][] vals) {
      writeIniFile(vals, 10);
    }
    public virtual void writeHCFADefaults(string[][] vals) {
      writeIniFile(vals, 11);
    }
    public virtual void writeSPDefaults(string[][] vals) {
      writeIniFile(vals, 8);
    }
    public virtual void writeCLOrderDefaults(string[][] vals) {
      writeIniFile(vals, 9);
    }
    public virtual void writeCLPresDefaults(string[][] vals) {
      writeIniFile(vals, 12);
    }
    public virtual void writeInventoryDefaults(string[][] vals) {
      writeIniFile(vals, 15);
    }
    public virtual void writeInvLabelDefaults(int type, string vals) {
      data.updateINIFile(17+type,1,vals);
    }
    public virtual string[] getCollectionFromUPCCD(string man) {
      return data.getCollectionFromUPCCD(man);
    }
    public virtual string[] getFrameNameFromUPCCD(string man, string collect) {
      return data.getFrameNameFromUPCCD(man,collect);
    }
    public virtual string[] getFrameColorFromUPCCD(string man, string collect, string name) {
      return data.getFrameColorFromUPCCD(man,collect,name);
    }
    public virtual Frame getFrameFromUPCCD(string man, string collect, string name, string color) {
      return data.getFrameFromUPCCD(man,collect,name,color);
    }
    public virtual Patient[] getPatientPastDue(bool credit) {
      return data.getPatientPastDue(credit);
    }
    /// <summary>
    ///adds a diagnostic code to the patient exam
    /// </summary>
    public virtual DiagCode[] getAllDiagCodes(bool all) {
      return data.getAllDiagCodes(all);
    }
    public virtual bool createDiagCode(DiagCode dc) {
      addUserLog(25, 1, dc.code+" "+dc.diag, 1, 0);
      return data.createDiagCode(dc);
    }
    public virtual bool updateDiagCode(DiagCode dc) {
      addUserLog(25, 2, dc.code+" "+dc.diag, 1, 0);
      return data.updateDiagCode(dc);
    }
    public virtual bool deleteDiagCode(DiagCode dc) {
      addUserLog(25, 3, dc.code+" "+dc.diag, 1, 0);
      return data.deleteDiagCode(dc);
    }
    public virtual bool deleteDiagCodes() {
      addUserLog(25, 3, "Replace all codes", 3, 0);
      return data.deleteDiagCodes();
    }
    public virtual DiagCode getDiagCode(string dc) {
      return data.getDiagCode(dc);
    }
    /// <summary>
    ///gets the appt of the day for a patient
    /// returns the schedule for the patient (for today), null if there is no schedule today
    /// </summary>
    public virtual Schedule getApptToday(int acctid) {
      return data.getApptToday(acctid);
    }
    /// <summary>
    ///Gets the retinoscopy slip
    /// </summary>
    public virtual Rslip getRslip(int acctid) {
      return data.getRslip(acctid);
    }
    public virtual bool deleteRslip(Rslip rs) {
      addUserLog(26, 3, null, 1, rs.acctid);
      return data.deleteRslip(rs);
    }
    public virtual bool createRslip(Rslip rs) {
      addUserLog(26, 1, null, 1, rs.acctid);
      // Acts as an upsert: an existing slip for the account is updated, otherwise a new one is
      // created.
      if (getRslip(rs.acctid) == null) {
        return data.createRslip(rs);
      }
      return data.updateRslip(rs);
    }
    public virtual bool closeRslip(Rslip rs) {
      addUserLog(26, 4, null, 1, rs.acctid);
      return data.closeRslip(rs);
    }
    public virtual bool updateInvoice(Invoice @in) {
      addUserLog(15, 2, ""+@in.invoice, 2, @in.acctid);
      //go through trans to see what to update or what to add
      for (int i = 0; i < @in.trans.Count; i++) {
        Trans t = (Trans) @in.trans[i];
        if (t.transid == 0) {
          data.createTrans(t);
        } else {
          updateTrans(t);
        }
      }
      //payments
      for (int i = 0; i < @in.pays.Count; i++) {
        TransP tp = (TransP) @in.pays[i];
        updateTransP(tp, @in.acctid);
      }
      data.updateInv(@in);
      return true;
    }
    public virtual Trans[] getFrameTrans(java.sql.Date d1, java.sql.Date d2) {
      return data.getFrameTrans(d1,d2);
    }
    public virtual Trans[] getContactTrans(java.sql.Date d1, java.sql.Date d2) {
      return data.getContactTrans(d1,d2);
    }
    public virtual RecallType getRecallType(int rtid) {
      return data.getRecallType(rtid);
    }
    public virtual RecallReport[] getRecallAppts(java.sql.Date sdate, java.sql.Date edate) {
      return data.getRecallAppts(sdate, edate);
    }
    public virtual Patient[] getRecallPatsLastExam(java.sql.Date d1, java.sql.Date d2) {
      return data.getRecallPatsLastExam(d1,d2,true);
    }
    public virtual bool deleteReport(Report r) {
      addUserLog(27, 3, r.name, 2, 0);
      return data.deleteReport(r);
    }
    public virtual Report updateReport(Report r) {
      addUserLog(27, 1, r.name, 2, 0);
      return data.updateReport(r);
    }
    public virtual Report[] getAllReports() {
      return data.getAllReports();
    }
    public virtual Rslip[] getOpenRslip() {
      return data.getOpenRslip();
    }
    public virtual Invoice[] getAllInvoice(java.sql.Date d1, java.sql.Date d2) {
      return data.getAllInvoice(d1, d2);
    }
    /// <summary>
    /// This reads the schedule colors as a string.  They should follow the order that is defined in CNIcalendar
    /// </summary>
    public virtual string[] readSchedColors() {
      // Stored as one comma-separated string. Empty or missing data gives an empty array instead
      // of an array with one empty entry.
      string temp = data.getINIdata(7);
      if (temp == null || temp.Equals("")) {
        return new string[0];
      }
      return temp.Split(',');
    }
    /// <summary>
    /// This writes the schedule colors
    /// </summary>
    public virtual bool writeSchedColors(string temp) {
      addUserLog(13, 5, null, 2, 0);
      return data.updateINIFile(7,0,temp);
    }
    /// <summary>
    /// This reads the defaults associated with that page (if any)
    /// </summary>
    public virtual string readSchedPageDefs() {
      string temp = data.getINIdata(14);
      // Missing data becomes an empty string, so callers never get null.
      if (temp != null) {
        return temp;
      }
      return "";
    }
    /// <summary>
    /// This writes the defaults associated with that page (if any)
    /// </summary>
    public virtual bool writeSchedPageDefs(string temp) {
      return data.updateINIFile(14,0,temp);
    }
    /// <summary>
    /// This reads whether or not to save patient images in memory
    /// The insight_inis fid = 16
    /// </summary>
    public virtual bool getPatMemory() {
      // Returns true unless the stored text is exactly 1, including when nothing is stored.
      string temp = data.getINIdata(16);
      return !"1".Equals(temp);
    }
    /// <summary>
    /// Writes whether or not to save patient images in memory
    /// The insight_inis fid = 16
    /// </summary>
    public virtual bool writePatMemory(bool val) {
      addUserLog(13, 6, ""+(val ? "true" : "false"), 2, 0);
      // The flag is stored negated, mirroring getPatMemory, which reads it back inverted.
      return data.updateINIFile(16, 0, ""+DataBean.getBool(!val));
    }
    public virtual Dvi[] getDVI() {
      return data.getDVI();
    }
    public virtual bool updateDvi(Dvi dvi) {
      addUserLog(13, 7, dvi.xml, 1, 0);
      return data.updateDvi(dvi);
    }
    public virtual Dvi getDVI(int manid) {
      return data.getDVI(manid);
    }
    /// <summary>
    ///deletes a frames page record
    /// </summary>
    public virtual bool deleteFramePageData(FramePageData fpd) {
      addUserLog(20, 3, ""+fpd.fpid, 2, fpd.acctid);
      return data.deleteFramePageData(fpd);
    }
    public virtual bool createHCFA_data(HCFA_data hcfa) {
      addUserLog(15, 4, ""+hcfa.invoiceid, 1, 0);
      return data.createHCFA_data(hcfa);
    }
    public virtual HCFA_data getHCFA_data(int invoiceid, int insid) {
      return data.getHCFA_data(invoiceid, insid);
    }
    public virtual HCFA_data[] getBatchHCFA() {
      return data.getBatchHCFA();
    }
    public virtual bool createAlert(Alert a) {
      addUserLog(28, 1, a.text, 1, a.acctid);
      return data.createAlert(a);
    }
    public virtual bool deleteAlert(Alert a) {
      addUserLog(28, 3, a.text, 2, a.acctid);
      return data.deleteAlert(a);
    }
    /// <summary>
    /// This retrieves all of the alerts that have been created under a particular acctid.
    /// </summary>
    /// <returns> a string array with each alert in it. </returns>
    public virtual Alert[] getAlerts(int acctid) {
      return data.getAlerts(acctid,-1);
    }
    /// <summary>
    /// This retrieves all of the alerts and shows them to the user.
    /// </summary>
    public virtual void getAlertMsg(int acctid, int page) {
      string temp = getAlertMsgText(acctid, page);
      if (!temp.Equals("")) {
        // getAlertMsgText joins alerts with " | ", and this splits them back into lines, so a " |
        // " inside an alert's own text also becomes a line break. No box appears when there are no
        // alerts.
        temp = temp.Replace(" | ", "\r\n");
        MessageBox.Show(temp, "Patient Alert Message");
      }
    }
    /// <summary>
    /// This retrieves all of the alerts and shows them to the user.
    /// </summary>
    /// <returns> the alerts joined together, empty if no alerts were found. </returns>
    public virtual string getAlertMsgText(int acctid, int page) {
      Alert[] al = data.getAlerts(acctid,page);
      string temp = "";
      // The separator goes only between entries, never after the last, and an empty array gives an
      // empty string.
      for (int i = 0; i < al.Length; i++) {
        temp += al[i].text;
        if (al.Length-1 != i) {
          temp += " | ";
        }
      }
      return temp;
    }
    /// <summary>
    /// Removes a patient from a batch
    /// </summary>
    public virtual bool removeFromBatch(HCFA_data hcfa) {
      addUserLog(15, 5, ""+hcfa.invoiceid, 1, 0);
      return data.removeFromBatch(hcfa);
    }
    /// <summary>
    /// Deletes a recurring schedule
    /// </summary>
    public virtual bool deleteRecurSched(Schedule sched) {
      int acctid = 0;
      // Account ids of zero or below are logged as 0.
      if (sched.acctid > 0) {
        acctid = sched.acctid;
      }
      addUserLog(9, 4, ""+sched.reschedid, 2, acctid);
      return data.deleteRecurSched(sched.reschedid,sched.date);
    }
    public virtual bool updateEmailSettings(Email em) {
      addUserLog(13, 8, null, 2, 0);
      return data.updateEmailSettings(em);
    }
    public virtual Email getEmailSettings() {
      return data.getEmailSettings();
    }
    /// <summary>
    /// Deletes an email template too
    /// </summary>
    public virtual bool deleteRecallTemplate(RecallTemplate et) {
      addUserLog(29, 3, et.getValue("a"), 2, 0);
      return data.deleteRecallTemplate(et);
    }
    public virtual bool createRecallTemplate(RecallTemplate em) {
      addUserLog(29, 1, em.getValue("a"), 2, 0);
      return data.createRecallTemplate(em);
    }
    public virtual RecallTemplate[] getRecallTemplates() {
      return data.getRecallTemplates();
    }
    /// <summary>
    /// Method removeInsightFile
    /// @param string filename - the relative path of the insight file to remove </summary>
    public virtual void removeInsightFile(string filename) {
      data.removeInsightFile(filename);
    }
    /// <summary>
    /// Method uploadInsightFile
    /// @param string filename - the relative path of the insight file to upload
    /// @param byte[] bytes - the bytes of file to upload </summary>
    public virtual void uploadInsightFile(string filename, byte[] bytes) {
      addUserLog(13, 9, filename, 3, 0);
      data.uploadInsightFile(filename, bytes);
    }
    /// <summary>
    /// Method replaceInsightFile
    /// @param string filename - the relative path of the insight file to replace
    /// @param byte[] bytes - the bytes of file to replace </summary>
    public virtual void replaceInsightFile(string filename, byte[] bytes) {
      addUserLog(13, 10, filename, 2, 0);
      data.replaceInsightFile(filename, bytes);
    }
    /// <summary>
    /// Method updateInsightVersion </summary>
    public virtual void updateInsightVersion() {
      addUserLog(13, 11, null, 2, 0);
      data.updateInsightVersion();
    }
    /// <summary>
    /// Method getInsightFiles </summary>
    /// <returns> a String array of all the Insight files </returns>
    public virtual string[] getInsightFiles() {
      return data.getInsightFiles();
    }
    public virtual LetterMod[] getLetterMod() {
      return data.getLetterMod();
    }
    public virtual string getPostLetter(int num, int num2) {
      return data.getPostLetter(num, num2);
    }
    public virtual bool savePostLetter(int letter, int type, string xml) {
      return data.savePostLetter(letter, type, xml);
    }
    public virtual bool savePostLetterWF(int letter, WizField[] wf) {
      addUserLog(30, 1, ""+letter, 2, 0);
      // Each field's ToString becomes one CRLF-terminated line. The second argument to
      // savePostLetter picks the stored part of the letter: 2 here, 0 for controls, 1 for the xml
      // and 4 for the name. getPostLetterXML reads part 1 back.
      StringBuilder sb = new StringBuilder();
      for (int i = 0; i < wf.Length; i++) {
        sb.Append(wf[i]+"\r\n");
      }
      return data.savePostLetter(letter, 2, sb.ToString());
    }
    public virtual bool savePostLetterLM(int letter, string name) {
      addUserLog(30, 2, ""+name, 2, 0);
      return data.savePostLetter(letter, 4, name);
    }
    public virtual bool savePostLetterWC(int letter, WizControl[] wc) {
      addUserLog(30, 3, ""+letter, 2, 0);
      StringBuilder sb = new StringBuilder();
      for (int i = 0; i < wc.Length; i++) {
        sb.Append(wc[i]+"\r\n");
      }
      return data.savePostLetter(letter, 0, sb.ToString());
    }
    public virtual string getPostLetterXML(int num) {
      return data.getPostLetter(num, 1);
    }
    public virtual bool savePostLetterXML(int letter, string xml) {
      addUserLog(30, 4, ""+letter, 2, 0);
      return data.savePostLetter(letter, 1, xml);
    }
    public virtual Patient[] getPatReferral(java.sql.Date sdate, java.sql.Date edate) {
      return data.getPatReferral(sdate, edate);
    }
    public virtual bool deletePostLetter(int index) {
      addUserLog(30, 5, ""+index, 2, 0);
      return data.deletePostLetter(index);
    }
    public virtual LetterMod createLetterMod() {
      addUserLog(30, 6, null, 1, 0);
      return data.createLetterMod();
    }
    public virtual Invoice getLastInvoice(int acctid) {
      return data.getLastInvoice(acctid);
    }
    public virtual bool deletePatFile(int fid, int acctid, int tbl) {
      addUserLog(10, 3, ""+fid, 2, acctid);
      return data.deletePatFile(fid, tbl);
    }
    public virtual RecallType[] getRecallTypes() {
      return data.getRecallTypes();
    }
    public virtual bool createRecallType(RecallType rt) {
      addUserLog(29, 6, rt.name, 1, 0);
      return data.createRecallType(rt);
    }
    public virtual bool deleteRecallType(RecallType rt) {
      addUserLog(29, 7, rt.name, 2, 0);
      return data.deleteRecallType(rt);
    }
    public virtual bool createRecall(PatRecall r) {
      addUserLog(29, 4, (r.rtid)+" "+r.date, 1, r.acctid);
      return data.createRecall(r);
    }
    public virtual bool deleteRecall(int acctid, int recid) {
      addUserLog(29, 5, ""+recid, 1, acctid);
      return data.deleteRecall(acctid, recid);
    }
    public virtual PatRecall[] getRecalls(int acctid) {
      return data.getRecalls(acctid);
    }
    public virtual PatRecall[] getRecalls(java.sql.Date d1, java.sql.Date d2) {
      return data.getRecalls(d1, d2);
    }
    /// <summary>
    /// This gets all the voided invoices from a particular date
    /// </summary>
    public virtual Invoice[] getVoidedInvoice(java.sql.Date d) {
      return data.getVoidedInvoice(d, null);
    }
    /// <summary>
    /// This gets all the voided invoices from a particular date to the next date.
    /// It also will only return those invoices that were voided not on the day they were set.
    /// </summary>
    public virtual Invoice[] getVoidedInvoice(java.sql.Date d, java.sql.Date d2) {
      return data.getVoidedInvoice(d, d2);
    }
    /// <summary>
    /// Updates a transaction payment
    /// </summary>
    public virtual bool updateTransP(TransP p, int acctid) {
      // The log notes hold the value stored under a in the payment's xml and the combined patient
      // plus insurance amount. VOID is put in front for voided payments.
      string temp = CNIcomponent.getStrFromXML(p.xml,"a")+" "+displayMoney(p.pat_bal+p.ins_bal);
      if (p.isVoided()) {
        temp = "VOID "+temp;
      }
      addUserLog(15, 6, temp, 2, p.acctid);
      return data.updateTransP(p);
    }
    /// <summary>
    /// Updates a transaction
    /// </summary>
    public virtual bool updateTrans(Trans t) {
      // Same log format as updateTransP, for a transaction.
      string temp = CNIcomponent.getStrFromXML(t.xml,"a")+" "+displayMoney(t.pat_bal+t.ins_bal);
      if (t.isVoid()) {
        temp = "VOID "+temp;
      }
      addUserLog(15, 7, temp, 2, t.acctid);
      return data.updateTrans(t);
    }
    public virtual bool createMedRecImage(File f) {
      addUserLog(11, 2, ""+f.fid, 1, f.acctid);
      return data.createMedRecImage(f);
    }
    public virtual bool deleteMedRecImage(File f) {
      addUserLog(11, 3, ""+f.fid, 2, f.acctid);
      return data.deleteMedRecImage(f);
    }
    public virtual File[] getMedRecImage(int acctid) {
      return data.getMedRecImage(acctid);
    }
    public virtual Schedule[] getAllScheds(java.sql.Date d, java.sql.Date d2, int empid) {
      return data.getAllScheds(d, d2, empid);
    }
    public virtual Schedule[] getSchedSignedIn() {
      return data.getSchedSignedIn();
    }
    public virtual void syncSystemClock() {
      // Uses the server's timestamp. java.util.Date getYear counts from 1900 and getMonth from 0,
      // hence the +1900 and +1. The value is taken as local time, converted to universal time and
      // passed to Dll.Kernel.SetSystemTime.
      java.sql.Timestamp temp = data.getCurrentTime();
      DateTime cal = new DateTime(temp.getYear()+1900, temp.getMonth()+1, temp.getDate(),
                                  temp.getHours(), temp.getMinutes(), temp.getSeconds());
      cal = TimeZone.CurrentTimeZone.ToUniversalTime(cal);
      Dll.Kernel.SetSystemTime(cal);
    }
    public virtual bool deleteContactOrder(ContactOrder co) {
      addUserLog(24, 3, ""+co.fpid, 2, co.acctid);
      return data.deleteContactOrder(co);
    }
    public virtual string[] getVWUser() {
      // Returns a two-element array of the values stored under the xml fields u and p. Missing
      // data, or either field missing, gives two empty strings, never null.
      string temp = data.getVWdata(0);
      if (temp == null || temp.Equals("")) {
        return new string[] {"", ""};
      }
      string user = CNIcomponent.getStrFromXML(temp,"u");
      string pass = CNIcomponent.getStrFromXML(temp,"p");
      if (user == null || pass == null) {
        return new string[] {"", ""};
      }
      return new string[] {user, pass};
    }
    public virtual bool writeVWUser(string username, string password) {
      addUserLog(13, 18, username, 3, 0);
      // Only the user name is logged. Both values are stored together as xml fields u and p, the
      // format getVWUser reads.
      return data.writeVWData(0, CNIcomponent.makexml(username,"u")+CNIcomponent.makexml(password,"p"));
    }
    public virtual bool writeVWURL(string xml) {
      addUserLog(13, 13, null, 3, 0);
      return data.writeVWData(1, xml);
    }
    public virtual string getVWURL() {
      return data.getVWdata(1);
    }
    public virtual PrinterSettings getPrinterSettings() {
      return getPrinterSettings(false);
    }
    public virtual PrinterSettings getPrinterSettings(bool select) {
      // The ini Printer entry names the preferred printer. With select set, the user picks through
      // a dialog that starts on it; otherwise it is applied silently when non-empty.
      string printers = getIniValue("Printer");
      if (select) {
        return getPrinter(printers);
      }
      PrinterSettings ps = new PrinterSettings();
      if (printers != null && !printers.Equals("")) {
        ps.PrinterName = printers;
      }
      return ps;
    }
    public virtual PrinterSettings getPrinter(string printerd) {
      try {
        PrintDialog printDialog1 = new PrintDialog();
        PrinterSettings ps1 = new PrinterSettings();
        if (printerd != null && !printerd.Equals("")) {
          ps1.PrinterName = printerd;
        }
        // Collation, page ranges, selection printing and help are turned off before the dialog
        // opens. Cancel falls through to null.
        ps1.Collate = false;
        printDialog1.PrinterSettings = ps1;
        printDialog1.AllowSomePages = false;
        printDialog1.AllowSelection = false;
        printDialog1.ShowHelp = false;
        if (DialogResult.OK.Equals(printDialog1.ShowDialog())) {
          return ps1;
        }
      } catch (Exception e) {
        // Any exception shows a message and reopens the dialog with default settings, without the
        // saved printer name.
        MessageBox.Show("Error: Unable to select printer");
        PrintDialog printDialog1 = new PrintDialog();
        PrinterSettings ps1 = new PrinterSettings();
        ps1.Collate = false;
        printDialog1.PrinterSettings = ps1;
        printDialog1.AllowSomePages = false;
        printDialog1.AllowSelection = false;
        printDialog1.ShowHelp = false;
        if (DialogResult.OK.Equals(printDialog1.ShowDialog())) {
          return ps1;
        }
      }
      return null;
    }
    public virtual Billing[] sortBilling(Billing[] b) {
      // In-place exchange sort, ascending by compareBill, and the same array is returned. Example:
      // 30, 12A, 12 sorts to 12, 12A, 30, because equal numeric prefixes fall back to string
      // order.
      for (int j = 0; j < b.Length; j++) {
        for (int i = j + 1; i < b.Length; i++) {
          Billing bol = b[i];
          if (compareBill(b[j].billid, b[i].billid) > 0) {
            b[i] = b[j];
            b[j] = bol;
          }
        }
      }
      return b;
    }
    private float getNum(string temp) {
      // Parses the leading number of a bill id by reading digits and one decimal point up to the
      // first other character. Examples: 12.5A gives 12.5, 1.2.3 gives 1.2, A12 gives 0, and null
      // or empty gives 0. A parse failure is caught and returns 0.
      if (temp == null || temp.Length == 0) {
        return 0;
      }
      try {
        char[] number = temp.ToCharArray();
        bool foundDec = false;
        for (int i = 0; i < number.Length; i++) {
          if (char.IsDigit(number[i])) {
            continue;
	  }
          if (number[i] == '.') {
            if (!foundDec) {
              foundDec = true;
              continue;
	    }
            // A second point right after a leading point, as in text starting with two points,
            // gives 0.
            if (i == 1) {
              return 0;
  	    }
            return float.Parse(temp.Substring(0,i));
	  }
          if (i == 0) {
            return 0;
          }
          return float.Parse(temp.Substring(0,i));
	}
        return float.Parse(temp);
      } catch (Exception e) {}
      return 0;
    }
    private int compareBill(string a, string b) {
      // Numeric prefixes decide first. Only equal prefixes, including two non-numeric ids that
      // both give 0, fall back to the culture-sensitive string.Compare.
      float a2 = getNum(a);
      float b2 = getNum(b);
      int temp = 0;
      if (a2 > b2) {
        temp = 1;
      } else if (a2 < b2) {
	temp = -1;
      } else if (a2 == b2) {
	temp = string.Compare(a,b);
      }
      return temp;
    }
    //Phone Calls
    public virtual normeto.dial.PhoneType[] getPhoneTypes() {
      return data.getPhoneTypes();
    }
    public virtual bool createPhoneMessageFrag(normeto.dial.PhoneMessageFrag pmf) {
      addUserLog(31, 1, ""+pmf.fragid, 1, 0);
      return data.createPhoneMessageFrag(pmf);
    }
    public virtual bool deletePhoneMessageFrag(normeto.dial.PhoneMessageFrag pmf) {
      addUserLog(31, 2, ""+pmf.fragid, 2, 0);
      return data.deletePhoneMessageFrag(pmf);
    }
    public virtual bool updatePhoneType(normeto.dial.PhoneType pt) {
      addUserLog(31, 3, pt.name, 1, 0);
      //must update the messages and message frags too
      bool saved = true;
      // Each message is updated first. Its fragments are then numbered 1, 2, 3 by position, loaded
      // from disk when they still name a file, and saved through createPhoneMessageFrag, which
      // logs each one. The filename is cleared once its bytes are read.
      for (int j = 0; j < pt.messages.Length; j++) {
        data.updatePhoneMessage(pt.messages[j]);
        for (int i = 0; i < pt.messages[j].frags.Length; i++) {
          try {
	    normeto.dial.PhoneMessageFrag pmf = pt.messages[j].frags[i];
	    pmf.orderid = i+1;
            if (pmf.filename != null) {
              pmf.bs = File.getBytesFromFile(new java.io.File(pmf.filename));
              pmf.filename = null;
            }
            createPhoneMessageFrag(pmf);
          } catch (Exception e) {
            System.Console.WriteLine("Error: There was error while trying to save a file."+e);
            saved = false;
          }
        }
      }
      return data.updatePhoneType(pt) && saved;
    }
    public virtual PhoneCallReport[] getPatNot(java.sql.Date d1, java.sql.Date d2, bool frames, bool contacts, java.sql.Date d3, java.sql.Date d4, bool frames_tb, bool contacts_tb) {
      return data.getPatNot(d1,d2,frames,contacts,d3,d4,frames_tb,contacts_tb);
    }
    public virtual bool updateBalances(int acctid, bool payment) {
      return data.updateBalances(acctid, payment);
    }
    public virtual string getExpr(string text) {
      return data.getExpr(text);
    }
    public virtual Invoice_View getInvoiceView() {
      return data.getInvoiceView();
    }
    public virtual bool updateInvoiceView(Invoice_View iv) {
      addUserLog(13, 14, null, 3, 0);
      return data.updateInvoiceView(iv);
    }
    public virtual bool updatePatBalances(int acctid, bool payment) {
      // Makes the same DataBean call as updateBalances.
      return data.updateBalances(acctid, payment);
    }
    /// <summary>
    /// This checks the CrystalPM server for any updates
    /// </summary>
    public virtual string checkForUpdates() {
      return getCbean().checkForUpdates();
    }
    public virtual string[] checkForAlerts() {
      return getCbean().checkForAlerts();
    }
    public virtual bool installUpdate(string version, BackgroundWorker bw) {
      return getCbean().installUpdate(version, bw);
    }
    public virtual bool removePatient(int id) {
      // Both status changes use changePatientStatus: true for removal, false for an added patient.
      return getCbean().changePatientStatus(id,true);
    }
    public virtual bool addedPatient(int id) {
      return getCbean().changePatientStatus(id,false);
    }
    public virtual Pat[] getPatients(string text, int type) {
      string lastname = null;
      string firstname = null;
      string contact = null;
      string patcnumber = null;
      string phone = null;
      string acctid = null;
      string email = null;
      string zip = null;
      // type selects how text is read. 0 is last,first and 1 is first,last, where the part after
      // the comma is optional. 2 is contact, 3 is patcnumber, 5 is acctid with an optional
      // ,lastname, 6 is email, and anything else is a zip.
      if (type == 0) {
        int loc = text.IndexOf(',');
        if (loc == -1) {
          lastname = text;
        } else {
          lastname = text.Substring(0,loc);
          firstname = text.Substring(loc+1);
	}
      } else if (type == 1) {
        int loc = text.IndexOf(',');
        if (loc == -1) {
          firstname = text;
        } else {
          firstname = text.Substring(0,loc);
          lastname = text.Substring(loc+1);
	}
      } else if (type == 2) {
        contact = text;
      } else if (type == 3) {
        patcnumber = text;
      } else if (type == 4) {
        // Phone text is split on / and rearranged into a pattern with % wildcards. Three parts
        // a/b/c give c-a-b, with % appended when c has fewer than 4 characters. Two parts a/b give
        // %-a-b, and one part a gives %-%-a. Example: 12/3456 gives %-12-3456.
        string[] texts = text.Split('/');
        if (texts.Length == 3) {
          if (texts[2].Length < 4) {
            texts[2] += "%";
          }
          phone = texts[2]+'-'+texts[0]+'-'+texts[1];
        } else if (texts.Length == 2) {
          phone = "%-"+texts[0]+'-'+texts[1];
        } else {
          phone = "%-%-"+texts[0];
        }
      } else if (type == 5) {
        int loc = text.IndexOf(',');
        if (loc == -1) {
          acctid = text;
        } else {
          acctid = text.Substring(0,loc);
          lastname = text.Substring(loc+1);
	}
      } else if (type == 6) {
        email = text;
      } else  {
        zip = text;
      }
      return data.getPatients(lastname,firstname,contact,patcnumber,phone,acctid,email,zip);
    }
    public virtual string[][] getAllPatsTiny() {
      return data.getAllPatsTiny();
    }
    public virtual byte[][] getInsCard(int acctid, int index) {
      return data.getInsCard(acctid, index);
    }
    /// <summary>
    /// Gets all the totals of all the invoice (patient and insurance) stored in the database.
    /// </summary>
    /// <returns> The total as a long. </returns>
    public virtual long getYearlyInsuranceTotals(int acctid, int insid, java.sql.Date startdate) {
      return data.getYearlyInsuranceTotals(acctid, insid, startdate);
    }
    public virtual long getPatTotals(int acctid, java.sql.Date startdate) {
      return data.getPatTotals(acctid, startdate);
    }
    public virtual int getNumVisits(int acctid, java.sql.Date startdate) {
      return data.getNumVisits(acctid, startdate);
    }
    /// <summary>
    /// This adds a user log.
    /// The function is a wrapper function for all necessary functions
    /// </summary>
    public virtual bool addUserLog(int action, int subaction, string notes, short warn, int acctid) {
      // log_level 0 turns logging off. Otherwise an entry is written only when its warn value is
      // at least log_level: with log_level 2, warn 1 entries are skipped and warn 2 and 3 are
      // written. Skipped entries report true.
      if (log_level == 0) {
        return true;
      } else if (log_level <= warn) {
        int empid = 0;
        // Before anyone logs in, currentEmp is null and entries carry employee 0.
        if (currentEmp != null) {
          empid = currentEmp.empid;
        }
        return data.addUserLog(action, subaction, empid, notes, hostname, acctid, warn);
      }
      return true;
    }
    /// <summary>
    /// This adds a frame log - specifically for when orders are done such as in frames page, contact page, register page,
    /// and several others.
    /// </summary>
    public virtual bool addFrameLog(int fpid, int acctid, int type, string xml) {
      // Unlike addUserLog, this always writes, whatever log_level is.
      int empid = 0;
      if (currentEmp != null) {
        empid = currentEmp.empid;
      }
      return data.addFrameLog(fpid, acctid, type, xml, empid);
    }
    /// <summary>
    /// This retrieves the frame log - it can retrieve based upon a FramePageData object or a ContactOrder object
    /// </summary>
    public virtual Frame_Log[] getFrameLog(int fpid, int acctid) {
      return data.getFrameLog(fpid,acctid);
    }
    public virtual CPMUpdates getCPMU() {
      return data.getCPMU();
    }
    /// <summary>
    /// This reads the data from the insight_inis table
    /// </summary>
    /// <returns> String of the info that needs parsing </returns>
    public virtual string getINIData(int fid) {
      return data.getINIdata(fid);
    }
    /// <summary>
    /// This writes the data from the insight_inis table
    /// </summary>
    /// <returns> True - if there were no problems updating, false otherwise </returns>
    public virtual bool writeINIData(int fid, string xml) {
      return data.updateINIFile(fid, 1, xml);
    }
    public virtual bool shareFiles(bool sharemr, bool sharepl, string notes, int crystalpmid) {
      // getCbean makes sure cbean exists before the direct field use below. Earlier shared rows
      // for this crystalpmid are deleted first, so each call replaces what was shared before. The
      // notes row (type 1) is always written, and text values go through DataBean.validateStr
      // before being placed in the statements.
      getCbean();
      cbean.runUpdate("delete from shared_files where crystalpmid="+crystalpmid);
      cbean.runUpdate("delete from shared_letters where crystalpmid="+crystalpmid);
      cbean.runUpdate("insert into shared_files (crystalpmid,type,fileid,data) values ("+crystalpmid+",1,1,"+DataBean.validateStr(notes)+")");
      // Sharing stores the three INI data blocks 1, 2 and 3 as type 2 rows with matching fileid.
      if (sharemr) {
        addUserLog(13, 16, null, 2, 0);
        string otherstuff = data.getINIdata(1);
        cbean.runUpdate("insert into shared_files (crystalpmid,type,fileid,data) values ("+crystalpmid+",2,1,"+DataBean.validateStr(otherstuff)+")");
        otherstuff = data.getINIdata(2);
        cbean.runUpdate("insert into shared_files (crystalpmid,type,fileid,data) values ("+crystalpmid+",2,2,"+DataBean.validateStr(otherstuff)+")");
        otherstuff = data.getINIdata(3);
        cbean.runUpdate("insert into shared_files (crystalpmid,type,fileid,data) values ("+crystalpmid+",2,3,"+DataBean.validateStr(otherstuff)+")");
      }
      if (sharepl) {
        addUserLog(13, 17, null, 2, 0);
        LetterMod[] lm = getLetterMod();
        // Each letter becomes four rows: its name, then post-letter parts 0, 1 and 2 as types 2, 3
        // and 4. letternum is the letter's position in the getLetterMod array, not its index
        // field.
        for (int i = 0; i < lm.Length; i++) {
          string xml1 = data.getPostLetter(lm[i].index,0);
          string xml2 = data.getPostLetter(lm[i].index,1);
          string xml3 = data.getPostLetter(lm[i].index,2);
          cbean.runUpdate("insert into shared_letters (crystalpmid,letternum,type,data) values ("+crystalpmid+","+i+",1,"+DataBean.validateStr(lm[i].name)+")");
          cbean.runUpdate("insert into shared_letters (crystalpmid,letternum,type,data) values ("+crystalpmid+","+i+",2,"+DataBean.validateStr(xml1)+")");
          cbean.runUpdate("insert into shared_letters (crystalpmid,letternum,type,data) values ("+crystalpmid+","+i+",3,"+DataBean.validateStr(xml2)+")");
          cbean.runUpdate("insert into shared_letters (crystalpmid,letternum,type,data) values ("+crystalpmid+","+i+",4,"+DataBean.validateStr(xml3)+")");
        }
      }
      // Returns true whatever the individual statements did.
      return true;
    }
    /// <summary>
    /// This updates the "ver" and the "uhash"
    /// </summary>
    public virtual bool updateCPMUpdates(CPMUpdates cpm) {
      return data.updateCPMUpdates(cpm);
    }
    /// <summary>
    /// This gets all stations from the help log
    /// </summary>
    public virtual string[] getStations() {
      return data.getStations();
    }
    public virtual string[] getUsers() {
      return data.getUsers();
    }
    /// <summary>
    /// gets the reports for a user
    /// </summary>
    public virtual Help_Log[] getHelpLog() {
      return data.getHelpLog();
    }
    /// <summary>
    /// gets the reports for a date, station, user, acctid, and security level
    /// </summary>
    public virtual Userlog[] getUserLog(java.sql.Date sdate, java.sql.Date edate, string station, int user, int security, int acctid, int[][] nums) {
      return data.getUserLog(sdate,edate,station,user,security,acctid,nums);
    }
    /// <summary>
    /// This gets all the phone numbers (mya be more than 1 per patient).
    /// </summary>
    public virtual normeto.dial.PhoneNum[] getPhoneNums() {
      return data.getPhoneNums();
    }
    public virtual bool updatePhoneNum(normeto.dial.PhoneNum pn) {
      return data.updatePhoneNum(pn);
    }
    public static string[] readCSV(string line, bool ignoreQuotes, char sep) {
      ArrayList al = new ArrayList();
      // Splits on sep first, then rejoins fields that began with a quote until a piece ends with a
      // closing quote, putting the separators back. Doubled quotes become single ones, and every
      // field is trimmed. Example with sep ',': a,"b,c",d gives a, then b,c, then d.
      string[] ss = line.Split(sep);
      for (int i = 0; i < ss.Length; i++) {
        if (ss[i].StartsWith("\"")) {
          int j = 1;
          StringBuilder sb = new StringBuilder();
	  // A bare pair of quotes is an empty field.
	  if (ss[i].Equals("\"\"")) {
            al.Add("");
	  } else {
	    //"Someone""s Name Here" or Someone""s Name Here"
            if (ss[i].Length > 1) {
              // A piece that opens and closes its own quote is a complete field, ending either in
              // a single quote or in a doubled quote followed by the closing one. Example: "ab""c"
              // gives ab"c.
              if (ss[i].EndsWith("\"\"\"") || (ss[i].EndsWith("\"") && !ss[i].EndsWith("\"\""))) {
                al.Add(ss[i].Substring(1,ss[i].Length-2).Replace("\"\"","\"").Trim());
                continue;
              }
              sb.Append(ss[i].Substring(1));
            }
	    //go until ending with "
            while (ss[i+j].EndsWith("\"\"") && !ss[i+j].EndsWith("\"\"\"") || !ss[i+j].EndsWith("\"")) {
              sb.Append(sep+ss[i+j]);
              j++;
            }
	    //now got last one with " at end (least not "")
            sb.Append(sep);
            sb.Append(ss[i+j].Substring(0,ss[i+j].Length-1));
            al.Add(sb.ToString().Replace("\"\"","\"").Trim());
            // Skips the pieces already taken into this field.
            i += j;
	  }
        } else {
          al.Add(ss[i].Trim());
        }
      }
      return (string[]) al.ToArray(typeof(string));
    }
    public virtual CrystalBean getCbean() {
      // Built once and then reused; it shares this object's DataBean and version.
      if (cbean == null) {
        cbean = new CrystalBean(data, version);
      }
      return cbean;
    }
    /// <summary>
    /// This retrieves any waiting patients on the web-site
    /// </summary>
    public virtual WebPat[] checkForPatients() {
      getCbean();
      // A crystalpmid of 0 is treated as a failed login: a message is shown and no patients are
      // returned.
      if (cbean.crystalpmid == 0) {
        MessageBox.Show("Unable to Login to Crystal PM Server");
        return new WebPat[0];
      }
      return cbean.checkForPatients();
    }
    /// <summary>
    /// This sends a patient to the web site
    /// </summary>
    /// <returns> -1 on error, otherwise the web patient id </returns>
    public virtual int sendPatWebSite(Patient p, string passcode, int hours, int days) {
      getCbean();
      int cbeanpatid = cbean.checkPasscodeExists(passcode, p.getAcctid());
      if (cbeanpatid == -1) {
        return -1; //passcode is not unique
      }
      // Any other value becomes the web patient id, both in the record sent through
      // updateWebPatient and in the return value. The update's own result is not used.
      WebPat wp = new WebPat(cbean.crystalpmid,cbeanpatid,1,passcode,"",p,hours,days);
      cbean.updateWebPatient(wp);
      return cbeanpatid;
    }
    /// <summary>
    /// This updates the data for a webpage
    /// </summary>
    public virtual bool updateWebPage(string data, int page) {
      return getCbean().updateWebPage(data,page);
    }
    public virtual byte[] getSysFile(int fid) {
      return data.getSysFile(fid);
    }
    public virtual bool uploadSysFile(int fid, java.io.File f) {
      // Read or upload errors are swallowed and reported as false.
      try {
        return data.uploadSysFile(fid, File.getBytesFromFile(f));
      } catch (Exception e) {}
      return false;
    }
    public virtual HCFA_print[] getHCFA_print(int invoiceid, int insid) {
      return data.getHCFA_print(invoiceid, insid, null, null);
    }
    public virtual HCFA_print[] getHCFA_print(java.sql.Date d1, java.sql.Date d2) {
      // An end date of the 9th is sent as the 10th, so the whole of d2 falls inside the range.
      d2 = convertDTtoSQL(convertSQLtoDT(d2).AddDays(1)); //inclusive
      return data.getHCFA_print(0, 0, d1, d2);
    }
    public virtual bool createHCFA_print(HCFA_print hcfap) {
      // A missing account id is filled in from the invoice before saving.
      if (hcfap.acctid == 0) {
        hcfap.acctid = data.getAcctidFromInvoice(hcfap.invoiceid);
      }
      return data.createHCFA_print(hcfap);
    }
    /// <summary>
    /// grab the highest batchid in the db
    /// </summary>
    public virtual int getHCFAmaxbatchid() {
      return data.getHCFAmaxbatchid();
    }
    public virtual string getEmpName(int empid, Employee[] emps) {
      // Without a passed list, every employee is loaded with false where getAllEmps() passes true.
      // Passing a list avoids one query per call when resolving many ids.
      if (emps == null) {
        emps = data.getAllEmps(false);
      }
      // Fixed ids: 0 is blank, and -1, -2 and -3 map to built-in role names. Unmatched ids give
      // Unknown followed by the id.
      if (empid == 0) {
        return "";
      } else if (empid == -1) {
        return "General User";
      } else if (empid == -2) {
        return "Limited Admin";
      } else if (empid == -3) {
        return "Master Admin";
      }
      for (int i = 0; i < emps.Length; i++) {
        if (empid == emps[i].empid) {
          return emps[i].ToString();
        }
      }
      return "Unknown ("+empid+")";
    }
    public virtual RecForProc[] getRecForProcs() {
      return data.getRecForProcs();
    }
    public virtual bool saveRecForProc(RecForProc rfp) {
      return data.saveRecForProc(rfp);
    }
    public virtual string[][] runQuery(string query) {
      return data.runQueryWithHeaders(query);
    }
    public virtual Invoice[] getLastInvoiceNum(int acctid, java.sql.Date d, int invnum) {
      return data.getLastInvoiceNum(acctid, d, invnum);
    }
  }
}
