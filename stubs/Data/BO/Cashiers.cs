// Stand-in for the host's user (cashier) business objects (MELDADEX.RMS.BO), written for this module.
using System;
using System.Collections.Generic;
using System.Linq;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.Core.Shared.Contracts;
using MELDADEX.APP.DB;
using MELDADEX.APP.Forms;
using MELDADEX.RMS.DB;

namespace MELDADEX.RMS.BO
{
    public enum borCashiersEditMode
    {
        CopyID
    }

    /// <summary>A user (cashier) as the list and the lookup show it.</summary>
    [DbTable("Cashier", Select = "SELECT A.*, R.Code AS POSCode, R.Code AS POSRoleCode, M.Code AS StoreManagerCode, T.Name AS TaskpadName "
        + "FROM Cashier A LEFT JOIN UserRole R ON R.ID = A.POSRoleID LEFT JOIN UserRole M ON M.ID = A.StoreManagerID "
        + "LEFT JOIN POSTaskpad T ON T.ID = A.POSTaskpad")]
    public class borCashiersBase : RmsRecord, ILookupable, ICashier
    {
        private string _typedPassword;
        private bool _passwordTyped;

        [DbField] public int ID { get { return Get<int>(); } internal set { Set(value); } }
        [DbField] public int HQID { get { return Get<int>(); } set { Set(value); } }
        [DbField] public int StoreID { get { return Get<int>(); } set { Set(value); } }
        [DbField] public DateTime LastUpdated { get { return Get<DateTime>(); } set { Set(value); } }
        [DbField] public string Number { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string Name { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string Telephone { get { return Get<string>(); } set { Set(value); } }
        [DbField] public string EmailAddress { get { return Get<string>(); } set { Set(value); } }
        [DbField] public decimal FloorLimit { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public decimal ReturnLimit { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public DrawerNumber CashDrawerNumber { get { return Get<DrawerNumber>(); } set { Set(value); } }
        [DbField] public int SecurityLevel { get { return Get<int>(); } set { Set(value); } }
        [DbField] public int Privileges { get { return Get<int>(); } set { Set(value); } }
        [DbField] public int FailedLogonAttempts { get { return Get<int>(); } set { Set(value); } }
        [DbField] public decimal MaxOverShortAmount { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public decimal MaxOverShortPercent { get { return Get<decimal>(); } set { Set(value); } }
        [DbField] public int OverShortLimitType { get { return Get<int>(); } set { Set(value); } }
        [DbField] public bool PasswordResetFlag { get { return Get<bool>(); } set { Set(value); } }
        [DbField] public DateTime? PasswordChangedDate { get { return Get<DateTime?>(); } set { Set(value); } }
        [DbField] public bool Inactive { get { return Get<bool>(); } set { Set(value); } }
        [DbField] public int POSTaskpad { get { return Get<int>(); } set { Set(value); } }
        [DbField] public int POSRoleID { get { return Get<int>(); } set { Set(value); } }
        [DbField] public int StoreManagerID { get { return Get<int>(); } set { Set(value); } }
        [DbField] public int LoginID { get { return Get<int>(); } set { Set(value); } }

        /// <summary>The password as stored (encrypted).</summary>
        [DbField(Name = "Password")] internal string StoredPassword { get { return Get<string>(); } set { Set(value); } }

        /// <summary>Code of the POS role.</summary>
        [DbField(Joined = true)] public string POSCode { get { return Get<string>(); } internal set { Set(value); } }
        [DbField(Joined = true)] public string StoreManagerCode { get { return Get<string>(); } internal set { Set(value); } }
        [DbField(Joined = true)] public string TaskpadName { get { return Get<string>(); } set { Set(value); } }

        /// <summary>The password in plain text: the stored one decrypted until a new one is typed; a typed one is encrypted when the record is saved.</summary>
        public string Password
        {
            get { return _passwordTyped ? _typedPassword : StoredPlainPassword; }
            set
            {
                if (value == Password)
                    return;
                _typedPassword = value;
                _passwordTyped = true;
                OnPropertyChanged("Password");
            }
        }

        /// <summary>The stored password decrypted.</summary>
        private string StoredPlainPassword { get { return MELDADEX.APP.Core.Cryptographer.Decrypt(StoredPassword); } }

        internal bool PasswordTyped { get { return _passwordTyped && (_typedPassword ?? "") != (StoredPlainPassword ?? ""); } }

        internal void TakePasswordOf(borCashiersBase other)
        {
            _typedPassword = other._typedPassword;
            _passwordTyped = other._passwordTyped;
        }

        public override bool HasChanges()
        {
            return base.HasChanges() || PasswordTyped;
        }

        /// <summary>The privilege flags; a change of a flag changes Privileges.</summary>
        public PrivilegeSet PrivilegesOptions
        {
            get { return new PrivilegeSet(Privileges, bits => Privileges = bits); }
        }
    }

    /// <summary>A user (cashier) being edited.</summary>
    public class borCashiersEdit : borCashiersBase
    {
        internal borCashiersEdit() { }

        /// <summary>Code of the POS role.</summary>
        public string POSRoleCode { get { return POSCode; } }

        /// <summary>Checks the number, encrypts a newly typed password, then inserts or updates the user.</summary>
        public bool Update()
        {
            if (string.IsNullOrEmpty(Number))
                throw new InvalidOperationException("A user needs a login number.");
            if (Convert.ToInt64(Scope.Scalar("SELECT COUNT(*) FROM Cashier WHERE Number = @p0 AND ID <> @p1", Number, ID)) > 0)
                throw new InvalidOperationException("The login number " + Number + " is used by another user.");
            if (PasswordTyped)
            {
                StoredPassword = string.IsNullOrEmpty(Password) ? "" : MELDADEX.APP.Core.Cryptographer.Encrypt(Password);
                PasswordChangedDate = DateTime.Now;
            }
            Save();
            return true;
        }

        /// <summary>The user as stored now (read again), with the password as typed in this card when one was typed.</summary>
        public ICashier GetRecord()
        {
            var stored = Scope.Load<borCashiersEdit>(ID);
            if (stored == null)
                return null;
            stored.TakePasswordOf(this);
            return stored;
        }
    }

    public class boCashiers : RmsEdit<borCashiersEdit>
    {
        /// <summary>Bit of Administrator_Rights in Privileges.</summary>
        private const int AdminPrivilege = 1 << 16;

        public boCashiers(BusinessContext context) : base(context) { }

        protected override string RightKey { get { return ManagerRights.Setup.PeopleAndSecurity.USERS; } }

        /// <summary>A new user: active, register-default task pad, no privileges.</summary>
        public borCashiersEdit Init()
        {
            var r = NewRecord();
            r.POSTaskpad = 1;
            r.CashDrawerNumber = DrawerNumber.None;
            return Initial(r);
        }

        public borCashiersEdit Edit(int id, borCashiersEditMode mode)
        {
            return LoadRecord(id);
        }

        /// <summary>A new user with the values of user id (password included).</summary>
        public borCashiersEdit Copy(int id, borCashiersEditMode mode)
        {
            var r = CopyRecord(id);
            if (r != null)
                r.PasswordChangedDate = null;
            return r;
        }

        /// <summary>
        /// True when, with the user's new values, at least one active user still has full access: administrator privileges of
        /// their own, or a store manager role with administrator privileges.
        /// </summary>
        public bool CheckValidManagerRights(IDatabaseContext context, borCashiersEdit cashier)
        {
            var scope = context != null ? new RmsScope(context.Database.ConnectionString) : Scope;
            if (cashier != null && !cashier.Inactive && HasFullAccess(scope, cashier.Privileges, cashier.StoreManagerID))
                return true;
            int self = cashier == null ? 0 : cashier.ID;
            foreach (System.Data.DataRow row in scope.Query("SELECT Privileges, StoreManagerID FROM Cashier WHERE Inactive = 0 AND ID <> @p0", self).Rows)
            {
                if (HasFullAccess(scope, Convert.ToInt32(row["Privileges"]), Convert.ToInt32(row["StoreManagerID"])))
                    return true;
            }
            return false;
        }

        private static bool HasFullAccess(RmsScope scope, int privileges, int storeManagerId)
        {
            if ((privileges & AdminPrivilege) != 0)
                return true;
            if (storeManagerId == 0)
                return false;
            object rolePrivileges = scope.Scalar("SELECT Privileges FROM UserRole WHERE ID = @p0", storeManagerId);
            return rolePrivileges != null && (Convert.ToInt32(rolePrivileges) & AdminPrivilege) != 0;
        }
    }

    public class boCashiersList : RmsList<borCashiersBase>
    {
        public boCashiersList(BusinessContext context) : base(context) { }

        protected override string OrderBy { get { return "A.Name"; } }
    }

    /// <summary>A user with the login it is linked to.</summary>
    [DbTable("Cashier")]
    public class borLoginCashier : RmsRecord
    {
        [DbField] public int ID { get { return Get<int>(); } internal set { Set(value); } }
        [DbField(Joined = true)] public string Number { get { return Get<string>(); } internal set { Set(value); } }
        [DbField(Joined = true)] public string Name { get { return Get<string>(); } internal set { Set(value); } }
        [DbField(Joined = true)] public string Telephone { get { return Get<string>(); } internal set { Set(value); } }
        [DbField(Joined = true)] public string EmailAddress { get { return Get<string>(); } internal set { Set(value); } }
        [DbField] public int LoginID { get { return Get<int>(); } set { Set(value); } }
    }

    /// <summary>The users and the logins they are linked to; only the link (LoginID) is edited.</summary>
    public class boLoginCashierList : RmsList<borLoginCashier>, IBusinessListSave
    {
        public boLoginCashierList(BusinessContext context) : base(context) { }

        protected override string OrderBy { get { return "A.Number"; } }

        /// <summary>Saves the changed links (a login ID must name a login, or be 0 for none).</summary>
        public void SaveList(System.Collections.IList records)
        {
            if (records == null)
                return;
            foreach (object o in records)
            {
                var r = o as borLoginCashier;
                if (r == null || !r.HasChanges())
                    continue;
                if (r.LoginID != 0 && Scope.Scalar("SELECT ID FROM Login WHERE ID = @p0", r.LoginID) == null)
                    throw new InvalidOperationException("There is no login with the ID " + r.LoginID + ".");
                r.Save();
            }
        }
    }
}
