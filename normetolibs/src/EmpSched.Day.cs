using System;

namespace normeto.libs{
	public partial class EmpSched{
		/// <summary>
		/// The day string of weekday i (0 = Sunday) from writeXML's form.
		/// </summary>
		public static String getDayXML(String xml, int i){
			return getStrFromXML(xml, ""+i);
		}
	}
}
