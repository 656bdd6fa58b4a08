using System;
using java.sql;

namespace normeto.libs
{

	/* Keeps record of one time schedule event stored in
	schedule_onetime database table.
	*/
	
	public class Schedule:CNIcomponent
	{
		public int schedid;
		public int acctid;
		
		public Date date;
		public java.sql.Time time;
		public int duration;
		
		public System.String alerts;
		
		public System.String notes;
		
		
		//has appointment been confirmed
		public bool confirmed;
		
		//type of appointment (PCP/SPEC/EMERGENCY/HELP) Different appointments
		//may have different color etc.
		public System.String type;	// Type
		
		public int typec;
		
		//did patient show up
		public bool showed;
		
		//did patient sign-in
		public bool signedin;
		
		public int empid; // who would see patient
		
		public int reschedid; // references the new appointment if this one was forwarded
		
		public bool signedout;
		
		public bool yearOut;
		
		public bool leftMessage;
		
		public bool cancelled;
		
		public java.sql.Time signedinTime;
		
		public int signedoutMin;
		
		/// <summary>
		/// Parameterless constructor is private so outside code must supply the full record.
		/// </summary>
		private Schedule()
		{
		}
		
		public Schedule(int schedid, int acctid, Date date, java.sql.Time time, int duration, int empid, System.String notes, bool confirmed, System.String type, bool showed, bool signedin, System.String alerts, int reschedid, bool signedout, bool leftMessage, bool cancelled, bool yearOut, int typec)
		{
			this.schedid = schedid;
			this.acctid = acctid;
			this.date = date;
			this.time = time;
			this.duration = duration;
			this.empid = empid;
			this.notes = notes;
			this.confirmed = confirmed;
			this.type = type;
			this.showed = showed;
			this.signedin = signedin;
			this.alerts = alerts;
			this.reschedid = reschedid;
			this.signedout = signedout;
			this.leftMessage = leftMessage;
			this.cancelled = cancelled;
			this.yearOut = yearOut;
			this.typec = typec;
		}
		
		
		/// <summary>
		/// This overload reads most fields from one packed string; writeXML produces the same tags,
		/// so tag letters must stay in step between the two.
		/// </summary>
		public Schedule(int schedid, int acctid, Date date, java.sql.Time time, int empid, bool showed, bool signedin, System.String xml, int reschedid, bool signedout, bool _leftMessage)
		{
			
			this.schedid = schedid;
			this.acctid = acctid;
			this.date = date;
			this.time = time;
			this.empid = empid;
			
			duration = getIntFromXML(xml, "f");
			notes = getStrFromXML(xml, "g");
			confirmed = getBoolFromXML(xml, "h");
			type = getStrFromXML(xml, "i");
			alerts = getStrFromXML(xml, "a1");
			// signedinTime and signedoutMin are set only here; the other constructor leaves them
			// at their defaults, so writeXML then writes a null time and 0.
			signedinTime = getTimeFromXML(xml, "j");
			signedoutMin = getIntFromXML(xml, "k");
			cancelled = getBoolFromXML(xml, "l");
			yearOut = getBoolFromXML(xml, "m");
			typec = getIntFromXML(xml, "n");
			
			this.showed = showed;
			this.signedin = signedin;
			this.reschedid = reschedid;
			this.signedout = signedout;
			// reschedid, showed, signedin, signedout and leftMessage come from separate arguments,
			// not from the packed string, and writeXML does not include them.
			leftMessage = _leftMessage;
		}
		
		public virtual System.String writeXML()
		{
			// Tag "a1" must not be mistaken for "a".
			return makexml(alerts, "a1") + makexml(duration, "f") + makexml(notes, "g") + makexml(confirmed, "h") + makexml(type, "i") + makexml(this.signedinTime, "j") + makexml(signedoutMin, "k") + makexml(cancelled, "l") + makexml(yearOut, "m") + makexml(typec, "n");
		}
	}
}
