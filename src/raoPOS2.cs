/*
 * Gives POS add-ins access to translated text and stored custom POS button data through
 * IPOS2AddIn. It derives from MarshalByRefObject and its lease never expires, so it can serve
 * calls across application domains.
 */
using System;
using MELDADEX.RMS.AddIn;
using MELDADEX.RMS.BO;
using MELDADEX.RMS.Common;

namespace MELDADEX.RMS.Forms
{
  public class raoPOS2 : MarshalByRefObject, IPOS2AddIn
  {
    private readonly ModuleContext CTX;
    internal raoPOS2(ModuleContext ctx)
    {
      // A null context is rejected at construction, so GetData can use CTX without checking it
      // first.
      if(ctx == null) throw new ArgumentNullException("context");
      CTX = ctx;
    }

    // - Translations - 
    public string GetText(string key)
    {
      return ResRmsText.Text(key);
    }

    // - Command - 
    public string GetData(int command)
    {
      // The command number is used as an index into the stored PosCustomButton collection, and the
      // method returns that entry's string form.
      return CTX.Context.Storage.Get<PosCustomButton>()[command].ToString();
    }

    public string Execute(int command, string param)
    {
      return null;
    }

    public override object InitializeLifetimeService()
    {
      // Returning null gives the remoting lease no expiry, so the proxy stays valid for as long as
      // the host process runs.
      return null;
    }
  }
}
