/*
 * Holds identifier constants for six history screens, numbered consecutively from 951005010 to
 * 951005015.
 */
using MELDADEX.APP.Forms;

namespace MELDADEX.RMS.Forms
{
  public class History
  {
    public const int Purch_Orders = 951005010;
    public const int Posted_Receipts = 951005011;
    public const int Posted_Invoices = 951005012;
    public const int Credit_Notes = 951005013;
    public const int Trnsfer_In = 951005014;
    public const int Transfer_Out = 951005015;
  }
}
