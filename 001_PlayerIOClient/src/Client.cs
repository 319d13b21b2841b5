/*
 * Base for a connected client: subclasses supply the user id, branding flag and service factories,
 * and the services are built lazily from those factories.
 */
namespace PlayerIOClient
{
	public abstract class Client
	{		
		public abstract string ConnectUserId { get; }
		public abstract bool ShowBranding { get; }

		// Client services
        private Multiplayer multiplayer;
        private GameFS gameFS;

		protected Client()
		{
		}


        protected abstract Multiplayer CreateMultiplayer();
        protected abstract GameFS CreateGameFS();
		
        // Most basic services	
        public Multiplayer Multiplayer { get { return multiplayer ?? (multiplayer = CreateMultiplayer()); } }
        public GameFS GameFS { get { return gameFS ?? (gameFS = CreateGameFS()); } }
        
	}
}
