// Stand-in for the RijndaelEnhanced helper the launcher (Bootstrap) uses to decode its hidden
// connection defaults. By the user's rule it is NOT a working decoder: Decrypt hands back what it
// was given, so the hidden defaults stay hidden; dbinfo.ini (User, Password, DataBase, Port)
// supplies the connection.
namespace Startup
{
    public class RijndaelEnhanced
    {
        public RijndaelEnhanced(string passPhrase, string initVector)
        {
        }

        public string Decrypt(string cipherText)
        {
            return cipherText;
        }
    }
}
