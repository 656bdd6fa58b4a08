/*
 * Reads one recall contact offset from XML and applies it to a date.
 */
using System;

namespace normeto.libs{
	public class RecallContact
	{
		public int recid;
		public int days;
		public int weeks;
		public int months;

		public RecallContact( String xml){
			int num = CNIcomponent.getIntFromXML(xml, "a");
			int size = CNIcomponent.getIntFromXML(xml, "b");
			// Tag b picks the unit: 0 for days, 1 for weeks, anything else months. So a=2, b=1
			// sets weeks to 2, and getDate adds 14 days.
			if ( size == 0 )
				days = num;
			else if ( size == 1 )
				weeks = num;
			else months = num;
			recid = CNIcomponent.getIntFromXML(xml, "c");
		}

		public virtual java.sql.Date getDate(java.sql.Date d){
			DateTime ret = NORMETOAdmin.convertSQLtoDT(d);
			if ( days != 0 )
				ret = ret.AddDays(days);
			if ( weeks != 0 )
				ret = ret.AddDays(weeks * 7);
			if ( months != 0 )
				ret = ret.AddMonths(months);
			return NORMETOAdmin.convertDTtoSQL(ret);
		}
	}
}
