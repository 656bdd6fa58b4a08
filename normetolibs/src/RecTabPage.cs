/*
 * Describes a record tab page by display flags, a name and an sc_name, and reads and writes it as
 * one comma-separated INI line.
 */
using System;

namespace normeto.libs{
	public class RecTabPage
	{
		public String name;
		public bool show_old;
		public bool show_scs;
		public bool pres;
		public String sc_name;
		public bool drug;
		public int status;
		public bool save;

		public RecTabPage(bool show_old, bool show_scs, bool pres, bool drug, String sc_name, String name){
			this.name = name;
			this.show_old = show_old;
			this.show_scs = show_scs;
			this.pres = pres;
			this.sc_name = sc_name;
			this.drug = drug;
		}

		public static RecTabPage readINI(String line){
			String[] s = line.Split(new char[]{','});
			// Everything from the sixth field on is rejoined with commas, so a name may itself
			// hold commas: 1,0,0,1,X,A,B gives the name A,B.
			String pagename = s[5];
			for ( int i=6; i<s.Length; i++ )
				pagename+= ","+s[i];
			return new RecTabPage((java.lang.Integer.parseInt(s[0]) == 1) ? true:false, (java.lang.Integer.parseInt(s[1]) == 1) ? true:false, (java.lang.Integer.parseInt(s[2]) == 1) ? true:false, (java.lang.Integer.parseInt(s[3]) == 1) ? true:false, s[4], pagename);
		}

		char convert(bool val){
			if ( val )
				return '1';
			return '0';
		}

		/// <summary>
		/// Writes the same field order that readINI expects; status and save are not stored.
		/// </summary>
		public virtual String writeINI(){
			return convert(show_old)+","+convert(show_scs)+','+convert(pres)+','+convert(drug)+','+sc_name+','+name;
		}
	}
}
