// Stand-in for the Infragistics status bar (Infragistics.Win.UltraWinStatusBar), built on a WinForms StatusStrip.
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinStatusBar
{
    /// <summary>A status bar at the bottom of a form.</summary>
    public class UltraStatusBar : StatusStrip, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
