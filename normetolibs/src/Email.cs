/*
 * Carries a mail server name, an authentication flag and the username and password passed in.
 */
using System;

namespace normeto.libs{
	public class Email{

		public String server;
		public String username;
		public String password;
		public bool auth;

		public Email(String _server, bool _auth, String _username, String _password){
			server = _server;
			auth = _auth;
			username = _username;
			password = _password;
		}
	}
}
