using System;
using java.sql;

namespace normeto.libs
{

	

	/*
	
	This is a persistent class, a mirror image of Trans
	class.
	
	*/
	
	public class TransP:CNIcomponent
	{
		
		public int transid;
		public Date day;
		public int invoiceid;
		public long pat_bal;
		public long ins_bal;
		public int insid;
		public int type;
		public System.String xml; // describing transaction
		public int empid; // employee who entered it
		
		
		//if set, this is date of patient's invoice
		//(used for billers)
		public Date invoicedt;
		
		//patient acctid (for billing functions) may not include all data
		public int acctid;
		
		public TransP(int transid, Date day, int invoiceid, long pat_bal, long ins_bal, int insid, int type, System.String xml)
		{
			this.transid = transid;
			this.day = day;
			this.invoiceid = invoiceid;
			this.pat_bal = pat_bal;
			this.ins_bal = ins_bal;
			this.type = type;
			this.insid = insid;
			this.xml = xml;
		}
		
		public virtual bool isVoided()
		{
			// Any type above 999 counts as voided, unlike Trans.isVoid.
			return type > 999;
		}
		
		public virtual TransP copy()
		{
			// Date is rebuilt from its text form so the copy does not share the date object;
			// empid, acctid and invoicedt are not carried over. A null day or xml throws.
			return new TransP(transid, Date.valueOf(day.ToString()), invoiceid, pat_bal, ins_bal, insid, type, string.Copy(xml));
		}
	}
}
