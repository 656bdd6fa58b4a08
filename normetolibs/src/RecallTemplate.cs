/*
 * Holds a recall letter template as XML, with its name under a and its body under b, or under d
 * when type is 1. getText swaps the body's angle-bracket placeholders for a PatRecall's patient
 * data, last exam date and next appointment. The has methods tell whether a body uses those dates.
 */
using System;

namespace normeto.libs{
	public class RecallTemplate:CNIcomponent{
		public int tempid;
		public short type;
		public String xml;

		public RecallTemplate(int _tempid, short _type, String _xml){
			tempid = _tempid;
			type = _type;
			xml = _xml;
		}

		/// <summary>
		/// A missing tag gives an empty string instead of null, so callers can call string methods
		/// on the result.
		/// </summary>
		public virtual String getValue(String pattern){
			String temp = getStrFromXML(xml, pattern);
			if ( temp != null )
				return temp;
			return "";
		}

		public override String ToString(){
			return getValue("a");
		}

		public virtual String getText(PatRecall pr){
			String ret = "";
			ret = getValue("b");
			if ( type == 1 )
				ret = getValue("d");

			// pr.p must be set here. A null patient string removes its placeholder, since
			// String.Replace with a null replacement deletes the match.
			ret = ret.Replace("<CourtesyTitle>", pr.p.patient_title);
			ret = ret.Replace("<FirstName>", pr.p.patient_first_name);
			ret = ret.Replace("<MiddleName>", pr.p.patient_middle_name);
			ret = ret.Replace("<LastName>", pr.p.patient_last_name);
			ret = ret.Replace("<Suffix>", pr.p.patient_suffix);
			ret = ret.Replace("<NickName>", pr.p.patient_nickname);
			ret = ret.Replace("<Address1>", pr.p.patient_address1);
			ret = ret.Replace("<Address2>", pr.p.patient_address2);
			ret = ret.Replace("<City>", pr.p.patient_city);
			ret = ret.Replace("<State>", pr.p.patient_state);
			ret = ret.Replace("<PostalCode>", pr.p.patient_zip);
			ret = ret.Replace("<Sex>", ""+pr.p.patient_sex);
			ret = ret.Replace("<HomePhone>", pr.p.patient_home_phone);
			ret = ret.Replace("<BuisnessPhone>", pr.p.patient_work_phone);
			ret = ret.Replace("<Birthday>", NORMETOAdmin.displayDate(pr.p.birthday));
			ret = ret.Replace("<AddressBlock>", pr.p.getPatientInfo());
			ret = ret.Replace("<Balance>", NORMETOAdmin.displayMoney(pr.p.balance));
			// Without a last exam date or next appointment, fixed wording replaces the
			// placeholders so none is left in the letter.
			if ( pr.le != null )
				ret = ret.Replace("<LastExamDate>", NORMETOAdmin.displayDate(pr.le));
			else
				ret = ret.Replace("<LastExamDate>", "No Previous Exam");
			if ( pr.ne != null ){
				String dayOfWeek = NORMETOAdmin.convertSQLtoDT(pr.ne.date).DayOfWeek.ToString();
				String time = NORMETOAdmin.displayTime(pr.ne.time);
				ret = ret.Replace("<NextApptBlock>", "on " + dayOfWeek + " " + NORMETOAdmin.displayDate(pr.ne.date) + " at " + time);
				ret = ret.Replace("<NextApptDay>", dayOfWeek);
				ret = ret.Replace("<NextApptDate>", NORMETOAdmin.displayDate(pr.ne.date));
				ret = ret.Replace("<NextApptTime>", time);
			}
			else{
				ret = ret.Replace("<NextApptBlock>", "no future appointments on the schedule");
				ret = ret.Replace("<NextApptDay>", "Not on Schedule");
				ret = ret.Replace("<NextApptDate>", "Not on Schedule");
				ret = ret.Replace("<NextApptTime>", "Not on Schedule");
			}

			// The email address comes from the patient's AA value.
			return ret.Replace("<EmailAddress>", pr.p.getValue("AA"));
		}

		public virtual bool hasNextExam(){
			String s = getValue("b");
			if ( type == 1 )
				s = getValue("d");

			// Matches the shared prefix, so any of the four NextAppt placeholders counts.
			return (s.IndexOf("<NextAppt", StringComparison.Ordinal) == -1) ? false : true;
		}

		public virtual bool hasLastExam(){
			String s = getValue("b");
			if ( type == 1 )
				s = getValue("d");

			return (s.IndexOf("<LastExamDate>", StringComparison.Ordinal) == -1) ? false : true;
		}
	}
}
