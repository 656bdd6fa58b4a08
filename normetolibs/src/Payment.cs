using System;

namespace normeto.libs
{
	/// <summary> Paymet component for the admin library
	/// 
	/// </summary>
	public class Payment : CNIcomponent
	{
		public int payid;
		public java.sql.Date day;
		public int invoiceid;
		public long pat_bal;
		public long ins_bal;
		public System.String xml;
		/// <summary>
		/// These three fields are not set by the constructor and keep their defaults until
		/// assigned.
		/// </summary>
		public java.sql.Date invoiceDt; /* not in constructor */
		public int acctid; // not in constructor
		public int empid; // not in constructor

		public Payment(int payid, java.sql.Date day, int invoiceid, long pat_bal, long ins_bal, System.String xml)
		{
			this.payid = payid;
			this.day = day;
			this.invoiceid = invoiceid;
			this.pat_bal = pat_bal;
			this.ins_bal = ins_bal;
			this.xml = xml;
		}
	}
}
