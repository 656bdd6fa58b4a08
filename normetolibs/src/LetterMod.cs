using System;

namespace normeto.libs
{
	/// <summary>
	/// A post letter module: its number and name.
	/// </summary>
	public class LetterMod
	{
		public int index;
		public String name;

		public LetterMod(int _index, String _name)
		{
			index = _index;
			name = _name;
		}

		public override String ToString()
		{
			return name;
		}
	}
}
