/*
 * Static helpers that turn single values into flat tagged text, like "<pattern>value</pattern>",
 * and read them back by plain string search, with no XML parser. The makexml overloads write one
 * element and mostly write nothing for empty, zero or false values. The get…FromXML readers all go
 * through getStrFromXML and turn a missing element into null, 0, false or a space, so a value left
 * out by makexml reads back as its default. updateXML builds on makexml to replace or append one
 * element in an existing string.
 */
using System;
using System.Globalization;
using System.Text;

namespace normeto.libs
{
	public partial class CNIcomponent
	{
		public static bool getBoolFromXML(String xml, String pattern)
		{
			String str = getStrFromXML(xml, pattern);
			// Missing, empty and "0" all read as false, which matches makexml(bool) writing "1"
			// for true and nothing for false.
			if(str == null || str.Equals("") || str.Equals("0"))
				return false;
			else return true;
		}

		public static String makexml(bool value, String pattern)
		{
			if(value == false)
				return "";
			else return "<" + pattern + ">" + 1 + "</" + pattern + ">";
		}



		/// <summary>
		/// Any parse failure is caught, so bad text yields null just like a missing element.
		/// </summary>
		public static java.sql.Date getDateFromXML(String xml, String pattern)
		{
			try {
				String str = getStrFromXML(xml, pattern);
				if(str == null || str.Equals(""))
					return null;
				return java.sql.Date.valueOf(str);
			} catch(System.Exception) {
			}
			return null;
		}

		public static java.sql.Time getTimeFromXML(String xml, String pattern)
		{
			try {
				String str = getStrFromXML(xml, pattern);
				if(str == null || str.Equals(""))
					return null;
				return java.sql.Time.valueOf(str);
			} catch(System.Exception) {
			}
			return null;
		}

		public static String makexml(char value, String pattern)
		{
			return "<" + pattern + ">" + value + "</" + pattern + ">";
		}

		public static long getLongFromXML(String xml, String pattern)
		{
			String str = getStrFromXML(xml, pattern);
			if(str == null || str.Equals(""))
				return 0;
			// Uses Int64.Parse with no culture argument, unlike the float reader below.
			return Int64.Parse(str );
		}

		public static int getIntFromXML(String xml, String pattern)
		{
			// checked makes a stored value outside the int range throw OverflowException instead
			// of wrapping.
			return checked((int)getLongFromXML(xml, pattern));
		}

		public static char getCharFromXML(String xml, String pattern)
		{
			String str = getStrFromXML(xml, pattern);
			if(str == null || str.Equals(""))
				return ' ';
			return str[0];
		}

		public static float getFloatFromXML(String xml, String pattern)
		{
			String str = getStrFromXML(xml, pattern);
			if(str == null || str.Equals(""))
				return 0;
			// Invariant culture matches makexml(double), so "1.5" reads back the same under any
			// locale.
			return float.Parse(str, CultureInfo.InvariantCulture);
		}

		public static long getMoneyFromXML(String xml, String pattern)
		{
			String str = getStrFromXML(xml, pattern);
			if(str == null || str.Equals(""))
				return 0;
			return NORMETOAdmin.getMoneyValue(str);
		}

		/// <summary>
		/// Finds the first opening and the first closing tag, so a repeated or nested tag name
		/// returns the text between those first two matches.
		/// </summary>
		public static String getStrFromXML(String xml, String pattern)
		{
			if(xml==null)
				return null;
			int start = xml.IndexOf(("<" + pattern + ">"));
			int end = xml.IndexOf(("</" + pattern + ">"));
			if(start == -1 || end == -1)
				return null;
			// The value starts just past "<pattern>", which is pattern.Length + 2 characters. For
			// "<a>5</a>" with pattern "a": start 0, end 4, Substring(3, 1) gives "5".
			String str = xml.Substring((start + pattern.Length + 2), (end - (start + pattern.Length + 2)));
			// The literal text "null" is read as a null value.
			if(str.Equals("null"))
				return null;
			return str;
		}

		public static String makexml(String value, String pattern)
		{
			if(value == null)
				return "";
			value = value.Trim();
			if(value.Equals(""))
				return "";
			return "<" + pattern + ">" + value + "</" + pattern + ">";
		}

		public static String makexml(Object value, String pattern)
		{
			if(value == null || value.ToString().Equals(""))
				return "";
			return "<" + pattern + ">" + value.ToString() + "</" + pattern + ">";
		}

		public static String makexml(long value, String pattern)
		{
			if(value == 0)
				return "";
			return "<" + pattern + ">" + value + "</" + pattern + ">";
		}

		public static String makexml(double value, String pattern)
		{
			if(value == 0)
				return "";
			return "<" + pattern + ">" + value.ToString(CultureInfo.InvariantCulture) + "</" + pattern + ">";
		}

		public static String newXML(String[] pattern, String[] values)
		{
			if(pattern == null || values == null || pattern.Length != values.Length)
				return "";
			StringBuilder buffer = new StringBuilder();
			// Appends an empty string, which changes nothing; the result starts empty.
			buffer.Append("");
			for(int i=0; i<pattern.Length; i++) {
				// values is String[], so this uses the String overload: values are trimmed and
				// empty ones are left out.
				buffer.Append(makexml(values[i], pattern[i]));
			}
			return buffer.ToString();
		}

		public static String updateXML(String xml, String pattern, bool value)
		{
			if(xml==null)
				return makexml(value, pattern);

			int index = xml.IndexOf(('<' + pattern + '>'));
			if(index == -1)
				return xml + makexml(value, pattern);
			int end = xml.IndexOf(("</" + pattern + '>'));
			if(end == -1)
				return xml.Substring(0,index) + xml.Substring(index + 2 + pattern.Length) + makexml(value, pattern);
			// end + 3 + pattern.Length is just past "</pattern>". For pattern "ab" the tag "</ab>"
			// is 5 characters, so the whole old element is replaced in place.
			return xml.Substring(0,index) + makexml(value, pattern) + xml.Substring(end + 3 + pattern.Length);
		}

		public static String updateXML(String xml, String pattern, String value)
		{
			if(xml==null)
				return makexml(value, pattern);

			int index = xml.IndexOf(('<' + pattern + '>'));
			if(index == -1)
				return xml + makexml(value, pattern);
			int end = xml.IndexOf(("</" + pattern + '>'));
			if(end == -1)
				return xml.Substring(0,index) + xml.Substring(index + 2 + pattern.Length) + makexml(value, pattern);
			return xml.Substring(0,index) + makexml(value, pattern) + xml.Substring(end + 3 + pattern.Length);
		}

	}
}
