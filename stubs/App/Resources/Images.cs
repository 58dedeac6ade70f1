// Stand-in for the host framework's images and extra text holders (MELDADEX.APP.Resources, .Common, .Admin.Resource, .DB), written for this module.
using System;
using System.Collections.Generic;
using System.Drawing;
using Mono.Data.Sqlite;

namespace MELDADEX.APP.Resources
{
    /// <summary>Blank placeholder images of the given size (there are no image files), one per name.</summary>
    internal static class BlankImages
    {
        private static readonly Dictionary<string, Image> _images = new Dictionary<string, Image>();

        public static Image Get(string name, int size)
        {
            Image image;
            if (!_images.TryGetValue(name, out image))
            {
                image = new Bitmap(size, size);
                _images[name] = image;
            }
            return image;
        }
    }

    /// <summary>Images of the application's core screens (blank placeholders).</summary>
    public static class ImgAppCore
    {
        public static Image FormulaLarge { get { return BlankImages.Get("FormulaLarge", 32); } }
        public static Image FormulaSmall { get { return BlankImages.Get("FormulaSmall", 16); } }
        public static Image Mail { get { return BlankImages.Get("Mail", 16); } }
    }

    /// <summary>Images of the application's menu entries (blank placeholders).</summary>
    public static class ImgAppMenu
    {
        public static Image NumberSeries { get { return BlankImages.Get("NumberSeries", 16); } }
    }
}

namespace MELDADEX.APP.Common
{
    /// <summary>Button texts for screens that do not import MELDADEX.APP.Resources: the key's own name (no text table).</summary>
    public static class ResAppText
    {
        public static string ButtonTest { get { return "Test"; } }
        public static string ButtonOK { get { return "OK"; } }
        public static string ButtonCancel { get { return "Cancel"; } }
    }
}

namespace MELDADEX.APP.Admin.Resource
{
    /// <summary>Names the administration-resource namespace (src imports it; nothing in it is used).</summary>
    internal static class AdminResource
    {
    }
}

namespace MELDADEX.APP.DB
{
    /// <summary>Captions of the database settings.</summary>
    public static class rhConfigDatabase
    {
        public static string Name { get { return "Database"; } }

        public static class Field
        {
            public static string Authentication { get { return "Authentication"; } }
            public static string User { get { return "User"; } }
            public static string Password { get { return "Password"; } }
        }
    }

    public static class Helper
    {
        /// <summary>
        /// Logs on to the database of the connection string and off again; throws when that fails. The database is an SQLite file
        /// (it must exist) whose logins are the rows of table Login: the User ID must be the Code of one (SQLite keeps no passwords).
        /// </summary>
        public static void TestConnection(string connectionString)
        {
            var given = new System.Data.Common.DbConnectionStringBuilder { ConnectionString = connectionString };
            object file;
            if (!given.TryGetValue("Data Source", out file) || !System.IO.File.Exists(Convert.ToString(file)))
                throw new InvalidOperationException("Cannot open the database \"" + file + "\".");
            object user;
            given.TryGetValue("User ID", out user);
            using (var con = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = Convert.ToString(file), FailIfMissing = true }.ToString()))
            {
                con.Open();
                using (var cmd = con.CreateCommand())
                {
                    cmd.CommandText = "SELECT COUNT(*) FROM Login WHERE Code = @p0";
                    cmd.Parameters.AddWithValue("@p0", Convert.ToString(user));
                    if (Convert.ToInt64(cmd.ExecuteScalar()) == 0)
                        throw new InvalidOperationException("Login failed for user '" + user + "'.");
                }
            }
        }
    }
}
