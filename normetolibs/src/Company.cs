/*
 * Company settings record with a field-by-field Equals that compares every field, including both
 * passwords and the logo bytes.
 */
using System;

namespace normeto.libs
{
	public class Company : CNIcomponent
	{
		public String name, address, phone, password, mpassword, taxid, medgroup, regEmp, limitedEmp, mastEmp;
		public int over_disc;
		public byte[] logo;
		public int stax, user_logging, security_access;
		public Boolean hcfa_form_zero;


		private Company() {	}

		public Company(String _name, String _address, String _phone, String _password, String _taxid, byte[] _logo,
			String _medgroup, String _mpassword, int _over_disc, int _stax, String _regEmp, String _limitedEmp, String _masterEmp,
			int _user_logging, int _security_access, Boolean _hcfa_form_zero)
		{
			name = _name;
			phone = _phone;
			address = _address;
			password = _password;
			taxid = _taxid;
			logo = _logo;
			medgroup = _medgroup;
			mpassword = _mpassword;
			over_disc = _over_disc;
			stax = _stax;
			regEmp = _regEmp;
			limitedEmp = _limitedEmp;
			mastEmp = _masterEmp;
			user_logging = _user_logging;
			security_access = _security_access;
			hcfa_form_zero = _hcfa_form_zero;
		}

		public override bool Equals(Object o)
		{
			if(!(o is Company))
				return false;
			Company c = (Company)o;
			// The string fields are called through this instance, so they must be non-null here.
			// Fields of the other object may be null and then simply compare unequal.
			if(!name.Equals(c.name) || !phone.Equals(c.phone) || !address.Equals(c.address) ||
				!password.Equals(c.password) || !taxid.Equals(c.taxid) ||
				(logo != null && !System.Collections.StructuralComparisons.StructuralEqualityComparer.Equals(logo, c.logo)) || !medgroup.Equals(c.medgroup) ||
				!mpassword.Equals(c.mpassword) || over_disc != c.over_disc || stax != c.stax
				|| !regEmp.Equals(c.regEmp) || !limitedEmp.Equals(c.limitedEmp) || !mastEmp.Equals(c.mastEmp)
				|| user_logging != c.user_logging || security_access != c.security_access || hcfa_form_zero != c.hcfa_form_zero)
				return false;
			return true;
		}
	}//end of class
}
