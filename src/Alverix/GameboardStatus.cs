namespace Alverix
{
    /// <summary>
    /// The gameboard that is being played, set when its button opens it.
    /// </summary>
    public static class GameboardStatus
    {
        public static int currentGameboard;
    }
}
