using System;

namespace normeto.libs
{
	/// <summary>
	/// A patient on the vendor's web site (pat_data): the form (pageid) the patient fills in with the passcode,
	/// the details in xml, and when the form stops being open (datestop, or hours/days from now when sent).
	/// </summary>
	public class WebPat : CNIcomponent
	{
		public int crystalpmid, id, pageid, acctid, hours, days;
		public String passcode, notes, xml, dateadd, datestop, datefilled, dateimported;

		public WebPat(int _crystalpmid, int _id, int _pageid, String _passcode, String _notes, String _xml, String _dateadd, String _datestop, String _datefilled, String _dateimported, int _acctid)
		{
			crystalpmid = _crystalpmid;
			id = _id;
			pageid = _pageid;
			passcode = _passcode;
			notes = _notes;
			xml = _xml;
			dateadd = _dateadd;
			datestop = _datestop;
			datefilled = _datefilled;
			dateimported = _dateimported;
			acctid = _acctid;
		}

		/// <summary>
		/// The patient's details go to the web form as tags named after Patient's fields.
		/// </summary>
		public WebPat(int _crystalpmid, int _id, int _pageid, String _passcode, String _notes, Patient p, int _hours, int _days)
			: this(_crystalpmid, _id, _pageid, _passcode, _notes, null, null, null, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), null, p.getAcctid())
		{
			hours = _hours;
			days = _days;
			xml = makexml(p.patient_title, "patient_title") + makexml(p.patient_last_name, "patient_last_name") + makexml(p.patient_first_name, "patient_first_name")
				+ makexml(p.patient_middle_name, "patient_middle_name") + makexml(p.patient_suffix, "patient_suffix") + makexml(p.patient_nickname, "patient_nickname")
				+ makexml(p.patient_address1, "patient_address1") + makexml(p.patient_address2, "patient_address2") + makexml(p.patient_city, "patient_city")
				+ makexml(p.patient_state, "patient_state") + makexml(p.patient_zip, "patient_zip") + makexml(p.patient_sex, "patient_sex")
				+ makexml(p.patient_home_phone, "patient_home_phone") + makexml(p.patient_work_phone, "patient_work_phone") + makexml(p.birthday, "birthday");
		}
	}
}
