// Stand-in for the host's settings business objects: SMTP communication and POS add-in credentials (MELDADEX.RMS.BO), written for this module.
using System;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.Common.rhCommunication;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
    /// <summary>Whether the logged-on user may do what the access asks: viewing needs a logon, anything else the right.</summary>
    internal static class RmsAccess
    {
        internal static bool Check(IBusinessContext context, AccessTokenType access, string right)
        {
            var manager = context == null ? null : context.Access;
            if (manager == null)
                return false;
            if (access == AccessTokenType.View)
                return true;
            return manager.Probe(right) && !manager.CheckHasViewOnlyAccess(right);
        }
    }

    /// <summary>The store's SMTP settings (the one row of table Communication).</summary>
    [DbTable("Communication")]
    public class boCommunication : RmsRecord
    {
        private readonly BusinessContext _context;

        private boCommunication() { }

        public boCommunication(BusinessContext context)
        {
            if (context == null)
                throw new ArgumentNullException("context");
            _context = context;
            Scope = RmsData.ScopeOf(context);
            ID = 1;
            SmtpPort = 25;
        }

        [DbField] public int ID { get { return Get<int>(); } private set { Set(value); } }
        [DbField] public string SmtpServer { get { return Get<string>(); } set { Set(value); } }
        [DbField] public int SmtpPort { get { return Get<int>(); } set { Set(value); } }
        [DbField] public SmtpAuthenticationMethod SmtpAuthentication { get { return Get<SmtpAuthenticationMethod>(); } set { Set(value); } }
        [DbField] public string SmtpUser { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string SmtpPassword { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string SmtpDomain { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string SmtpEMail { get { return Get<string>(); } set { Set(value); } }

        /// <summary>Reads the stored settings (the defaults when none are stored yet).</summary>
        public void Load()
        {
            var stored = Scope.Load<boCommunication>(1);
            if (stored == null)
                return;
            CopyValuesFrom(stored);
            AcceptChanges();
            OnPropertyChanged(null);
        }

        /// <summary>Stores the settings; the user name, password and domain only count with LOGIN authentication.</summary>
        public void Save()
        {
            if (SmtpPort < 0 || SmtpPort > 65535)
                throw new InvalidOperationException("The SMTP port must be between 0 and 65535.");
            if (SmtpAuthentication != SmtpAuthenticationMethod.LOGIN)
            {
                SmtpUser = string.Empty;
                SmtpPassword = string.Empty;
                SmtpDomain = string.Empty;
            }
            if (Convert.ToInt64(Scope.Scalar("SELECT COUNT(*) FROM Communication WHERE ID = 1")) == 0)
                Scope.Execute("INSERT INTO Communication (ID) VALUES (1)");
            base.Save();
        }

        public bool AccessOK(AccessTokenType access)
        {
            return RmsAccess.Check(_context, access, ManagerRights.Setup.Customer.AccountReceivable.EMAIL_MESSAGE);
        }
    }

    /// <summary>The SQL login the POS add-in uses (the one row of table POSAddIn).</summary>
    [DbTable("POSAddIn")]
    public class boPOS2009AddIn : RmsRecord
    {
        private boPOS2009AddIn() { }

        public boPOS2009AddIn(BusinessContext context)
        {
            if (context == null)
                throw new ArgumentNullException("context");
            Scope = RmsData.ScopeOf(context);
            ID = 1;
        }

        [DbField] public int ID { get { return Get<int>(); } private set { Set(value); } }
        [DbField] public string CredentialUser { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string CredentialPassword { get { return Get<string>(); } set { Set(value); } }

        /// <summary>Reads the stored credentials.</summary>
        public void Load()
        {
            var stored = Scope.Load<boPOS2009AddIn>(1);
            if (stored == null)
                return;
            CopyValuesFrom(stored);
            AcceptChanges();
            OnPropertyChanged(null);
        }

        /// <summary>Stores the credentials.</summary>
        public void Save()
        {
            if (Convert.ToInt64(Scope.Scalar("SELECT COUNT(*) FROM POSAddIn WHERE ID = 1")) == 0)
                Scope.Execute("INSERT INTO POSAddIn (ID) VALUES (1)");
            base.Save();
        }
    }
}
