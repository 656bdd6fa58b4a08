/*
 * Wraps one day's schedule fragment from EmpSched, with the employee id and date, and reads its
 * start, end and lunch times, lunch length and display text through the same s, e, l and d tags.
 */
using System;
using java.sql;

namespace normeto.libs{
	public class EmpSchedDay
	{
		public int empid;
		public java.sql.Date day;
		public String dayxml;

		public EmpSchedDay(int empid, java.sql.Date day, String dayxml){
			this.empid = empid;
			this.day = day;
			this.dayxml = dayxml;
		}

		public virtual Time getsTime(){
			return CNIcomponent.getTimeFromXML(dayxml, "s");
		}

		public virtual Time geteTime(){
			return CNIcomponent.getTimeFromXML(dayxml, "e");
		}

		public virtual Time getlTime(){
			return CNIcomponent.getTimeFromXML(dayxml, "l");
		}

		public virtual int getlmin(){
			return CNIcomponent.getIntFromXML(dayxml, "d");
		}

		public virtual String getString(){
			return EmpSched.getDayString(dayxml);
		}
	}
}
