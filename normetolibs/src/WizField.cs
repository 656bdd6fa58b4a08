using System;

namespace normeto.libs
{
	/// <summary>
	/// A merge field of a post letter: the control it fills and the field's name, kept as one line "fid,name".
	/// </summary>
	public class WizField
	{
		public int fid;
		public String name;

		public WizField(int _fid, String _name)
		{
			fid = _fid;
			name = _name;
		}

		public WizField(String line)
		{
			int i = line.IndexOf(',');
			fid = int.Parse(line.Substring(0, i));
			name = line.Substring(i + 1);
		}

		public override String ToString()
		{
			return fid + "," + name;
		}
	}
}
