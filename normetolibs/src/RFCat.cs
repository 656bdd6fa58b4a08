/*
 * Holds a named category of Pair entries plus a required value, and round-trips it through
 * CNIcomponent tags: writeXML stores name, pair count and required under "a", "b" and "c", and
 * each pair under its index, which the string constructor reads back the same way.
 */
using System;

namespace normeto.libs
{
	public class RFCat
	{
		public int required;
		public System.String name;
		public Pair[] pairs;
		
		public RFCat(System.String _name, Pair[] _pairs, int _required)
		{
			name = _name;
			pairs = _pairs;
			required = _required;
		}
		
		public RFCat(System.String xml)
		{
			name = CNIcomponent.getStrFromXML(xml, "a");
			int num = CNIcomponent.getIntFromXML(xml, "b");
			required = CNIcomponent.getIntFromXML(xml, "c");
			// The count from "b" sizes the array, so only tags 0 to count-1 are read.
			pairs = new Pair[num];
			for (int i = 0; i < num; i++)
				pairs[i] = new Pair(CNIcomponent.getStrFromXML(xml, "" + i));
		}
		
		public virtual System.String writeXML()
		{
			System.Text.StringBuilder sbuf = new System.Text.StringBuilder();
			sbuf.Append(CNIcomponent.makexml(name, "a"));
			sbuf.Append(CNIcomponent.makexml(pairs.Length, "b"));
			sbuf.Append(CNIcomponent.makexml(required, "c"));
			for (int i = 0; i < pairs.Length; i++)
				sbuf.Append(CNIcomponent.makexml(pairs[i].writeXML(), "" + i));
			return sbuf.ToString();
		}
	}
}
