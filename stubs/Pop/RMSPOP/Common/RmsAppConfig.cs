// Stand-in for the POP engine's application configuration (MELDADEX.RMSPOP.Common), written for this module.
namespace MELDADEX.RMSPOP.Common
{
    /// <summary>Configuration the POP engine is loaded with (Global.LoadAppForUtility).</summary>
    public class RmsAppConfig
    {
        /// <summary>Database login of the engine.</summary>
        public dbConnection Database { get; set; }
    }

    /// <summary>A database login: server (for SQLite, the file), database, user, password and packet size.</summary>
    public class dbConnection
    {
        public string Server { get; set; }
        public string Database { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
        public int PacketSize { get; set; }

        /// <summary>"user@server/database", as a screen lists it (no password).</summary>
        public override string ToString()
        {
            return (string.IsNullOrEmpty(User) ? "" : User + "@") + Server + (string.IsNullOrEmpty(Database) ? "" : "/" + Database);
        }
    }
}
