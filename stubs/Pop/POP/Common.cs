// Stand-in for the POP engine's session and store settings (MELDADEX.POP.Common), written for this module.
using System;

namespace MELDADEX.POP.Common
{
    /// <summary>The engine's session; Store gives the store's settings.</summary>
    public class PopSession
    {
        private readonly PopStoreSettings _store;

        internal PopSession(Global engine)
        {
            _store = new PopStoreSettings(engine);
        }

        public PopStoreSettings Store
        {
            get { return _store; }
        }
    }

    /// <summary>
    /// The store's password policy, read from the database the engine was loaded with each time a value is
    /// asked for (so a change made meanwhile is seen).
    /// </summary>
    public class PopStoreSettings
    {
        private readonly Global _engine;

        internal PopStoreSettings(Global engine)
        {
            _engine = engine;
        }

        public bool ComplexityRequired { get { return Convert.ToBoolean(Read("ComplexityRequired")); } }
        public int NoOfUpperCase { get { return Convert.ToInt32(Read("NoOfUpperCase")); } }
        public int NoOfNumeric { get { return Convert.ToInt32(Read("NoOfNumeric")); } }
        public int NoOfSpecialChar { get { return Convert.ToInt32(Read("NoOfSpecialChar")); } }
        public int PasswordLength { get { return Convert.ToInt32(Read("PasswordLength")); } }
        public int KeepPasswordHistory { get { return Convert.ToInt32(Read("KeepPasswordHistory")); } }

        /// <summary>One column of the store's row (table Store); 0 when the store has no row or the column is empty.</summary>
        private object Read(string column)
        {
            using (var connection = _engine.OpenDatabase())
            using (var command = connection.CreateCommand())
            {
                // column is one of the fixed names above, never user input.
                command.CommandText = "SELECT " + column + " FROM Store ORDER BY ID LIMIT 1";
                object value = command.ExecuteScalar();
                return value == null || value is DBNull ? (object)0 : value;
            }
        }
    }
}
