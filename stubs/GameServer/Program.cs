// Stand-in for the game's server (filled in by the server's issue).
class Program { static void Main() { } }
