/*
 * Company-wide data holder. It derives tab names from the third medical-record string and letter
 * names from the first entry of each letter array.
 */
using System;

/**
 * This class are all the data that is shared throughout
 * the company. Tabs, Medical Recs, Letters
 */

namespace normeto.libs
{
	public class CompShared : Object
	{
		public int crystalpmid;
		public String[] medrecs;
		public String[][] letters;
		public String notes;
		public String name;

		public virtual String[] getTabNames()
		{
			if(medrecs == null || medrecs.Length < 3 ||medrecs[2].Equals(""))
				return new String[]{""};
			// Lines are split on '\r'. The first line's second comma-separated field holds the tab
			// count, and each of the next that-many lines, minus its first character, is parsed by
			// RecTabPage.readINI.
			String[] list = medrecs[2].Split(('\r'));
			if(list.Length == 0)
				return new String[]{""};

			String[] firstline  = list[0].Split((','));
			int numTabs = Int32.Parse(firstline[1]);

			String[] tabs = new String[numTabs];
			for(int i=0; i< numTabs; i++) {
				RecTabPage tpage = RecTabPage.readINI(list[1+i].Substring(1));
				tabs[i] = tpage.name;
			}
			return tabs;
		}

		public virtual String[] getLetterNames()
		{
			// Letters with no entries leave a null name at their index. A single empty letter
			// array returns one empty name instead.
			String[] names = new String[letters.Length];
			if(letters.Length == 1 && letters[0].Length == 0)
				return new String[]{""};
			for(int i=0; i<letters.Length; i++) {
				if(letters[i].Length > 0)
					names[i] = letters[i][0];
			}

			return names;
		}
	}//end of class
}
