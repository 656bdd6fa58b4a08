/*
 * Frame order that also carries a status string; its text form is the creation date as formatted
 * by NORMETOAdmin.displayDate.
 */
namespace normeto.libs
{
	public class ContactOrder : FrameOrder
	{
		public string status;

		public ContactOrder(int acctid, int fpid, java.sql.Date orderDt, java.sql.Date dueDT, string xml, java.sql.Date createDT, string status) : base(acctid, fpid, orderDt, dueDT, xml, createDT)
		{
			this.status = status;
		}

		public override string ToString()
		{
			return NORMETOAdmin.displayDate(createDT);
		}
	}
}
