/*
 * Comment record stored as tagged text under the single-letter tags a through e. readXML and
 * writeXML must use the same letters. Zero ids and a null or empty text are left out when writing
 * and read back as 0 or null.
 */
using System;

namespace normeto.libs
{
	public class Comment : CNIcomponent
	{
		public int comid, acctid;
		public java.sql.Date day;
		public String text;
		public  char type;

		private Comment(){}

		public Comment(int _comid, int _acctid, java.sql.Date _day, String _text, char _type )
		{
			comid = _comid;
			acctid = _acctid;
			day = _day;
			text = _text;
			type = _type;
		}

		public static CNIcomponent readXML(String xml)
		{
			Comment cp = new Comment();
			cp.comid = getIntFromXML(xml, "a");
			cp.acctid = getIntFromXML(xml, "b");
			cp.day = getDateFromXML(xml, "c");
			cp.text = getStrFromXML(xml, "d");
			cp.type = getCharFromXML(xml, "e");
			return cp;
		}

		public virtual String writeXML() {
			// The int fields use the long overload, so an id of 0 writes nothing. day goes through
			// the Object overload and its ToString.
			return makexml(comid, "a") +
			makexml(acctid, "b") +
			makexml(day, "c") +
			makexml(text, "d") +
			makexml(type, "e");
		}

	}//end of class
}
