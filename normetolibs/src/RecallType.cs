/*
 * Defines a recall interval and its contact schedule, with the contacts stored in XML as a count
 * under nc and entries under n0, n1 and so on.
 */
using System;

namespace normeto.libs{
	public class RecallType:CNIcomponent{
		public String name;
		public int rtid;
		public int days;
		public int weeks;
		public int months;
		public int years;
		public String xml;

		public RecallType(int _rtid, String _name, int _days, int _weeks, int _months, int _years, String _xml){
			name = _name;
			rtid = _rtid;
			days = _days;
			weeks = _weeks;
			months = _months;
			years = _years;
			xml = _xml;
		}

		public override String ToString(){
			return name;
		}

		public virtual DateTime getDateAfterFullExam(DateTime dt){
			// Days and weeks are added first, then months, then years. AddMonths keeps the day
			// inside the month, so the 31st plus one month lands on the 30th of a 30-day month.
			dt = dt.AddDays(days+weeks*7);
			dt = dt.AddMonths(months);
			dt = dt.AddYears(years);
			return dt;
		}

		public virtual int getNumRecallConts(){
			return getIntFromXML(xml, "nc");
		}

		public virtual String getContXML(int contid){
			return getStrFromXML(xml, "n"+contid);
		}

		public virtual RecallContact[] getRecallContacts(){
			int numconts = getNumRecallConts();
			RecallContact[] ret = new RecallContact[numconts];
			for ( int i=0; i<numconts; i++)
				ret[i] = new RecallContact(getContXML(i));
			return ret;
		}

		/// <summary>
		/// Returns the recid of the first contact whose date, counted from recall_date, falls
		/// between d1 and d2 inclusive, or -1 if none does.
		/// </summary>
		public static int getRecallTemplate(RecallContact[] cc, java.sql.Date recall_date, java.sql.Date d1, java.sql.Date d2){
			for ( int i=0; i<cc.Length; i++ ){
				java.sql.Date dt1 = cc[i].getDate(recall_date);
				if ( dt1.Equals(d1) || dt1.Equals(d2) || (dt1.after(d1)&&dt1.before(d2)) )
					return cc[i].recid;
			}
			return -1;
		}
	}
}
