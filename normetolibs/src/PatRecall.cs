/*
 * Links a patient account to a recall record, recall type and template, with an optional patient,
 * last exam date and next appointment that RecallTemplate.getText puts into letters.
 */
namespace normeto.libs{
	public class PatRecall{
		public int rtid;
		public java.sql.Date date;
		public java.sql.Date le;
		public int acctid;
		public int recid;
		public int tempid;
		public Patient p;
		public Schedule ne;

		public PatRecall(int _acctid, int _recid, java.sql.Date _date, int _rtid, int _tempid, Patient _p){
			rtid = _rtid;
			date = _date;
			acctid = _acctid;
			recid = _recid;
			tempid = _tempid;
			p = _p;
		}

		public PatRecall(int _acctid, int _recid, java.sql.Date _date, int _rtid):this(_acctid, _recid, _date, _rtid, 0, null){
		}

	}
}
