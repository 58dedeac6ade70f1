/*
 * Opens the mask editor dialog from a packed parameter string whose first four characters are
 * settings, and returns the edited mask prefixed with "1" when the user confirms, or null
 * otherwise.
 */
using System.Windows.Forms;

using MELDADEX.APP.Forms;

namespace MELDADEX.RMS.Forms
{
    public static class ICWMaskEditor
    {

        static public string Open(string param)
        {
            if (string.IsNullOrEmpty(param))
                return null;
            if (param.Length < 4)
                return null;

            bool boolMemberOrEmp;
            byte bitOption;
            // Example: "1234abc" gives flag true, bit option 2, matrix 3, dimension count 4 and
            // initial mask "abc". Any first character other than "1" gives false.
            boolMemberOrEmp = param.Substring(0, 1) == "1";

            if (!byte.TryParse(param.Substring(1, 1), out bitOption))
                return null;

            byte matrix;
            if (!byte.TryParse(param.Substring(2, 1), out matrix))
                return null;

            byte dimCount;
            if (!byte.TryParse(param.Substring(3, 1), out dimCount))
                return null;

            using (frmICWMaskEditor form = new frmICWMaskEditor(param.Substring(4), boolMemberOrEmp, bitOption, matrix, dimCount))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    return '1' + form.Mask;
                }

                return null;
            }
        }

    }

}
