/*
 * Holds one patient invoice as plain public fields, set by the constructor.
 */
using System;
using System.Collections;
using java.sql;

namespace normeto.libs
{
	/*
	An invoice of a patient: its totals, its transactions (Trans)
	and payments (TransP). void_date is set once the invoice is voided.
	*/
	public class Invoice
	{
		public int invoiceid;
		public int acctid;
		public int invoice;	//invoice number
		public Date day;
		public long pat_bal;
		public long ins_bal;
		public Date void_date;
		/// <summary>
		/// Untyped ArrayLists, so their entries must be cast when read; the constructor leaves both
		/// lists empty.
		/// </summary>
		public ArrayList trans = new ArrayList();
		public ArrayList pays = new ArrayList();
		
		public Invoice(int invoiceid, int acctid, int invoice, Date day, long pat_bal, long ins_bal, Date void_date)
		{
			this.invoiceid = invoiceid;
			this.acctid = acctid;
			this.invoice = invoice;
			this.day = day;
			this.pat_bal = pat_bal;
			this.ins_bal = ins_bal;
			this.void_date = void_date;
		}
	}
}
