using System;

namespace normeto.libs
{
	/// <summary> Patient component for the admin library
	/// 
	/// </summary>
	public class Patient : CNIcomponent
	{
		public int acctid;
		public System.String patient_last_name;
		public System.String patient_first_name;
		public System.String patient_middle_name;
		public System.String patient_address1;
		public System.String patient_address2;
		public System.String patient_city;
		public System.String patient_state;
		public System.String patient_zip;
		public char patient_sex;
		public System.String patient_suffix;
		public System.String patient_title;
		public System.String patient_home_phone;
		public System.String patient_work_phone;
		public System.String patient_nickname;
		public System.String ssn;
		public java.sql.Date birthday;
		public int family_id;
		public long balance;
		public long ins_balance;
		public System.String xml;
		/// <summary>
		/// True marks a record to be written back to the database; false means changes to it can be
		/// dropped.
		/// </summary>
		public bool updated; // so I know to save it in the DB, or forget updating it
		public int recall_type;
		public bool active;

		/// <summary>
		/// no args constructor for patient
		/// </summary>
		public Patient()
		{
		}
		
		/// <summary> Constructor for the Patient class
		/// 
		/// </summary>
		/// <param name="acctid">the patient's unique account ID
		/// </param>
		/// <param name="patient_last_name">The last name of the patient
		/// </param>
		/// <param name="patient_first_name">The first name of the patient
		/// </param>
		/// <param name="patient_middle_name">The middle name of the patient
		/// </param>
		/// <param name="patient_address1">The first line of the address, not null
		/// </param>
		/// <param name="patient_address2">The second line of the address or null
		/// </param>
		/// <param name="patient_city">The patients city
		/// </param>
		/// <param name="patient_state">The patients state
		/// </param>
		/// <param name="patient_zip">The patients zip code
		/// </param>
		/// <param name="patient_sex">The character (M/F) of the patients sex
		/// </param>
		/// <param name="patient_suffix">The suffix of the patients name (III, Jr, ect...)
		/// </param>
		/// <param name="patient_title">The title of the patients name (Dr, The Right Hon...)
		/// </param>
		/// <param name="patient_home_phone">The phone number format (999)999-9999
		/// </param>
		/// <param name="patient_work_phone">also in the form (999)999-9999
		/// </param>
		/// <param name="patient_nickname">The nickname of a patient
		/// </param>
		/// <param name="social_security">The social security number of the patient
		/// </param>
		/// <param name="birthday">a java.sql.Date representation of the patients birthday
		/// </param>
		/// <param name="family_id">an ID representing this patients family, husband and wife have the same id so they
		/// can be connected in larger transactions
		/// </param>
		/// <param name="xml">for storing more info about the patient
		/// </param>
		/// <param name="balance">has to do with the class billing
		/// </param>
		/// <param name="ins_balance">has to do with the class billing
		/// </param>
		/// <param name="recall_type"></param>
		public Patient(int acctid, int family_id, System.String patient_last_name, System.String patient_first_name, System.String patient_middle_name, System.String patient_address1, System.String patient_address2, System.String patient_city, System.String patient_state, System.String patient_zip, char patient_sex, System.String patient_suffix, System.String patient_title, System.String patient_home_phone, System.String patient_work_phone, System.String patient_nickname, System.String social_security, java.sql.Date birthday, System.String xml, long balance, long ins_balance, int recall_type)
		{
			this.acctid = acctid;
			this.patient_last_name = patient_last_name;
			this.patient_first_name = patient_first_name;
			this.patient_middle_name = patient_middle_name;
			this.patient_address1 = patient_address1;
			this.patient_address2 = patient_address2;
			this.patient_city = patient_city;
			this.patient_state = patient_state;
			this.patient_zip = patient_zip;
			this.patient_sex = patient_sex;
			this.patient_suffix = patient_suffix;
			this.patient_title = patient_title;
			this.patient_home_phone = patient_home_phone;
			this.patient_work_phone = patient_work_phone;
			this.patient_nickname = patient_nickname;
			this.ssn = social_security;
			this.birthday = birthday;
			this.family_id = family_id;
			this.xml = xml;
			this.balance = balance;
			this.ins_balance = ins_balance;
			this.recall_type = recall_type;
		}

		public virtual int getAcctid()
		{
			return acctid;
		}

		/// <summary>
		/// Takes a Pat, not a Patient, and reads the same patient_* fields from it; defaults to the
		/// last-name-first layout.
		/// </summary>
		public static System.String getName(Pat pat)
		{
			return getName(pat, true);
		}

		public static System.String getName(Pat pat, bool lf)
		{
			// Despite the name, lf true goes through the six-argument overload, which produces
			// "Last, First Middle (nick) Suffix"; false gives "First Last Suffix (nick)".
			if (lf)
				return getName(pat.patient_last_name, pat.patient_first_name, pat.patient_middle_name, pat.patient_suffix, pat.patient_nickname);
			else
			{
				// Null parts are appended as empty text, so an empty suffix leaves a trailing
				// space before any nickname.
				System.String name = new System.Text.StringBuilder().Append(pat.patient_first_name).Append(" ").Append(pat.patient_last_name).Append(" ").Append(pat.patient_suffix).ToString();
				if (pat.patient_nickname != null && !pat.patient_nickname.Equals(""))
					name = new System.Text.StringBuilder().Append(name).Append(" (").Append(pat.patient_nickname).Append(')').ToString();
				return name;
			}
		}
		
		//note that when first include middle options, can't use normal getName because this classes getName expects certain things
		public virtual System.String getName()
		{
			// Passing false selects the "Last, First" layout in the seven-argument overload, not
			// first-name-first.
			return getName(false);
			
		}
		
		//the below function is almost no different than getName(pat) except it accepts the backwards format
		public virtual System.String getName(bool backwards)
		{
			// Title is passed as null, so patient_title never appears in this form.
			return getName(null, patient_last_name, patient_first_name, patient_middle_name, patient_suffix, patient_nickname, backwards);
		}

		public virtual System.String getName(bool backwards, bool nickname)
		{
			System.String nick = patient_nickname;
			// Dropping the nickname only matters in the "Last, First" layout; the backwards layout
			// never prints it.
			if (!nickname)
				nick = null;
			return getName(null, patient_last_name, patient_first_name, patient_middle_name, patient_suffix, nick, backwards);
		}

		//used to return the special name given by the person responsible
		public virtual System.String getBillName()
		{
			// Pieces come from the xml tags k, a, b, c and j, with no nickname; when all are empty
			// the result is still a run of blanks rather than "", because getValue never returns
			// null.
			return getName(getValue("k"), getValue("a"), getValue("b"), getValue("c"), getValue("j"), null, true);
		}

		public static System.String getName(System.String last, System.String first, System.String middle, System.String suffix, System.String nickname)
		{
			return getName(null, last, first, middle, suffix, nickname);
		}

		/// <summary> gets a user friendly format string from the name of a patient</summary>
		public static System.String getName(System.String title, System.String last, System.String first, System.String middle, System.String suffix, System.String nickname, bool backwards)
		{
			// Backwards gives "Title First Middle Last Suffix" and ignores the nickname. For
			// example, first "Ann", last "Lee" gives "Ann Lee".
			if (backwards)
			{
				System.String name = "";
				// Title, middle and suffix are skipped when null, "" or a single space; first and
				// last are skipped only when null, so an empty first name still adds its separator
				// space.
				if (title != null && !title.Equals("") && !title.Equals(" "))
					name = new System.Text.StringBuilder().Append(name).Append(title).Append(" ").ToString();
				if (first != null)
					name = new System.Text.StringBuilder().Append(name).Append(first).Append(" ").ToString();
				if (middle != null && !middle.Equals("") && !middle.Equals(" "))
					name = new System.Text.StringBuilder().Append(name).Append(middle).Append(" ").ToString();
				if (last != null)
					name = new System.Text.StringBuilder().Append(name).Append(last).Append(" ").ToString();
				if (suffix != null && !suffix.Equals("") && !suffix.Equals(" "))
					name = new System.Text.StringBuilder().Append(name).Append(suffix).Append(" ").ToString();
				// Every appended part ends in one space, so the last character is cut off. A name
				// made only of separators, such as ", " from an empty last name, is trimmed rather
				// than replaced.
				if (name.Length == 0)
					return "No Name Available";
				else
					return name.Substring(0, name.Length - 1);
			}
			else
			{
				System.String name = "";
				if (title != null && !title.Equals("") && !title.Equals(" "))
					name = new System.Text.StringBuilder().Append(name).Append(title).Append(" ").ToString();
				// Yields "Last, First Middle (nick) Suffix", for example "Lee, Ann (Annie) Jr".
				if (last != null)
					name = new System.Text.StringBuilder().Append(name).Append(last).Append(", ").ToString();
				if (first != null)
					name = new System.Text.StringBuilder().Append(name).Append(first).Append(" ").ToString();
				if (middle != null && !middle.Equals("") && !middle.Equals(" "))
					name = new System.Text.StringBuilder().Append(name).Append(middle).Append(" ").ToString();
				if (nickname != null && !nickname.Equals(""))
					name = new System.Text.StringBuilder().Append(name).Append("(").Append(nickname).Append(") ").ToString();
				if (suffix != null && !suffix.Equals("") && !suffix.Equals(" "))
					name = new System.Text.StringBuilder().Append(name).Append(suffix).Append(" ").ToString();
				if (name.Length == 0)
					return "No Name Available";
				else
					return name.Substring(0, name.Length - 1);
			}
		}

		/// <summary> gets a user friendly format string from the name of a patient</summary>
		public static System.String getName(System.String title, System.String last, System.String first, System.String middle, System.String suffix, System.String nickname)
		{
			return getName(title, last, first, middle, suffix, nickname, false);
		}

		/*
		* returns the patient address for printing
		*/
		public virtual System.String getPatientInfo()
		{
			// The name uses the "Last, First" layout here, since getName() passes false.
			return getInfo(getName(), patient_address1, patient_address2, patient_city, patient_state, patient_zip);
		}
		
		//assembles the printable information about this patient from the given string information
		
		//in this case gets the name in the order chosen by backwards
		public virtual System.String getPatientInfo(bool backwards)
		{
			return getInfo(getName(backwards), patient_address1, patient_address2, patient_city, patient_state, patient_zip);
		}

		//gets the billing information for this patient, uses the special billing info in the patient's xml
		//if and only if its told to, and if its there, this way you can chose to get the standard contact
		//info or billing contact info for this pat
		public virtual System.String getBillingInfo()
		{
			// Billing contact fields in the xml are used only when flag K is set; otherwise the
			// home contact with a first-name-first name is returned.
			if (!getBoolFromXML(xml, "K"))
				return getPatientInfo(true);
			System.String name = getBillName();
			// getBillName gives a run of blanks when the billing name tags are empty.
			if (name == null || name.Trim().Equals(""))
				name = getName();
			// Unlike getValue, these calls can yield null; getInfo turns that into placeholders.
			System.String addr1 = getStrFromXML(xml, "d");
			System.String addr2 = getStrFromXML(xml, "e");
			System.String city = getStrFromXML(xml, "f");
			System.String state = getStrFromXML(xml, "g");
			System.String zip = getStrFromXML(xml, "h");
			return getInfo(name, addr1, addr2, city, state, zip);
		}

		//makes a nicely formated string from the passed address information
		public static System.String getInfo(System.String name, System.String addr1, System.String addr2, System.String city, System.String state, System.String zip)
		{
			if (name == null || name.Equals(""))
				name = "No Name Available";
			if (addr1 == null || addr1.Equals(""))
				addr1 = "";
			if (addr2 == null || addr2.Equals(""))
				addr2 = "";
			else
				addr2 = new System.Text.StringBuilder().Append(addr2).Append("\r\n").ToString();
			if (city == null || city.Equals(""))
				city = "'No City Found'";
			if (state == null || state.Equals(""))
				state = "'No State Found'";
			if (zip == null || zip.Equals(""))
				zip = "";
			// A zip of "0" is treated as missing and printed as empty.
			if (zip.Equals("0"))
				zip = "";
			// The empty addr1 line is kept, so a missing first address line still leaves a blank
			// line.
			return name + "\r\n" + addr1 + "\r\n" + addr2 + city + ", " + state + ' ' + zip;
		}
		

		//the rest of these functions deal with fields from the xml attribute field, so they are here to make it easier to access things stored in the xml
		//returns an empty String if the String doesn't exist or no matching data
		public virtual System.String getValue(System.String pattern)
		{
			System.String temp = getStrFromXML(xml, pattern);
			if (temp == null)
				return "";
			return temp;
		}
		public virtual int getIntValue(System.String pattern)
		{
			return getIntFromXML(xml, pattern);
		}
		public virtual java.sql.Date getDateValue(System.String pattern)
		{
			return getDateFromXML(xml, pattern);
		}
		public virtual float getFloatValue(System.String pattern)
		{
			return getFloatFromXML(xml, pattern);
		}
		public virtual char getCharValue(System.String pattern)
		{
			return getCharFromXML(xml, pattern);
		}
		
		public virtual System.String getAreaCode()
		{
			return getAreaCode(patient_home_phone);
		}
		
		public virtual System.String getBillAreaCode()
		{
			// Tag n holds the billing phone number.
			return getAreaCode(getValue("n"));
		}
		
		public virtual System.String getPhoneNum()
		{
			return getPhoneNum(patient_home_phone);
		}
		
		public virtual System.String getBillPhoneNum()
		{
			return getPhoneNum(getValue("n"));
		}

		// phones are kept as "area-prefix-line"; one without its area code gives ""
		public static System.String getAreaCode(System.String phone)
		{
			if (phone == null || phone.Split('-').Length < 3)
				return "";
			return phone.Substring(0, phone.IndexOf('-'));
		}

		public static System.String getPhoneNum(System.String phone)
		{
			if (phone == null)
				return "";
			return phone.Split('-').Length < 3 ? phone : phone.Substring(phone.IndexOf('-') + 1);
		}
		
		/// <summary>
		/// Two nulls count as equal; a null and a non-null value do not.
		/// </summary>
		public static bool eq(System.Object a, System.Object b)
		{
			if (a == null)
				return b == null;
			return a.Equals(b);
		}
		
		/// <summary>
		/// balance and ins_balance are not compared, so records that differ only in balances count
		/// as equal. Two null xml fields count as equal.
		/// </summary>
		public virtual bool equals(Patient p)
		{
			if (p == null)
				return false;
			if (p.acctid != acctid)
				return false;
			if (!eq(this.patient_last_name, p.patient_last_name))
				return false;
			if (!eq(this.patient_first_name, p.patient_first_name))
				return false;
			if (!eq(this.patient_middle_name, p.patient_middle_name))
				return false;
			if (!eq(this.patient_address1, p.patient_address1))
				return false;
			if (!eq(this.patient_address2, p.patient_address2))
				return false;
			if (!eq(this.patient_city, p.patient_city))
				return false;
			if (!eq(this.patient_state, p.patient_state))
				return false;
			if (!eq(this.patient_zip, p.patient_zip))
				return false;
			if (this.patient_sex != p.patient_sex)
				return false;
			if (!eq(this.patient_suffix, p.patient_suffix))
				return false;
			if (!eq(this.patient_title, p.patient_title))
				return false;
			if (!eq(this.patient_home_phone, p.patient_home_phone))
				return false;
			if (!eq(this.patient_work_phone, p.patient_work_phone))
				return false;
			if (!eq(this.patient_nickname, p.patient_nickname))
				return false;
			if (!eq(this.ssn, p.ssn))
				return false;
			if (!eq(this.birthday, p.birthday))
				return false;
			if (this.family_id != p.family_id)
				return false;
			if (!eq(this.xml, p.xml))
				return false;
			if (this.recall_type != p.recall_type)
				return false;
			return true;
		}
		
		/// <summary>
		/// Field-by-field copy; the active and updated flags are not carried over and start false.
		/// </summary>
		public virtual Patient Clone()
		{
			return new Patient(acctid, family_id, patient_last_name, patient_first_name, patient_middle_name, patient_address1, patient_address2, patient_city, patient_state, patient_zip, patient_sex, patient_suffix, patient_title, patient_home_phone, patient_work_phone, patient_nickname, ssn, birthday, xml, balance, ins_balance, recall_type);
		}

		//returns the ins id for the passed ins co for this patient or "" on err
		public virtual System.String getInsID(int insid)
		{
			int ins1 = getIntValue("aa"), ins2 = getIntValue("ba"), ins3 = getIntValue("ca");
			if (insid == ins1)
				return getValue("ab");
			if (insid == ins2)
				return getValue("bb");
			if (insid == ins3)
				return getValue("cb");
			return "";
		}
	}
}
