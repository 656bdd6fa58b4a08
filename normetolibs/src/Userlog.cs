using System;
using java.sql;

namespace normeto.libs
{
	
	public class Userlog
	{
		/**
		* Returns a copy of this object.
		* @return   a copy of this object.
		*/
		public virtual System.Object MemberwiseClone()
		{
			// Shallow copy: the date, time and string fields are shared with the original.
			return base.MemberwiseClone();
		}
		
		
		
		//#Id   #Date   #EmID #PatID    #Action  #Sub_action  #Notes #warn_level
		public Userlog(long logid, Date _day, java.sql.Time _time, System.String _station, int _empid, int _action, int _subaction, short _warn_level, int _acctid, System.String _notes)
		{
			
			this.logid = logid;
			this.day = _day;
			this.time = _time;
			this.station = _station;
			this.action = _action;
			this.warn_level = _warn_level;
			this.acctid = _acctid;
			this.empid = _empid;
			this.subaction = _subaction;
			notes = _notes;
		}
		
		public java.sql.Date day;
		public java.sql.Time time;
		public System.String station;
		//station for EmpId... may be missing...
		
		/* warning level of user log */
		public short warn_level;
		public long logid;
		public int acctid;
		public int action;
		public int subaction; //was "result"
		public int empid;
		
		//free-form notes for this action
		public System.String notes;
	}
}
