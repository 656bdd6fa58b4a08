/*
 * Stores one employee's weekly schedule as seven per-day XML fragments, indexed 0 for Sunday
 * through 6 for Saturday, with an employee id and a date. Each fragment holds start, end and lunch
 * times and a lunch length under the tags s, e, l and d, as makeDayXML builds them. Records come
 * from a database row, readXML or the public constructor, and leave through writeXML or as
 * EmpSchedDay slices for one day.
 */
using System;
using java.sql;

namespace normeto.libs{
	public partial class EmpSched:CNIcomponent{
		public int empid;
		public java.sql.Date day;
		public String[] xml;

		/// <summary>
		/// Only readXML uses this, and it fills every field itself.
		/// </summary>
		private EmpSched(){
			xml = new String[7];
		}

		public EmpSched(int _empid, java.sql.Date _date){
			xml = new String[7];
			empid = _empid;
			day = _date;
		}

		public virtual EmpSchedDay getDay(java.sql.Date d){
			// Date.getDay gives the weekday 0 to 6, so the slot matches the Sunday-first order
			// that getString labels.
			return new EmpSchedDay(empid, d, xml[d.getDay()]);
		}

		public virtual EmpSchedDay getDay(int d){
			return new EmpSchedDay(empid, day, xml[d]);
		}

		public virtual bool isEmpty(){
			bool ret = true;
			if ( xml == null )
				return true;
			for ( int i=0; i<xml.Length; i++ ){
				if ( xml[i] != null && !xml[i].Equals("") ){
					ret = false;
					break;
				}
			}
			return ret;
		}

		/// <summary>
		/// Expects the employee id in column 1, the date in column 2, then the seven day fragments
		/// in columns 3 to 9.
		/// </summary>
		public EmpSched(java.sql.ResultSet rset){
			xml = new String[7];
			empid = rset.getInt(1) ;
			day = rset.getDate(2);
			for ( int i=0; i<7; i++ )
				xml[i] = rset.getString(3+i);
		}

		public virtual String getString(){
			String ret="";
			String s = getDayString(xml[0]);
			if ( !s.Equals(""))
				ret+= "S: "+s+",";
			s = getDayString(xml[1]);
			if ( !s.Equals(""))
				ret+= "M : "+s+",";
			s = getDayString(xml[2]);
			if ( !s.Equals(""))
				ret+= "T : "+s+",";
			s = getDayString(xml[3]);
			if ( !s.Equals(""))
				ret+= "W : "+s+",";
			s = getDayString(xml[4]);
			if ( !s.Equals(""))
				ret+= "Th: "+s+",";
			s = getDayString(xml[5]);
			if ( !s.Equals(""))
				ret+= "F : "+s+",";
			s = getDayString(xml[6]);
			if ( !s.Equals(""))
				ret+= "S : "+s;
			return ret;
		}

		/// <summary>
		/// Null or empty input gives an empty string, which getString treats as a day off and
		/// leaves out.
		/// </summary>
		public static String getDayString(String val){
			if ( val == null || val.Equals("") )
				return "";
			return ""+getStringFromTime(CNIcomponent.getTimeFromXML(val, "s"))+" - "+getStringFromTime(CNIcomponent.getTimeFromXML(val, "e"))+"      lunch:"+getStringFromTime(CNIcomponent.getTimeFromXML(val, "l"))+"    (lunch time:"+CNIcomponent.getIntFromXML(val, "d")+")";
		}

		public static String getStringFromTime(Time time){
			int hours = time.getHours();
			int mins = time.getMinutes();
			String mtemp = "";
			// Pads minutes to two digits; 13:05 gives 1:05PM, 0:30 gives 12:30AM and 12:00 gives
			// 12:00PM.
			if ( mins < 10 )
				mtemp = "0";
			if ( hours > 12 )
				return (""+(hours-12)+":"+mtemp+mins+"PM");
			else if ( hours == 12 )
				return (""+hours+":"+mtemp+mins+"PM");
			else
				return (""+(hours == 0 ? 12 : hours)+":"+mtemp+mins+"AM");
		}

		public static String makeDayXML(Time stime, Time etime, Time ltime, int lmin){
			return "<s>"+stime+"</s>"+"<e>"+etime+"</e>"+"<l>"+ltime+"</l>"+"<d>"+lmin+"</d>";
		}
		public static CNIcomponent readXML(String xml){
			EmpSched ret = new EmpSched();
			ret.empid = CNIcomponent.getIntFromXML(xml, "a");
			ret.day = CNIcomponent.getDateFromXML(xml, "b");
			for ( int i=0; i<7; i++)
				ret.xml[i] = getDayXML(xml, i);
			return ret;
		}

		/// <summary>
		/// Writes each day under its index as the tag name, 0 to 6, and the id under a and the date
		/// under b, the tags readXML reads back.
		/// </summary>
		public virtual String writeXML(){
			String temp = makexml(xml[0], ""+0);
			for ( int i=1; i<7; i++)
				temp += makexml(xml[i], ""+i);
			return makexml(empid, "a")+makexml(day, "b")+temp;
		}

		public virtual Time getsTime(int num){
			return getTimeFromXML(xml[num], "s");
		}

		public virtual Time geteTime(int num){
			return getTimeFromXML(xml[num], "e");
		}

		public virtual Time getlTime(int num){
			return getTimeFromXML(xml[num], "l");
		}

		public virtual int getlmin(int num){
			return getIntFromXML(xml[num], "d");
		}

		public virtual bool isWorkingDay(int day){
			// An index outside 0 to 6 counts as a non-working day rather than throwing.
			if ( day > 6 || day < 0 )
				return false;
			if ( xml[day] == null || xml[day].Equals(""))
				return false;
			return true;
		}
	}
}
