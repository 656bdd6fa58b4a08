using System;
using java.sql;

namespace normeto.libs
{

	/*
	This class provides interface to the reference slip
	data. Each patient may have certain number of referene
	slips, which tell the doctor about something special
	about this patient:  he/she may have diabetes, he/she
	may need nitroglycerin, there is an indication that patient
	has been drinking, patient needs to go through a special
	exam before the regular exam can happen...
	Reference slips carry information about billing and
	diagnosis codes: if reference slip says patien has
	diabetes, then diagnosis: "diabetes mellitus" with code
	646.0 is added to the invoice.
	*/
	
	public partial class Rslip
	{
		public int acctid;
		//rslip id
		public int rslip;	
		
		//status of this slip for this patient
		//patient can have multiple ref. slips present at the same time (illnesses in example)
		public bool active;	
		
		public Date day;
		
		//billing and diag codes are expressed in xml-style
		//Example: "<a:65><b:5>" is a code - description pair
		//or tuple
		//Different codes are identified by numerical suffix.
		public System.String bill_codes;	//set of billing codes
		public System.String diag_codes;	//set of diag codes
		public System.String notes;		//free-form notes related to this slip. May be empty string.
		
		public int invoiceid;	//tells for which invoice this rslip was generated.
		
		
		//tells what employee is actively editing this rslip
		//empid = 0 tells that user does not edit rslip, and
		//it can be removed from the list.
		public int empid;
		
		//if empid!=0, optiid will tell what station is used. So, if employee is deleted from
		//the system, station can be imediatelly unlocked.
		public int optiid;
		/// <summary>
		/// No argument is checked; isEmpty later calls Equals on notes, diag_codes and bill_codes,
		/// so those three must not be null.
		/// </summary>
		public Rslip(int acctid, int rslip, Date day, bool active, System.String bill_codes, System.String diag_codes, System.String notes, int invoiceid, int _empid
			, int _optiid)
		{
			this.acctid = acctid;
			this.rslip = rslip;
			this.active = active;
			this.day = day;
			this.bill_codes = bill_codes;
			this.diag_codes = diag_codes;
			this.notes = notes;
			this.invoiceid = invoiceid;
			empid = _empid;
			optiid = _optiid;
		}
		
		
		public virtual System.String[][] getBills()
		{
			return getVals(this.bill_codes);
		}
		
		public virtual void  removeBillCode(System.String billid)
		{
			System.String[][] bills = getBills();
			this.bill_codes = removeItem(billid, bills);
		}
		
		public virtual void  removeDiagCode(System.String diagCode)
		{
			System.String[][] diags = getDiags();
			this.diag_codes = removeItem(diagCode, diags);
		}
		
		public virtual void  addDiagCode(System.String[] diagCode)
		{
			int cur = getDiags().Length;
			// The new tuple is tagged with the current count, so with three codes already present
			// it gets suffix "3". This keeps suffixes running 0..n-1 as long as earlier removals
			// renumbered them.
			this.diag_codes = this.diag_codes + CNIcomponent.makexml(CNIcomponent.makexml(diagCode[0], "a") + CNIcomponent.makexml(diagCode[1], "b"), cur + "");
		}
		
		public virtual void  addBillCode(System.String[] billCode)
		{
			int cur = getBills().Length;
			// Same numbering rule as addDiagCode: the suffix equals the number of billing codes
			// before the add.
			this.bill_codes = this.bill_codes + CNIcomponent.makexml(CNIcomponent.makexml(billCode[0], "a") + CNIcomponent.makexml(billCode[1], "b"), cur + "");
		}
		
		/// <summary>
		/// Drops every tuple whose code equals item, so duplicates all go, and renumbers the
		/// survivors from 0 with no gaps. Example: codes A,B,C with B removed give A under "0" and
		/// C under "1". An item that is not present leaves the content unchanged but rebuilt.
		/// </summary>
		private static System.String removeItem(System.String item, System.String[][] vals)
		{
			int cur = 0;
			
			System.Text.StringBuilder res = new System.Text.StringBuilder();
			
			for (int i = 0; i < vals.Length; i++)
			{
				if (!vals[i][0].Equals(item))
				{
					res.Append(CNIcomponent.makexml(CNIcomponent.makexml(vals[i][0], "a") + CNIcomponent.makexml(vals[i][1], "b"), cur + ""));
					cur++;
				}
			}
			return res.ToString();
		}
		
		public virtual System.String[][] getDiags()
		{
			return getVals(this.diag_codes);
		}
		
		/* is this slip empty? */
		public virtual bool isEmpty()
		{
			// Only the exact empty string counts as empty; whitespace in notes makes the slip
			// non-empty.
			if (notes.Equals("") && diag_codes.Equals("") && bill_codes.Equals(""))
				return true;
			return false;
		}
		
		/// <summary>
		/// Builds the same tuple format as the slip fields from a list view. Each row needs at
		/// least two subitems, code then text, and the row index becomes the suffix.
		/// </summary>
		public static System.String getXMLforLV(System.Windows.Forms.ListView lv)
		{
			
			System.Text.StringBuilder res = new System.Text.StringBuilder();
			
			for (int i = 0; i < lv.Items.Count; i++)
			{
				System.String code = lv.Items[i].SubItems[0].Text;
				System.String text = lv.Items[i].SubItems[1].Text;
				// Suffix i matches row order, so the stored order follows the list view's current
				// order.
				res.Append(CNIcomponent.makexml(CNIcomponent.makexml(code, "a") + CNIcomponent.makexml(text, "b"), i + ""));
			}
			
			return res.ToString();
		}
	}
}
