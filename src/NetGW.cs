/*
 * Exposes a COM-visible gateway with a fixed class identity so COM clients can reach this module.
 * Build checks a semicolon-separated connection text. GetData and Execute dispatch on a numeric
 * command, and only command 10 is handled. Login, Close, Status and GetText return defaults and do
 * nothing else.
 */
using System;
using System.Linq;
using System.Security.Principal;			// 20121205
using System.Security.Permissions;


using System.Windows.Forms;

using System.Data.SqlClient;
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace MELDADEX.RMS.Forms
{
    // 3.50 - to allow called from Classic VB
    // -------------------------------------------------------------------
    [ComVisible(true),
      ClassInterface(ClassInterfaceType.None),
      Guid("E055E958-ECDE-4cc6-9166-911446CF1BF4"),
      ProgId("RRFashion.NetGW")]
    public class NetGW : _NetGW
    {
        public  bool    Build(string connection)
        {
            Close();
            if (String.IsNullOrEmpty(connection)) throw new ArgumentNullException("connection");

            string[] fields = connection.Split(';');
            // At least four fields are required, in the order data source, catalog, user and
            // password. "srv;db;usr;pwd" passes and "srv;db" throws, while any fields beyond the
            // fourth are ignored.
            if (fields == null || fields.Length < 4) throw new ArgumentOutOfRangeException("connection");

            // token type convert -- begin
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = fields[0];
            builder.InitialCatalog = fields[1];
            builder.UserID = fields[2];
            builder.Password = fields[3];

            return true;
        }

        public void Login(string token)
        {
        }

        public void Close()
        {
        }

        public int Status
        {
            get 
            { 
                return 0; 
            }
        }

        public string GetText(string key)
        {
            return null;
        }

        public string GetData(int command)
        {
            if (command == 10)
            {
                // ICW
                if (VBAppHelper.AddinMode == false) return null;
                return "1";
            }

            return null;
        }

        public string Execute(int command, string param)
        {
            if (command == 10)
            {
                // ICW
                return ICWMaskEditor.Open(param);
            }
            // Any command other than 10 returns null.
            return null;
        }
    }
}
