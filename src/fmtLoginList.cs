/*
 * Formats the login lookup grid by captioning and sizing the Code, Name and Indirect columns,
 * hiding every other column and then setting the visible order of the kept ones.
 * frmLoginCashierListEdit calls LayoutLookup from the InitializeLayout event of its login
 * drop-down.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using MELDADEX.APP.BO;
using MELDADEX.APP.Common;
using MELDADEX.APP.Forms;
using MELDADEX.RMS.Common;
using System;
using System.Collections.Generic;

namespace MELDADEX.RMS.Forms
{
  public static class fmtLoginList
  {
    /// <summary>
    /// Set up the list
    /// </summary>
    /// <param name="layout"></param>
    /// <param name="context"></param>
    public static void LayoutLookup(UltraGridLayout layout, BusinessContext context)
    {
      try
      {
        // The keys 0 to 2 fix the display order no matter what order the band's columns arrive in.
        SortedList<int, UltraGridColumn> orderedColumns = new SortedList<int, UltraGridColumn>();

        foreach (UltraGridColumn c in layout.Bands[0].Columns)
        {
          switch (c.Key)
          {
            case "Code":
              c.Header.Caption = rhSysLookup.Field.Code;
              c.Width = 100;
              orderedColumns.Add(0, c);
              break;
            case "Name":
              c.Header.Caption = rhSysLookup.Field.Name;
              c.Width = 200;
              orderedColumns.Add(1, c);
              break;
            case "Indirect":
              c.Header.Caption = rhLogin.Field.Indirect;
              c.Width = 70;
              orderedColumns.Add(2, c);
              break;
            default:
              c.Hidden = true;
              break;
          }
        }

        // Positions are assigned by index into the sorted values, not by key. If Code is absent,
        // Name gets position 0 and Indirect gets position 1.
        for (int i = 0; i < orderedColumns.Count; i++)
        {
          orderedColumns.Values[i].Header.VisiblePosition = i;
        }
      }
      catch (Exception ex)
      {
        // Errors are reported through Dialog.HandleError with no owner form and are not passed
        // back to the caller's event.
        Dialog.HandleError(null, ex);
      }
    }
  }
}
