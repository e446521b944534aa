/*
 * Loads saved high scores from an XML file and shows the top five under a "High Scores" heading,
 * with one "Main Menu" entry to leave. The constructor fills ten slots with zero before read()
 * parses the file, so any slot the file does not fill still holds 0. If the file cannot be read, a
 * default file is written and the scores stay at zero. Draw uses the SpriteBatch that LoadContent
 * creates, so LoadContent must run before any Draw call.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Xml;
using System.Collections.Generic;
using System.Linq;
using WapopolisGames;
#endregion

namespace GameJam2013
{
    public class HighScoreScreen : MenuScreen
    {
        SpriteBatch spriteBatch;
        List<int> scoresList;
        #region Initialization
        public HighScoreScreen(string menuTitle) : base("   ") //Keeping a space up here for EN center alignment
        {
            MenuEntry mainMenuMenuEntry = new MenuEntry("Main Menu");
            //hook up menu event handlers
            mainMenuMenuEntry.Selected += MainMenuEntrySelected;

            // Add entries to the menu.
            MenuEntries.Add(mainMenuMenuEntry);
            scoresList = new List<int>();
            for (int i = 0; i < 10; i++) { scoresList.Add(0); }
            read();
        }
        /// <summary>
        /// Returns the same list the screen draws from, not a copy, so a caller's changes show up
        /// in the next Draw.
        /// </summary>
        public List<int> Scores() { return scoresList; }


        public override void LoadContent()
        {
            spriteBatch = new SpriteBatch(ScreenManager.GraphicsDevice);
        }

        public override void UnloadContent()
        {
            spriteBatch.Dispose();
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Event handler for when the Main Menu menu entry is selected.
        /// </summary>
        void MainMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // The background screen is added before the main menu screen, and this screen is not
            // removed here.
            ScreenManager.AddScreen(new BackgroundScreen("Background/titleScreen"), e.PlayerIndex);
            ScreenManager.AddScreen(new MainMenuScreen(""), e.PlayerIndex);
        }

        public void read()
        {
            string tempScore = "";
            string score = "";
            int scoreIndex = 0;
            try
            {
                using (XmlReader reader = XmlReader.Create("HighScoreTracker.xml"))
                {
                    // Only the first score element in the file is read.
                    reader.ReadToFollowing("score");
                    tempScore = reader.ReadElementContentAsString();
                }
            }
            catch
            {
                // Any failure in the try block lands here; tempScore is still empty, so the loop
                // below parses nothing and every score stays 0.
                XmlDocument doc = new XmlDocument();
                doc.LoadXml("<highscore><score>0,0,0,0,0,</score></highscore>");
                XmlTextWriter writer = new XmlTextWriter("HighScoreTracker.xml", null);
                writer.Formatting = Formatting.Indented;
                doc.Save(writer);
                writer.Close();
            }
            // A number is stored only when a comma ends it. For example, "120,80," gives slot 0 =
            // 120 and slot 1 = 80, but "120,80" gives only 120, because the text after the last
            // comma is dropped.
            for (int i = 0; i < tempScore.Length; i++)
            {
                if (tempScore.ElementAt(i).Equals(','))
                {
                    scoresList[scoreIndex] =  Convert.ToInt32(score);
                    scoreIndex++;
                    score = "";
                }
                else
                {
                    score += tempScore.ElementAt(i);
                }
            }
        }
      

        public override void Draw(GameTime gameTime)
        {
            SpriteFont font = ScreenManager.Font;
            base.Draw(gameTime);

            spriteBatch.Begin();
            spriteBatch.DrawString(font, "High Scores", new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 2 - 75, ScreenManager.GraphicsDevice.Viewport.Height / 2), Color.White);

            String output = "1. " + scoresList[0];
            for (int i = 0; i < 5; i++)
            {
                output = (i + 1) + ". " + scoresList[i];
                spriteBatch.DrawString(font, output, new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 2 - 75, ScreenManager.GraphicsDevice.Viewport.Height / 2 + (30 * ((i + 1)))), Color.White);
            }

            spriteBatch.End();

        }

        #endregion
    }
}
