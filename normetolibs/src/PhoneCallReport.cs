using System;

namespace normeto.libs
{
	/// <summary> this class is a small structure used as a component for the data
	/// in the call report for a specific day.  It contains reference to a patient
	/// and a reason to call them
	/// 
	/// </summary>
	public class PhoneCallReport
	{
		public Patient p;     // the patient
		/// <summary>
		/// Type 1 confirm, 2 reminder, 3 frame order, 4 frame fitting, 5 contact order; any other
		/// value is treated as a contact fitting.
		/// </summary>
		public int type;          // what this calling session is for
		public FramePageData fpd; // frame data
		public ContactOrder co;   // contact order data
		public Schedule s;        // schedule appt data
		/// <summary>
		/// An empty value means the appointment status is left as it is.
		/// </summary>
		public System.String status; // potential new status for the appt, might be ''

		//this var remembers the text that needs to show up
		//when the user doesn't change the field
		public static System.String nochange = "---";


		public PhoneCallReport(int _type, Patient _p, Schedule _s, FramePageData _fpd, ContactOrder _co)
		{
			type = _type;
			p = _p;
			s = _s;
			fpd = _fpd;
			co = _co;
		}

		public virtual System.String getType()
		{
			if (type == 1)
				return "Confirm Appt";
			if (type == 2)
				return "Reminder Appt";
			if (type == 3)
				return "Frame Order";
			if (type == 4)
				return "Frame Fitting";
			if (type == 5)
				return "Contact Order";
			return "Contact Fitting";
		}
		
		/// <summary>
		/// Each type reads a different source object: s for types 1 and 2, fpd for 3 and 4, co
		/// otherwise. The matching object must not be null.
		/// </summary>
		public virtual System.String getDate()
		{
			if (type == 1 || type == 2)
				return NORMETOAdmin.displayDate(s.date);
			else if (type == 3 || type == 4)
				return NORMETOAdmin.displayDate(fpd.day);
			return NORMETOAdmin.displayDate(co.orderDt);
		}
		
		public virtual System.String getTime()
		{
			// Only confirmations carry a time; reminders and orders show a blank.
			if (type == 1)
				return NORMETOAdmin.displayTime(s.time);
			return "";
		}
		
		/// <summary>
		/// Index order is the status code; index 0 is the unchanged marker. Reordering this array
		/// changes the codes.
		/// </summary>
		public static System.String[] getSchedStatus()
		{
			System.String[] ss = new System.String[6];
			ss[0] = nochange;
			ss[1] = "None (Unconfirmed)";
			ss[2] = "Confirmed";
			ss[3] = "Missed";
			ss[4] = "Signed-In";
			ss[5] = "Signed-Out";
			return ss;
		}
		
		/// <summary>
		/// Unknown text maps to 0, the same code as the unchanged marker.
		/// </summary>
		public static int getSchedStatus(System.String status)
		{
			System.String[] st = getSchedStatus();
			for (int i = 0; i < st.Length; i++)
				if (st[i].Equals(status))
					return i;
			return 0;
		}
	}
}
