/*
 * HCFA variant that passes null to the base and keeps its own transaction list.
 */
namespace normeto.libs
{
	public class HCFA_chiro : HCFA
	{
		public System.Collections.ArrayList trans;

		public HCFA_chiro(int ins_num, Patient p, System.Collections.ArrayList trans) : base(ins_num, p, null)
		{
			this.trans = trans;
		}
	}
}
