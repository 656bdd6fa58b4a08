/*
 * Plain record of one log entry, holding ids, date, time, type code, notes and employee id. Its
 * copy and text methods call into the J# runtime helpers rather than relying only on the default
 * object behavior.
 */
namespace normeto.libs
{
	public class Frame_Log
	{
		public int fpid;
		public int acctid;
		public java.sql.Date day;
		public java.sql.Time dtime;
		public short type;
		public string notes;
		public int empid;
		public int logid;

		public Frame_Log(int _fpid, int _acctid, java.sql.Date _day, java.sql.Time _dtime, short _type, string _notes, int _empid, int _logid)
		{
			fpid = _fpid;
			acctid = _acctid;
			day = _day;
			dtime = _dtime;
			type = _type;
			notes = _notes;
			empid = _empid;
			logid = _logid;
		}

		/// <summary>
		/// The returned copy is shallow.
		/// </summary>
		public virtual object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		public override string ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
