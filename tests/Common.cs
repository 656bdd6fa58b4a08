using System;
using System.IO;

namespace normeto.tests
{
    /// <summary>
    /// What the tests share: the local database (scripts/db.sh; NORMETO_DB names another one) and a
    /// temporary folder, made the current directory, holding an insight.ini.
    /// </summary>
    public static class Common
    {
        public static readonly string Db = Environment.GetEnvironmentVariable("NORMETO_DB") ?? "normeto";
        public const string User = "normeto", Password = "normeto", Host = "127.0.0.1";

        public static string TempDir(string ini = "DataSource=" + Host + "\r\n")
        {
            string dir = Path.Combine(Path.GetTempPath(), "normeto-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            if (ini != null)
                File.WriteAllText(Path.Combine(dir, "insight.ini"), ini);
            Directory.SetCurrentDirectory(dir);
            return dir;
        }

        /// <summary>The library as the main program opens it, in a new folder with insight.ini.</summary>
        public static normeto.libs.NORMETOAdmin Admin()
        {
            TempDir();
            return new normeto.libs.NORMETOAdmin(Db, User, Password, Host, null);
        }
    }
}
