namespace PlayerIOClient
{
	public abstract class Client
	{		
		public abstract string ConnectUserId { get; }
		public abstract bool ShowBranding { get; }

		// Client services
        private Multiplayer multiplayer;
        private BigDB bigDB;
        private ErrorLog errorlog;
        private GameFS gameFS;
        private PartnerPay partnerPay;
        private PayVault payVault;

		/// <summary>
		/// Protected, so clients are obtained only through subclasses such as PlayerIO.ClientImpl.
		/// </summary>
		protected Client()
		{
		}


        /// <summary>
        /// Subclasses supply one factory per service. Each property calls its factory on first read
        /// and returns the cached instance afterwards; a factory that returns null is called again
        /// on every read.
        /// </summary>
        protected abstract Multiplayer CreateMultiplayer();
        protected abstract BigDB CreateBigDB();
        protected abstract ErrorLog CreateErrorLog();
        protected abstract GameFS CreateGameFS();
        protected abstract PartnerPay CreatePartnerPay();
        protected abstract PayVault CreatePayVault();
		
        // Most basic services	
        public Multiplayer Multiplayer { get { return multiplayer ?? (multiplayer = CreateMultiplayer()); } }
        public BigDB BigDB { get { return bigDB ?? (bigDB = CreateBigDB()); } }
        public ErrorLog ErrorLog { get { return errorlog ?? (errorlog = CreateErrorLog()); } }
        public GameFS GameFS { get { return gameFS ?? (gameFS = CreateGameFS()); } }
        
        public PartnerPay PartnerPay { get { return partnerPay ?? (partnerPay = CreatePartnerPay()); } }
        public PayVault PayVault { get { return payVault ?? (payVault = CreatePayVault()); } }
	}
}
