// Stand-in for the POP engine's cashier record (MELDADEX.RMSPOP.Common), written for this module: the values of a saved
// user that the module hands to the host's cashier events.
using System;
using MELDADEX.APP.Core.Shared.Contracts;

namespace MELDADEX.RMSPOP.Common
{
    public class recCashiers
    {
        public int ID { get; set; }
        public int HQID { get; set; }
        public DateTime LastUpdated { get; set; }
        public string Number { get; set; }
        public int StoreID { get; set; }
        public string Name { get; set; }
        public decimal FloorLimit { get; set; }
        public decimal ReturnLimit { get; set; }
        public DrawerNumber CashDrawerNumber { get; set; }
        public int SecurityLevel { get; set; }
        public int Privileges { get; set; }
        public string EmailAddress { get; set; }
        public int FailedLogonAttempts { get; set; }
        public decimal MaxOverShortAmount { get; set; }
        public decimal MaxOverShortPercent { get; set; }
        public int OverShortLimitType { get; set; }
        public string Telephone { get; set; }
        public bool PasswordResetFlag { get; set; }
        public bool Inactive { get; set; }
        public int POSTaskpad { get; set; }
        public string TaskpadName { get; set; }
        public string Password { get; set; }
        public DateTime PasswordChangedDate { get; set; }
    }
}
