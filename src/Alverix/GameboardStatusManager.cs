using System.Collections.Generic;

namespace Alverix
{
    /// <summary>
    /// The gameboards completed in this run; a service that GameStateManager registers.
    /// </summary>
    public class GameboardStatusManager
    {
        private readonly HashSet<int> completed = new HashSet<int>();

        public void SetCompleted(int gameboard)
        {
            completed.Add(gameboard);
        }

        public bool IsCompleted(int gameboard)
        {
            return completed.Contains(gameboard);
        }
    }
}
