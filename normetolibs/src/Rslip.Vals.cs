/*
 * Turns a codes string into [a, b] pairs by reading entries "0", "1", ... in turn until one is
 * missing, so entries after a gap are dropped and an empty string gives none.
 */
using System;

namespace normeto.libs
{
	public partial class Rslip
	{
		/* the code - description tuples stored under "0", "1"... in order */
		public static System.String[][] getVals(System.String codes)
		{
			System.Collections.ArrayList res = new System.Collections.ArrayList();
			System.String str;
			// The next tag is the count read so far, so the loop reads "0", "1", "2", ... and
			// stops at the first index that gives null.
			while ((str = CNIcomponent.getStrFromXML(codes, res.Count + "")) != null)
				res.Add(new System.String[]{CNIcomponent.getStrFromXML(str, "a"), CNIcomponent.getStrFromXML(str, "b")});
			return (System.String[][]) res.ToArray(typeof(System.String[]));
		}
	}
}
