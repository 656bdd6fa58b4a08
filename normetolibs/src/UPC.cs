/*
 * Base stock item read from tagged XML. The constructor takes the name from tag c, the prices from
 * tags m, n and o, and the notes from tag p, and it keeps the XML string itself. getXML returns
 * that stored string; getValue reads any tag and turns a null result into an empty string.
 */
namespace normeto.libs
{
	public class UPC : CNIcomponent
	{
		public int cniframeid;
		public long upc;
		public int quantity;
		public string xml;
		public int type;
		public string name;
		public long sprice, pprice, bbprice;
		public string notes;

		public UPC(int id, int quant, long upc, string xml, int type)
		{
			this.cniframeid = id;
			this.upc = upc;
			this.quantity = quant;
			this.xml = xml;
			this.type = type;
			name = CNIcomponent.getStrFromXML(xml, "c");
			sprice = CNIcomponent.getLongFromXML(xml, "o");
			pprice = CNIcomponent.getLongFromXML(xml, "m");
			bbprice = CNIcomponent.getLongFromXML(xml, "n");
			notes = CNIcomponent.getStrFromXML(xml, "p");
		}

		public virtual string getXML()
		{
			return xml;
		}

		public virtual string getValue(string pattern)
		{
			string val = CNIcomponent.getStrFromXML(xml, pattern);
			if (val == null)
				return "";
			else
				return val;
		}
	}
}
