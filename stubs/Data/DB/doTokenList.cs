// Stand-in for the host's card token data access (MELDADEX.RMS.DB), written for this module.
using System;

namespace MELDADEX.RMS.DB
{
    /// <summary>Changes to stored card tokens.</summary>
    public static class doTokenList
    {
        /// <summary>Makes the token the default one of its account (the account's other tokens stop being default); the number of tokens changed.</summary>
        public static int UpdateIsDefaultToken(RmsScope scope, int id)
        {
            object account = scope.Scalar("SELECT AccountNumber FROM Token WHERE ID = @p0", id);
            if (account == null)
                return 0;
            int n = scope.Execute("UPDATE Token SET IsDefault = 0 WHERE AccountNumber = @p0 AND ID <> @p1 AND IsDefault <> 0", account, id);
            return n + scope.Execute("UPDATE Token SET IsDefault = 1 WHERE ID = @p0", id);
        }

        /// <summary>Deletes the tokens of the account whose card number ends with the reference (the digits after the 12th); the number deleted.</summary>
        public static int DeleteToken(RmsScope scope, string customerAccount, int cardReference)
        {
            int n = 0;
            foreach (System.Data.DataRow row in scope.Query("SELECT ID, CardNumber FROM Token WHERE AccountNumber = @p0", customerAccount ?? "").Rows)
            {
                string card = Convert.ToString(row["CardNumber"]);
                int reference;
                if (card.Length > 12 && int.TryParse(card.Substring(12), out reference) && reference == cardReference)
                    n += scope.Execute("DELETE FROM Token WHERE ID = @p0", Convert.ToInt32(row["ID"]));
            }
            return n;
        }
    }
}
