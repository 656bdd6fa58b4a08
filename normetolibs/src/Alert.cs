/*
 * Plain data holder for one alert: its account id, alert id, text, and four flags that pick which
 * pages show it, all set by the constructor.
 */
namespace normeto.libs
{

public class Alert
{	public int acctid;	// 1 if global
	public int alertid;
	public System.String text;
	public bool patPage;
	public bool billPage;
	public bool schedPage;
	public bool recPage;

	public Alert(int _acctid, int _alertid, System.String _text, bool _patPage, bool _billPage, bool _schedPage, bool _recPage)
	{	acctid = _acctid;
		alertid = _alertid;
		text = _text;
		patPage = _patPage;
		billPage = _billPage;
		schedPage = _schedPage;
		recPage = _recPage;
	}
}

}
