namespace normeto.libs
{
	/// <summary>
	/// A frame manufacturer, a vendor or a lab: each list has a table of its own.
	/// </summary>
	public class Manufacturer
	{
		public int manid;
		public string name;
		public string contactnum;

		public Manufacturer(int manid, string name, string contactnum)
		{
			this.manid = manid;
			this.name = name;
			this.contactnum = contactnum;
		}
	}
}
