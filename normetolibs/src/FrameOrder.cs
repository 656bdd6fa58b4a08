/*
 * Order record for an account and fpid with order, due and creation dates. Its other details live
 * in the xml string, which getValue reads one tag at a time.
 */
namespace normeto.libs
{
	public class FrameOrder : CNIcomponent
	{
		public int acctid;
		public int fpid;
		public java.sql.Date orderDt;
		public java.sql.Date dueDt;
		public string xml;
		public java.sql.Date createDT;

		public FrameOrder(int acctid, int fpid, java.sql.Date orderDt, java.sql.Date dueDT, string xml, java.sql.Date createDT)
		{
			this.acctid = acctid;
			this.fpid = fpid;
			this.orderDt = orderDt;
			this.dueDt = dueDT;
			this.xml = xml;
			this.createDT = createDT;
		}

		public virtual string getValue(string pattern)
		{
			return CNIcomponent.getStrFromXML(xml, pattern);
		}
	}
}
