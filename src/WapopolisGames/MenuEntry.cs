/*
 * Holds a menu line's text and raises Selected with a player index when MenuScreen calls
 * OnSelectEntry on Enter.
 */
using System;
using Microsoft.Xna.Framework;

namespace WapopolisGames
{
    /// <summary>
    /// One line of a menu; choosing it raises Selected.
    /// </summary>
    public class MenuEntry
    {
        public MenuEntry(string text)
        {
            Text = text;
        }

        public string Text { get; set; }

        public event EventHandler<PlayerIndexEventArgs> Selected;

        protected internal virtual void OnSelectEntry(PlayerIndex playerIndex)
        {
            // With no handler attached, choosing the entry does nothing.
            if (Selected != null)
            {
                Selected(this, new PlayerIndexEventArgs(playerIndex));
            }
        }
    }
}
