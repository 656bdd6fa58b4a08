/*
 * Exception whose parameterless constructor presets Source to a fixed message.
 */
using System;

namespace normeto.libs
{
	public class NORMETOException: System.Exception
	{
		public NORMETOException()
		{
			Source = "Page Not Saved";

		}


	}
}
