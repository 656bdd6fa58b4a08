/*
 * Holds an employee's contact details, identifiers, role flags and access settings, built field by
 * field or from an XML string of single-letter tags and written back by writeXML. The adminPages,
 * reports and tabs fields are comma-separated integer lists parsed by getInts. The permission
 * getters look for a fixed number in the tabs list, and master_admin grants every one of them.
 * Display helpers build names as last, first or as first last with a postscript.
 */
using System;

namespace normeto.libs{
	public class Employee:CNIcomponent{
		public int empid;
		public String first;
		public String last;
		public bool doctor;
		public bool optician;
		public bool sched;
		public String address;
		public String city;
		public String state;
		public String zip;
		public String email;
		public String homeph;
		public String workph;
		public String initials;
		public String upin;
		public String dea;
		public String sig_on_file;
		public String bc;
		public String mc;
		public String ma;
		public String liscnum;
		public String taxid;
		public String postscript;
		public String adminPages;
		public String reports;
		public String tabs;
		public String password;
		public bool active;
		public bool master_admin;
		public String npi;
		public String champus;
		public String other1;
		public String other2;

		/// <summary>
		/// Empty record: id 0, first name NONE, last name null, every flag false and every other
		/// string empty.
		/// </summary>
		public Employee():this(0, "NONE", null, false, "", "", "", "", "", "", "", "", "", "", "", "", false, "", "", "", false, "", "", "", "", "", "", false, false, "", "", "", ""){}

		/// <summary>
		/// Each tag letter here must stay paired with the same field in writeXML for a record to
		/// survive a round trip; the id and active flag are not in the XML and come from the
		/// caller.
		/// </summary>
		public Employee(int _empid, String xml, bool _active){
			empid = _empid;
			last = getStrFromXML(xml, "b");
			first = getStrFromXML(xml, "c");
			doctor = getBoolFromXML(xml, "d");
			address = getStrFromXML(xml, "e");
			city = getStrFromXML(xml, "f");
			zip = getStrFromXML(xml, "g");
			email = getStrFromXML(xml, "h");
			homeph = getStrFromXML(xml, "i");
			workph = getStrFromXML(xml, "j");
			state = getStrFromXML(xml, "k");
			initials = getStrFromXML(xml, "l");
			upin = getStrFromXML(xml, "m");
			dea = getStrFromXML(xml, "n");
			sig_on_file = getStrFromXML(xml, "o");
			bc = getStrFromXML(xml, "p");
			optician = getBoolFromXML(xml, "q");
			mc = getStrFromXML(xml, "r");
			ma = getStrFromXML(xml, "s");
			liscnum = getStrFromXML(xml, "t");
			sched = getBoolFromXML(xml, "u");
			taxid = getStrFromXML(xml, "v");
			postscript = getStrFromXML(xml, "w");
			adminPages = getStrFromXML(xml, "x");
			reports = getStrFromXML(xml, "y");
			tabs = getStrFromXML(xml, "z");
			password = getStrFromXML(xml, "A");
			master_admin = getBoolFromXML(xml, "B");
			npi = getStrFromXML(xml, "C");
			champus = getStrFromXML(xml, "D");
			other1 = getStrFromXML(xml, "E");
			other2 = getStrFromXML(xml, "F");
			active = _active;
		}

		public Employee(int _empid, String _first, String _last, bool _dr, String address,
					String city, String state, String zip, String email, String homeph, String workph,
					String initials, String upin, String dea, String sig_on_file, String bc, bool optician,
					String mc, String ma, String liscnum, bool sched, String _taxid, String _postscript,
					String _adminPages, String _reports, String _tabs, String _password, bool _active, bool _master,
					String _npi, String _champus, String _other1, String _other2){
			empid = _empid;
			first = _first;
			last = _last;
			doctor = _dr;
			this.address = address;
			this.city = city;
			this.state = state;
			this.zip = zip;
			this.email = email;
			this.homeph = homeph;
			this.workph = workph;
			this.initials = initials;
			this.upin = upin;
			this.dea = dea;
			this.sig_on_file = sig_on_file;
			this.bc = bc;
			this.optician = optician;
			this.mc = mc;
			this.ma = ma;
			this.liscnum = liscnum;
			this.sched = sched;
			taxid = _taxid;
			postscript = _postscript;
			adminPages = _adminPages;
			reports = _reports;
			tabs = _tabs;
			password = _password;
			active = _active;
			master_admin = _master;
			npi = _npi;
			champus = _champus;
			other1 = _other1;
			other2 = _other2;
		}

		/// <summary>
		/// Leaves out empid and active, which the XML-reading constructor takes as separate
		/// arguments.
		/// </summary>
		public virtual String writeXML(){
			return makexml( last, "b") + makexml(first, "c")+makexml(doctor, "d")+makexml(address, "e")+makexml(city, "f")
					+ makexml(zip, "g")+makexml(email, "h")+makexml(homeph, "i")+makexml(workph, "j")+makexml(state, "k")
					+makexml(initials,"l")+makexml(upin,"m")+makexml(dea,"n")+makexml(sig_on_file,"o")+makexml(bc,"p")
					+makexml(optician, "q")+makexml(mc,"r")+makexml(ma,"s")+makexml(liscnum,"t")+makexml(sched,"u")+makexml(taxid, "v")
					+makexml(postscript, "w")+makexml(adminPages, "x")+makexml(reports, "y")+makexml(tabs, "z")
					+makexml(password, "A")+makexml(master_admin, "B")
					+makexml(npi, "C")+makexml(champus, "D")+makexml(other1, "E")+makexml(other2, "F");
		}

		/// <summary>
		/// Gives last, first when both are set, otherwise only the last or only the first name. Dr.
		/// goes in front when title is true and the employee is a doctor. A null first name is
		/// replaced by an empty string on the object itself.
		/// </summary>
		public virtual String toString(bool title){
			String ret = "";
			if ( title && doctor )
				ret += "Dr. " ;
			if ( last != null && !last.Equals("") )
				ret+= last;
			if ( first == null )
				first = "";
			if ( !ret.Equals(""))
			{
				if ( !first.Equals(""))
					return ret+", "+first;
				else
					return ret;
			}
			else
				return first;
		}

		/// <summary>
		/// Joins first and last with a space and appends postscript after a comma when it is
		/// present.
		/// </summary>
		public virtual String getProName(){
			String ret=first+" "+last;
			if ( postscript != null && !postscript.Equals(""))
				return ret+", "+postscript;
			return ret;
		}

		/// <summary>
		/// Passes the doctor flag as title, so doctors always get the Dr. prefix.
		/// </summary>
		public override String ToString(){
			return toString(doctor);
		}
		public virtual int[] getAdminPages(){
			return getInts(adminPages);
		}
		public virtual int[] getReports(){
			return getInts(reports);
		}

		public virtual int[] getTabs(){
			return getInts(tabs);
		}

		/// <summary>
		/// Splits on commas and parses each part, so 2,8,11 gives {2, 8, 11}; null or empty gives
		/// an empty array. A space or non-numeric part makes parseInt throw.
		/// </summary>
		int[] getInts(String temp){
			if ( temp == null || temp.Equals("") )
				return new int[0];
			String[] s = temp.Split(new char[] { ',' });
			int[] ret = new int[s.Length];
			for ( int i=0; i<s.Length; i++)
				ret[i] = java.lang.Integer.parseInt(s[i]);
			return ret;
		}

		public virtual bool getTaskPage(){
			return getTabVisible(2);
		}

		/// <summary>
		/// master_admin returns true before tabs is read. Otherwise, with tabs 2,11, getTaskPage
		/// and getEditMedRecs are true and getEditInvoices is false.
		/// </summary>
		bool getTabVisible(int val){
			if ( master_admin )
				return true;
			if ( tabs == null )
				return false;
			int[] ret = getInts(tabs);
			for ( int i=0; i<ret.Length; i++)
				if ( ret[i] == val  )
					return true;
			return false;
		}

		public virtual bool getEditInvoices(){
			return getTabVisible(8);
		}
		public virtual bool getVoidInvoices(){
			return getTabVisible(9);
		}

		public virtual bool getChangeSecurity(){
			return getTabVisible(10);
		}
		public virtual bool getEditMedRecs(){
			return getTabVisible(11);
		}
		public virtual bool getChangeSchedColors(){
			return getTabVisible(12);
		}
	}
}
