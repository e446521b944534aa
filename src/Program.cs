namespace GameJam2013
{
    /// <summary>
    /// Entry point: creates the game and runs it until it exits.
    /// </summary>
    public static class Program
    {
        static void Main()
        {
            using (Game1 game = new Game1())
            {
                game.Run();
            }
        }
    }
}
