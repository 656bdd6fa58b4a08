using System;

namespace normeto.libs
{
	/// <summary>
	/// A patient's exam record (medical complaints/exam forms) or prescription of one day, as xml.
	/// </summary>
	public class MedComp
	{
		public int acctid;
		public java.sql.Date date;
		public String xml;

		public MedComp(int _acctid, java.sql.Date _date, String _xml)
		{
			acctid = _acctid;
			date = _date;
			xml = _xml;
		}
	}
}
