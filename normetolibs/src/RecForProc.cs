using System;
using System.Drawing;

namespace normeto.libs
{
	
	/// <summary> this class is used to hold all need information about a recall for
	/// procedure entry in the REC_FOR_PROC table.
	/// 
	/// </summary>
	public class RecForProc
	{
		public System.String name;
		public System.String bill_codes;
		public System.String diag_codes;
		public RFCat[] cats;
		public int rfid; // only for XML record ID
		
		/// <summary>
		/// Display colors for suggested and required recall categories.
		/// </summary>
		public static System.Drawing.Color suggestedColor = System.Drawing.Color.FromArgb(128, 128, 0); // 128,128,0
		public static System.Drawing.Color requiredColor = System.Drawing.Color.FromArgb(128, 0, 0); // 128,0,0
		
		/// <summary>Constructor for recall for procedure entity
		/// </summary>
		/// <param name="_name">the babble name for the entity
		/// </param>
		/// <param name="_bill_codes">the csv billing codes
		/// </param>
		/// <param name="_diag_codes">the csv diagnosis codes
		/// </param>
		/// <param name="xml">the xml object for computer marshalled data
		/// </param>
		public RecForProc(int _rfid, System.String _name, System.String _bill_codes, System.String _diag_codes, System.String xml)
		{
			rfid = _rfid;
			name = _name;
			bill_codes = _bill_codes;
			diag_codes = _diag_codes;
			// Category count comes from numCat; each category's own tagged text is stored under
			// cat0, cat1 and so on.
			int num = CNIcomponent.getIntFromXML(xml, "numCat");
			cats = new RFCat[num];
			for (int i = 0; i < num; i++)
				cats[i] = new RFCat(CNIcomponent.getStrFromXML(xml, "cat" + i));
		}
		
		// the below functions respectively parse and create the xml information for
		// each RFCat, Pairs and RecForProc
		public virtual System.String writeXML()
		{
			System.Text.StringBuilder sbuf = new System.Text.StringBuilder();
			sbuf.Append(CNIcomponent.makexml(cats.Length, "numCat"));
			for (int i = 0; i < cats.Length; i++)
				sbuf.Append(CNIcomponent.makexml(cats[i].writeXML(), "cat" + i));
			return sbuf.ToString();
		}
		
		public override System.String ToString()
		{
			return name;
		}
	}
}
