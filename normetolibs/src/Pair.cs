using System;

namespace normeto.libs
{
	/// <summary> there is a component in this code that can't rely on the mining functions
	/// referring to it so that allows us to make it more efficient by using a new,
	/// but not the best way
	/// 
	/// </summary>
	public class Pair
	{
		public int tab;
		public int fid;
		
		public Pair(int _tab, int _fid)
		{
			tab = _tab;
			fid = _fid;
		}
		
		/// <summary>
		/// Expects "tab,fid", for example "3,12" gives tab 3 and fid 12. A missing fid stays 0, and
		/// non-numeric text throws FormatException from Int32.Parse.
		/// </summary>
		public Pair(System.String xml)
		{
			System.String[] temp = System.Text.RegularExpressions.Regex.Split(xml, ",");
			if (temp.Length > 0)
				tab = System.Int32.Parse(temp[0]);
			if (temp.Length > 1)
				fid = System.Int32.Parse(temp[1]);
		}
		
		public virtual System.String writeXML()
		{
			return tab.ToString() + "," + fid.ToString();
		}
		
		public override System.String ToString()
		{
			return writeXML();
		}
	}
}
