namespace normeto.libs
{
	/// <summary>
	/// One printed claim: invoice, insurer, patient, the batch it was printed in and when.
	/// </summary>
	public class HCFA_print
	{
		public int invoiceid;
		public int insid;
		public int acctid;
		public int batchid;
		public java.sql.Timestamp ts;

		public HCFA_print(int invoiceid, int insid, int acctid, int batchid, java.sql.Timestamp ts)
		{
			this.invoiceid = invoiceid;
			this.insid = insid;
			this.acctid = acctid;
			this.batchid = batchid;
			this.ts = ts;
		}
	}
}
