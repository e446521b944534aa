/*
 * Builds the title menu with Play Game, High Scores, Credits and Exit, each entry's Selected event
 * adding another screen to the screen manager. OnCancel is overridden so backing out raises a
 * confirmation box instead of leaving at once, and only accepting that box calls Game.Exit.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using WapopolisGames;

namespace GameJam2013
{
    class MainMenuScreen : WapopolisGames.MenuScreen
    {
        public MainMenuScreen(string gameName)
            : base(gameName)
        {

            // Create our menu entries.
            MenuEntry playGameMenuEntry = new MenuEntry("Play Game");
            MenuEntry highScoreMenuEntry = new MenuEntry("High Scores");
            MenuEntry creditsMenuEntry = new MenuEntry("Credits");
            MenuEntry exitMenuEntry = new MenuEntry("Exit");

            // Hook up menu event handlers.
            playGameMenuEntry.Selected += PlayGameMenuEntrySelected;
            highScoreMenuEntry.Selected += HighScoreMenuEntrySelected;
            creditsMenuEntry.Selected += CreditsMenuEntrySelected;
            exitMenuEntry.Selected += base.OnCancel;


            // Add entries to the menu.
            MenuEntries.Add(playGameMenuEntry);
            MenuEntries.Add(highScoreMenuEntry);
            MenuEntries.Add(creditsMenuEntry);
            MenuEntries.Add(exitMenuEntry);
        }

        #region Event handlers
        void PlayGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Play opens the instructions screen first; gameplay is not started from here.
            ScreenManager.AddScreen(new InstructionsScreen("Instructions"), e.PlayerIndex);
        }

        void HighScoreMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Passes the menu's ControllingPlayer rather than the index of the player who made the
            // selection, unlike the other handlers.
            ScreenManager.AddScreen(new HighScoreScreen(""), ControllingPlayer);
        }

        void CreditsMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.AddScreen(new CreditsScreen(""), e.PlayerIndex);
        }
        #endregion

        /// <summary>
        /// Replaces the default cancel behavior with a confirmation box owned by the cancelling
        /// player; declining leaves the menu as it was, since only Accepted is handled.
        /// </summary>
        protected override void OnCancel(Microsoft.Xna.Framework.PlayerIndex playerIndex)
        {
            const string message = "Are you sure you want to run away?";

            MessageBoxScreen confirmExitMessageBox = new MessageBoxScreen(message);
            confirmExitMessageBox.Accepted += ConfirmExitAccepted;

            ScreenManager.AddScreen(confirmExitMessageBox, playerIndex);
        }
        private void ConfirmExitAccepted(object sender, PlayerIndexEventArgs e)
        {
            // Ends the whole game, not only this screen.
            ScreenManager.Game.Exit();
        }
    }
}
