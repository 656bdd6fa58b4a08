using System;

namespace normeto.libs
{
	
	
	public class Help_Log
	{
		/**
		* Returns a copy of this object.
		* @return   a copy of this object.
		*/
		public virtual System.Object MemberwiseClone()
		{
			// Shallow copy; the text string is shared, which is harmless because strings are
			// immutable.
			return base.MemberwiseClone();
		}
		
		public Help_Log(int _action, int _subaction, System.String _text)
		{
			action = _action;
			subaction = _subaction;
			text = _text;
		}
		public int action;
		public int subaction; //was "result"
		public System.String text;
	}
}
