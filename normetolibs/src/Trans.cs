/*
 * Holds one billing transaction line for an invoice. Balances and ids sit in fields, while other
 * details live in the xml string and are read by tag through the CNIcomponent helpers. getValue,
 * getLValue, getQuant and getDiagRef decode that string, and getDesc and getInvoiceRow build the
 * printable line and its extra rows from them. copy rebuilds an instance through the constructor,
 * and setQuant rewrites the xml in place so later reads see the new quantity.
 */
using System;
using java.sql;

namespace normeto.libs
{
	
	public class Trans:CNIcomponent
	{
		
		public int transid;
		public int invoiceid;
		public long pat_bal;
		public long ins_bal;
		
		public int insid;
		public System.String bc; // billing code
		public System.String xml; // describing transaction
		public int optiid;
		public int in_empid; // employee who entered it
		
		public int acctid; //patient account id.
		
		//type
		public int type;
		
		
		//if set, this is date of patient's invoice
		//(used for billers)
		public Date invoicedt;
		/// <summary>
		/// acctid, in_empid and invoicedt are not parameters here and keep their default values
		/// until assigned directly.
		/// </summary>
		public Trans(int transid, int invoiceid, long pat_bal, long ins_bal, int insid, System.String bc, int optiid, System.String xml, int type)
		{
			
			this.transid = transid;
			this.invoiceid = invoiceid;
			this.pat_bal = pat_bal;
			this.ins_bal = ins_bal;
			this.bc = bc;
			this.optiid = optiid;
			this.insid = insid;
			this.xml = xml;
			this.type = type;
		}
		
		/// <summary>
		/// A missing tag gives an empty string instead of null, so callers can use Equals and
		/// concatenation without a null check.
		/// </summary>
		public virtual System.String getValue(System.String pattern)
		{
			System.String res = getStrFromXML(xml, pattern);
			if (res == null)
				return "";
			return res;
		}
		
		public virtual long getLValue(System.String pattern)
		{
			return getLongFromXML(xml, pattern);
		}
		
		/* returuns diag. reference (a mask, like "124"
		for 1st, 2nd and 4th diag. codes
		*/
		public virtual System.String getDiagRef()
		{
			// Each of tags k, l, m and n that is present adds its digit in that order; with only k
			// and m present the result is "13".
			System.String rval = "";
			if (getStrFromXML(xml, "k") != null)
				rval = rval + "1";
			if (getStrFromXML(xml, "l") != null)
				rval = rval + "2";
			if (getStrFromXML(xml, "m") != null)
				rval = rval + "3";
			if (getStrFromXML(xml, "n") != null)
				rval = rval + "4";
			return rval;
		}
		
		/* returns the description, prefixed with "VOID "
		for void transactions and with the quantity if it is not 1 */
		public virtual System.String getDesc()
		{
			System.String quantity = "";
			
			if (getQuant() != 1)
				quantity = "Qnt " + getQuant() + ": ";
			System.String voidText = "";
			if (isVoid())
				voidText = "VOID ";
			return voidText + quantity + getValue("a");
		}
		
		/* returns data for one trans row on invoice print
		*/
		public virtual System.String[][] getInvoiceRow(int rowNum, int type)
		{
			
			System.Collections.ArrayList v = new System.Collections.ArrayList();
			
			// Rows of one transaction are numbered from rowNum*10 upward, so rowNum 3 gives 30 for
			// the main row and 31, 32 and so on for the extra rows.
			int cur = rowNum * 10;
			//xml tags for this one:
			//g - treatment completed
			long treatCompl = getLValue("g");
			// Without a g value the total is pat_bal + ins_bal; with 2000 and 3000 the total is
			// 5000, and the remainder column below then shows 0.
			if (treatCompl == 0)
			{
				treatCompl = pat_bal + ins_bal;
			}
			
			System.String price2 = getValue("j");
			if (!price2.Equals(""))
			{
				price2 = "-" + price2;
			}
			
			// The main row has eleven columns, while the extra rows below carry only eight.
			v.Add(new System.String[]{"" + this.bc, getValue("b") + price2, getDesc(), "" + optiid, "" + insid, NORMETOAdmin.displayMoney(treatCompl), getDiagRef(), "" + cur++, NORMETOAdmin.displayMoney(treatCompl - ins_bal - pat_bal), NORMETOAdmin.displayMoney(ins_bal), NORMETOAdmin.displayMoney(pat_bal)});
			
			
			//these will be optional:
			long discount1 = getLValue("d"); //ins. billed charge discount
			long discount2 = getLValue("f"); //overage discount
			
			// With no insurance id only the main row is returned.
			if (insid != 0)
			{
				// Here type is the method parameter, which hides the transaction's own type field.
				if (type == 1)
				{
					long overage = getLValue("i"); //treatment overage
					long copay = getLValue("h"); //copayment
					long ins_over = getLValue("e"); //amount over ins coverage
					
					if (discount1 != 0)
						v.Add(new System.String[]{"", "", "Insurance Discount", "", "", NORMETOAdmin.displayMoney(- discount1) + " ", "", "" + cur++});
					
					v.Add(new System.String[]{"", "", "Insurance Estimated Payment", "", "", NORMETOAdmin.displayMoney(- ins_bal) + " ", "", "" + cur++});
					
					
					//if nothing is defined, pat_bal is used as overage
					if (copay == 0 && ins_over == 0 && overage == 0)
						overage = pat_bal;
					
					// For type 1 this row is added even when copay is 0.
					v.Add(new System.String[]{"", "", "Patient Co-Pay Required", "", "", '[' + NORMETOAdmin.displayMoney(copay) + ']', "", "" + cur++});
					
					
					if (overage != 0)
					{
						v.Add(new System.String[]{"", "", "Patient's Responsibility", "", "", '[' + NORMETOAdmin.displayMoney(overage) + ']', "", "" + cur++});
					}
					if (ins_over != 0)
					{
						v.Add(new System.String[]{"", "", "Amount Over Insurance Coverage", "", "", '[' + NORMETOAdmin.displayMoney(ins_over) + ']', "", "" + cur++});
						
						if (discount2 != 0)
							v.Add(new System.String[]{"", "", "Discount on Overage", "", "", '[' + NORMETOAdmin.displayMoney(- discount2) + ']', "", "" + cur++});
						
						v.Add(new System.String[]{"", "", "Patient Total Payment for Line Item", "", "", '[' + NORMETOAdmin.displayMoney(pat_bal) + ']', "", "" + cur++});
					}
				}
				else if (type == 2)
				{
					// The row shows discount1 plus discount2 but appears only when discount1 is
					// non-zero.
					if (discount1 != 0)
						v.Add(new System.String[]{"", "", "Discounts For Line Item", "", "", NORMETOAdmin.displayMoney(- discount1 - discount2) + " ", "", "" + cur++});
					
					if (ins_bal != 0)
						v.Add(new System.String[]{"", "", "Insurance Estimated Payment", "", "", NORMETOAdmin.displayMoney(- ins_bal) + " ", "", "" + cur++});
					if (pat_bal != 0)
						v.Add(new System.String[]{"", "", "Patient's Responsibility", "", "", '[' + NORMETOAdmin.displayMoney(pat_bal) + ']', "", "" + cur++});
				}
			}
			
			
			return (System.String[][]) v.ToArray(typeof(System.String[]));
		}
		
		public virtual bool isVoid()
		{
			// Types 1 and 3 count as void, which makes getDesc prefix the text with "VOID ".
			return type == 1 || type == 3;
		}
		
		public virtual Trans copy()
		{
			// in_empid, acctid and invoicedt are not passed on, so the copy holds their default
			// values.
			return new Trans(transid, invoiceid, pat_bal, ins_bal, insid, bc, optiid, string.Copy(xml), type);
		}
		
		public virtual bool equals(Trans t)
		{
			if (t == null)
				return false;
			// transid and invoiceid are not compared, so two transactions with different ids can
			// still be equal.
			if (!t.bc.Equals(bc) || pat_bal != t.pat_bal || ins_bal != t.ins_bal || insid != t.insid || optiid != t.optiid || !xml.Equals(t.xml) || type != t.type)
				return false;
			else
				return true;
		}
		
		
		/* gets quantity stored under tag "q";
		returns 1 if it is not set */
		public virtual int getQuant()
		{
			int res = getIntFromXML(xml, "q");
			
			// A missing or zero q tag reads as 0 and is reported as quantity 1.
			if (res == 0)
				return 1;
			return res;
		}
		
		public virtual bool setQuant(int num)
		{
			// The result is always true.
			xml = updateXML(xml, "q", num + "");
			return true;
		}
	}
}
