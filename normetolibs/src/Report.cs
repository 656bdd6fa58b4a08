using System;

namespace normeto.libs
{
	
	/// <summary> This class holds all the information for a repornt in the database.
	/// 
	/// </summary>
	public class Report
	{
		public int repid;
		public System.String name;
		public System.String xml;
		
		public Report(int repid, System.String name, System.String xml)
		{
			this.repid = repid;
			this.name = name;
			this.xml = xml;
		}
		
		/// <summary>
		/// The name is what list controls show for a stored report.
		/// </summary>
		public override System.String ToString()
		{
			return name;
		}
	}
}
