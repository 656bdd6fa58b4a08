/*
 * Inventory item that adds frame attributes to a UPC, stored as tagged XML. One constructor parses
 * an existing XML string: it reads tags a, b and d through l here, while the base reads name,
 * prices and notes. The other constructor takes every value directly. getXML rebuilds the full
 * sixteen-tag string from the fields, using the same letters the constructors read, so a written
 * string parses back into the same values.
 */
namespace normeto.libs
{
	public class Frame : UPC
	{
		public string manufacturer;

		public string collection;

		public string color;

		public string material;

		public string style, eye, dbl, tmpls, A, B, ED;

		public Frame(int id, int quant, long upc, string xml) : base(id, quant, upc, xml, 0)
		{
			manufacturer = CNIcomponent.getStrFromXML(xml, "a");
			collection = CNIcomponent.getStrFromXML(xml, "b");
			color = CNIcomponent.getStrFromXML(xml, "d");
			material = CNIcomponent.getStrFromXML(xml, "e");
			style = CNIcomponent.getStrFromXML(xml, "f");
			eye = CNIcomponent.getStrFromXML(xml, "g");
			dbl = CNIcomponent.getStrFromXML(xml, "h");
			tmpls = CNIcomponent.getStrFromXML(xml, "i");
			A = CNIcomponent.getStrFromXML(xml, "j");
			B = CNIcomponent.getStrFromXML(xml, "k");
			ED = CNIcomponent.getStrFromXML(xml, "l");
		}

		/// <summary>
		/// Passes null XML to the base, then overwrites the name, prices and notes the base set,
		/// and leaves the xml field null; getXML below builds its output from the fields instead.
		/// </summary>
		public Frame(int id, int quant, long pprice, long bbprice, long sprice, long upc, string manufacturer, string collection, string name, string color, string material, string style, string eye, string dbl, string tmpls, string A, string B, string ED, string notes) : base(id, quant, upc, null, 0)
		{
			this.pprice = pprice;
			this.bbprice = bbprice;
			this.sprice = sprice;
			this.manufacturer = manufacturer;
			this.collection = collection;
			this.name = name;
			this.color = color;
			this.material = material;
			this.style = style;
			this.eye = eye;
			this.dbl = dbl;
			this.tmpls = tmpls;
			this.A = A;
			this.B = B;
			this.ED = ED;
			this.notes = notes;
		}

		public override string getXML()
		{
			string[] tags = new string[16];

			string[] vals = new string[16];

			for (int x = 0; x < tags.Length; x++)
				tags[x] = new System.Text.StringBuilder().Append("").Append((char) ('a' + x)).ToString();

			vals[0] = manufacturer;
			vals[1] = collection;
			vals[2] = name;
			vals[3] = color;
			vals[4] = material;
			vals[5] = style;
			vals[6] = eye;
			vals[7] = dbl;
			vals[8] = tmpls;
			vals[9] = A;
			vals[10] = B;
			vals[11] = ED;
			vals[12] = new System.Text.StringBuilder().Append("").Append(pprice).ToString();
			vals[13] = new System.Text.StringBuilder().Append("").Append(bbprice).ToString();
			vals[14] = new System.Text.StringBuilder().Append("").Append(sprice).ToString();
			vals[15] = notes;
			return CNIcomponent.newXML(tags, vals);
		}
	}
}
