using System;

namespace normeto.libs
{
	
	/// <summary> this class is used to hold all need information about a reminder entry in the
	/// REMINDER database.  this class is not currently in use anywhere in the program.
	/// 
	/// </summary>
	public class Reminder : CNIcomponent
	{
		public int remid;
		public java.sql.Date day;
		public System.String text;
		public java.sql.Time signoff;
		public int soempid;
		public int recid;
		
		public Reminder()
		{ }
		
		public Reminder(int _remid, java.sql.Date _day, System.String _text, java.sql.Time _signoff, int _soempid, int _recid)
		{
			remid = _remid;
			day = _day;
			text = _text;
			signoff = _signoff;
			soempid = _soempid;
			recid = _recid;
		}
		
		/// <summary>
		/// Reads tags a to f, in the same order writeXML writes them; the two methods must stay in
		/// step.
		/// </summary>
		public static CNIcomponent readXML(System.String xml)
		{
			Reminder result = new Reminder();
			result.remid = getIntFromXML(xml, "a");
			result.day = getDateFromXML(xml, "b");
			result.text = getStrFromXML(xml, "c");
			result.signoff = getTimeFromXML(xml, "d");
			result.soempid = getIntFromXML(xml, "e");
			result.recid = getIntFromXML(xml, "f");
			return result;
		}
		
		/// <summary> writes the XML representation of this component to a String
		/// 
		/// </summary>
		/// <returns> the String to write to a DB
		/// </returns>
		public virtual System.String writeXML()
		{
			return makexml(remid, "a") + makexml(day, "b") + makexml(text, "c") + makexml(signoff, "d") + makexml(soempid, "e") + makexml(recid, "f");
		}
	}
}
