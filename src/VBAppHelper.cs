/*
 * Wraps a COM component, found by its ProgID, behind typed members: each call goes late-bound
 * through InvokeMember, and the returned object is converted to bool, int, string or decimal. One
 * instance is created the first time fbApp is read and reused until Clear drops it. Only Build
 * catches exceptions, so a failure to create or call the component in any other member reaches the
 * caller.
 */
using System;
using MELDADEX.APP.DB;
using System.Data.SqlClient;
using System.Reflection;

namespace MELDADEX.RMS.Forms
{
    public class VBAppHelper
    {
        public static bool AddinMode = false;
        private object _fbApp = null;
       
        /// <summary>
        /// Creates the component on first access. After Clear, the next access creates a fresh
        /// instance. If the ProgID is not registered, GetTypeFromProgID returns null and
        /// CreateInstance throws.
        /// </summary>
        private object fbApp 
        { 
            get
            {
                if (_fbApp == null)
                {
                    Type vbType = Type.GetTypeFromProgID("RRFashionPOS.Application");
                    _fbApp = Activator.CreateInstance(vbType);
                }
                return _fbApp;
            }
        }

        internal VBAppHelper()
        {
        }

        /// <summary>
        /// Gives the component's own Build result. Any exception here, including failure to create
        /// the component, gives false.
        /// </summary>
        public bool Build(IDatabaseContext ctx, NetGW gw)
        {
            try
            {
                SqlConnectionStringBuilder strBuilder = new SqlConnectionStringBuilder(ctx.Database.ConnectionString);
                // Joins data source, catalog, user and password with semicolons in that order. For
                // example, server S, database D, user U and password P give "S;D;U;P", which goes
                // with gw to the component's Build.
                string strConn = string.Format("{0};{1};{2};{3}", strBuilder.DataSource, strBuilder.InitialCatalog , strBuilder.UserID , strBuilder.Password);
                return Convert.ToBoolean(fbApp.GetType().InvokeMember("Build",
                        BindingFlags.InvokeMethod, null,
                        fbApp, new object[] { strConn, gw}));
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void Init(int number, string value)
        {
            fbApp.GetType().InvokeMember("Init", BindingFlags.InvokeMethod, null, fbApp, new object[] { number, value });
        }

        private string GetData(int number)
        {
            return Convert.ToString(fbApp.GetType().InvokeMember("GetData",
                    BindingFlags.Public | BindingFlags.InvokeMethod | BindingFlags.SuppressChangeType
              , null, fbApp, new object[] { number }));
        }

        /// <summary>
        /// Same call as the two-argument overload, with the key fixed to "0".
        /// </summary>
        public int Execute(int number)
        {
            return Convert.ToInt32(fbApp.GetType().InvokeMember("Execute",
                        BindingFlags.InvokeMethod, null,
                        fbApp, new object[] { number, "0" }));
        }

        public int Execute(int number, string key)
        {
            return Convert.ToInt32(fbApp.GetType().InvokeMember("Execute",
                        BindingFlags.InvokeMethod, null,
                        fbApp, new object[] { number, key }));
        }

        public string GetText(int number)
        {
            return Convert.ToString(fbApp.GetType().InvokeMember("GetText",
                    BindingFlags.InvokeMethod, null,
                    fbApp, new object[] { number }));
        }

        public decimal RoundPrice(decimal price )
        {
            return Convert.ToDecimal(fbApp.GetType().InvokeMember("PriceRound", 
                BindingFlags.InvokeMethod, null, 
                fbApp, new object[]{price, true}));
        }

        internal void Clear()
        {
            _fbApp = null;
        }

        /// <summary>
        /// Convert.ToString turns a null result into an empty string, so each of these flags is
        /// true only when GetData returns non-empty text.
        /// </summary>
        public bool Registered { get { return !string.IsNullOrEmpty(GetData(1)); } }
        public bool HQStore { get { return !string.IsNullOrEmpty(GetData(2)); } }
        public bool RmsV2Dim { get { return !string.IsNullOrEmpty(GetData(3)); } }
        public string RegCaption { get { return GetData(10); } }
        public string HQConnection { get { return GetData(12); } }
    }
}
