/*
 * Record of one invoice for an insurance id, with its XML body, day and employee. The constructor
 * sets neither printed nor ts, so they stay false and null until assigned.
 */
namespace normeto.libs
{
	public class HCFA_data
	{
		public int invoiceid;
		public int insid;
		public string xml;
		public bool batch;
		public bool printed;
		public java.sql.Date day;
		public int empid;
		public java.sql.Timestamp ts;

		public HCFA_data(int _invoiceid, int _insid, java.sql.Date _day, string _xml, bool _batch, int empid)
		{
			invoiceid = _invoiceid;
			insid = _insid;
			day = _day;
			xml = _xml;
			batch = _batch;
			this.empid = empid;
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
