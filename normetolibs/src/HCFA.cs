namespace normeto.libs
{
	/// <summary>
	/// A claim form for one of a patient's insurers (ins_num) and an invoice.
	/// </summary>
	public class HCFA
	{
		public int ins_num;
		public Patient p;
		public Invoice inv;

		public HCFA(int ins_num, Patient p, Invoice inv)
		{
			this.ins_num = ins_num;
			this.p = p;
			this.inv = inv;
		}
	}
}
