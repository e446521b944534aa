using System;
using Microsoft.Xna.Framework;

namespace WapopolisGames
{
    /// <summary>
    /// Event data naming the player who raised a menu event.
    /// </summary>
    public class PlayerIndexEventArgs : EventArgs
    {
        public PlayerIndexEventArgs(PlayerIndex playerIndex)
        {
            PlayerIndex = playerIndex;
        }

        public PlayerIndex PlayerIndex { get; private set; }
    }
}
