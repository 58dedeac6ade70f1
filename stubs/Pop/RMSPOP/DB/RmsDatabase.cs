// Stand-in for the POP engine's database session (MELDADEX.RMSPOP.DB), written for this module.
namespace MELDADEX.RMSPOP.DB
{
    /// <summary>The engine's store database; Session holds who works with it.</summary>
    public class RmsDatabase
    {
        private readonly RmsDbSession _session = new RmsDbSession();

        public RmsDbSession Session
        {
            get { return _session; }
        }
    }

    /// <summary>The engine's database session.</summary>
    public class RmsDbSession
    {
        /// <summary>ID of the cashier the engine's screens work for (0: none set).</summary>
        public int UserID { get; set; }
    }
}
