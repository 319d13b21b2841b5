// The start program (filled in as the scene's scripts compile).
class Program { static void Main() { } }
