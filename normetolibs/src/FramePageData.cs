/*
 * Record keyed by account, fpid and day, with a status and details held in XML. ToString shows the
 * day.
 */
namespace normeto.libs
{
	public class FramePageData : CNIcomponent
	{
		public int acctid;
		public int fpid;
		public java.sql.Date day;
		public java.sql.Date dispday;
		public string xml;
		public string status;

		public FramePageData(int acctid, int fpid, java.sql.Date day, string xml, java.sql.Date dispday, string _status)
		{
			this.acctid = acctid;
			this.fpid = fpid;
			this.day = day;
			this.xml = xml;
			this.dispday = dispday;
			this.status = _status;
		}

		/// <summary>
		/// Returns whatever getStrFromXML gives; unlike UPC.getValue, a null is not replaced with
		/// an empty string.
		/// </summary>
		public virtual string getValue(string pattern)
		{
			return CNIcomponent.getStrFromXML(xml, pattern);

		}

		public override string ToString()
		{
			return day.ToString();
		}
	}
}
