namespace normeto.libs
{
	public class Insurance : CNIcomponent
	{
		public int insid;
		public string xml;

		/// <summary>
		/// The insurer's details are tagged text: b is the name.
		/// </summary>
		public Insurance(int insid, string xml)
		{
			this.insid = insid;
			this.xml = xml;
		}

		public virtual string getValue(string pattern)
		{
			return CNIcomponent.getStrFromXML(xml, pattern);
		}
	}
}
