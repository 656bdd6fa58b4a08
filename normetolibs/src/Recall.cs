namespace normeto.libs
{
	/// <summary> this class handles components that are the recalls for the clinic, other components use the
	/// text data already present in other components for printing and displaying to the user (ie not
	/// in a component form).
	/// 
	/// </summary>
	public class Recall
	{
		public int acctid;
		public java.sql.Date day; //day needs to be a java.sql.Date
		/// <summary>
		/// Neither constructor sets this flag, so it stays false until assigned.
		/// </summary>
		public bool future;
		public int recall_type;
		
		/// <summary>
		/// recall_type stays 0 with this overload.
		/// </summary>
		public Recall(int acctid, java.sql.Date day)
		{
			this.acctid = acctid;
			this.day = day;
		}

		public Recall(int acctid, java.sql.Date day, int recall_type)
		{
			this.acctid = acctid;
			this.day = day;
			this.recall_type = recall_type;
		}
	}
}
