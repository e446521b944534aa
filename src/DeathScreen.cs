/*
 * Ends a run by folding the run's score into a five-entry high-score table kept in
 * HighScoreTracker.xml, then offers restart, high-score and main-menu choices. The constructor
 * does all the file work at once: it seeds five zeros, lets read() overwrite them from the file,
 * inserts the score in descending place, trims to five and has write() save the result. read() and
 * write() share one text format, five numbers each followed by a comma, so each depends on the
 * other's layout. Draw then compares the score with the top slot to choose the banner above the
 * score line.
 */
using System;
using Microsoft.Xna.Framework;
using System.Xml;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using WapopolisGames;


namespace GameJam2013
{
    public class DeathScreen : MenuScreen
    {
        SpriteBatch spriteBatch;
        Texture2D death;
        Texture2D background;

        /// <summary>
        /// The score this run ended with; ranked against the table in the constructor and printed
        /// in Draw.
        /// </summary>
        private int score;
        /// <summary>
        /// Holds exactly five entries in descending order once the constructor finishes; Draw reads
        /// slot zero.
        /// </summary>
        private List<int> highScoresList;
        

        public DeathScreen(string menuTitle, int pScore) : base("Game Over")
        {
            score = pScore;
            highScoresList = new List<int>();
            // Seeds five zeros so read() can assign by index, and so a missing or short file still
            // leaves a full table.
            for (int i = 0; i < 5; i++)
            {
                highScoresList.Add(0);
            }
            read();
            // Finds the first slot the score strictly beats and inserts before it, shifting lower
            // scores down. With [50,30,20,0,0] and score 25 it lands at index 2, giving
            // [50,30,25,20,0,0]; a score equal to an entry goes below it, and a score of 0 beats
            // nothing and is not inserted.
            for (int i = 0; i < 5; i++)
            {
                if (score > highScoresList[i])
                {
                    highScoresList.Insert(i, score);
                    break;
                }
            }
            // An insertion leaves six entries; dropping index 5 removes the lowest, so the example
            // ends as [50,30,25,20,0].
            if (highScoresList.Count > 5)
            {
                highScoresList.RemoveAt(5);
            }
            // Saves on every game over, even when the table did not change.
            write(highScoresList);
            MenuEntry mainMenuEntry = new MenuEntry("Main Menu");
            MenuEntry restartEntry = new MenuEntry("Restart");
            MenuEntry highScores = new MenuEntry("High Scores");
            restartEntry.Selected += RestartMenuEntrySelected;
            mainMenuEntry.Selected += MainMenuEntrySelected;
            highScores.Selected += HighscoreMenuEntrySelected;
            MenuEntries.Add(restartEntry);
            MenuEntries.Add(highScores);
            MenuEntries.Add(mainMenuEntry);
        }

        public override void LoadContent()
        {
            spriteBatch = new SpriteBatch(ScreenManager.GraphicsDevice);
            death = ScreenManager.Game.Content.Load<Texture2D>("Background/Ghostlost");
            background = ScreenManager.Game.Content.Load<Texture2D>("map");
        }

        public override void UnloadContent()
        {
            spriteBatch.Dispose();
        }

        void RestartMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex,
                               new GameplayScreen());
        }

        void HighscoreMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.AddScreen(new BackgroundScreen("map"), null);
            ScreenManager.AddScreen(new HighScoreScreen(""), e.PlayerIndex);
        }

        void MainMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.AddScreen(new BackgroundScreen("Background/titleScreen"), null);
            ScreenManager.AddScreen(new MainMenuScreen(""), e.PlayerIndex);

        }

        /// <summary>
        /// Parses the single score element as comma-terminated numbers into highScoresList by
        /// index. Digits build up in number and are converted only when a comma arrives, so text
        /// after the last comma is dropped, and numbers past the fifth are ignored. For
        /// "90,40,0,0,0," the slots become 90, 40, 0, 0, 0; a file with fewer numbers leaves the
        /// rest at zero.
        /// </summary>
        public void read()
        {
            string text = "";
            string number = "";
            int count = 0;
            // A missing file, as on a first game over, leaves the five zeros; write() then creates
            // it. An existing file must hold a score element, or reading it throws.
            if (!File.Exists("HighScoreTracker.xml"))
            {
                return;
            }
            using (XmlReader reader = XmlReader.Create("HighScoreTracker.xml"))
            {
                // Only the first score element is used; ReadElementContentAsString returns its
                // text content.
                reader.ReadToFollowing("score");
                text = reader.ReadElementContentAsString();

            }

            for (int i = 0; i < text.Length; i++)
            {
                if (text.ElementAt(i).Equals(',') && count < 5)
                {
                    // Convert.ToInt32 throws a FormatException when the collected characters are
                    // not an integer, for example the empty string between two adjacent commas.
                    highScoresList[count] = Convert.ToInt32(number);
                    count++;
                    number = "";
                }
                else if (count < 5)
                {
                    number += text.ElementAt(i);
                }

            }
        }

        /// <summary>
        /// Serializes exactly the first five entries, each followed by a comma, so [50,30,25,20,0]
        /// becomes "50,30,25,20,0,"; the trailing comma is what lets read() convert the last
        /// number. The file is overwritten with a highscore root holding one score element.
        /// </summary>
        private static void write(List<int> highScoresList)
        {
            string text = "";
            for (int i = 0; i < 5; i++)
            {
                text += highScoresList[i] + ",";
            }
            using (XmlWriter writer = XmlWriter.Create("HighScoreTracker.xml"))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("highscore");
                writer.WriteElementString("score", text);
                writer.WriteEndElement();
                writer.WriteEndDocument();
                writer.Flush();
                writer.Close();
            }
        }
        public override void Draw(GameTime gameTime)
        {
            SpriteFont font = ScreenManager.Font;

            // The base menu draws its entries first; the score texts are then drawn over them in
            // this screen's own batch.
            base.Draw(gameTime);
            spriteBatch.Begin();
            String ScoreString = "Score: " + score;
            // Rough centering at seven pixels per character: "Score: 120" has 10 characters, so
            // pos is 70 and the text starts at x = 305 in a 750-wide viewport.
            int pos = ScoreString.Length*7;
            if (highScoresList.Capacity == 0)
            {
                spriteBatch.DrawString(font, "newhighscores empty", new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 2 - 100, ScreenManager.GraphicsDevice.Viewport.Height - 100), Color.Gold);
            }
            if (highScoresList.Capacity > 0)
            {
                // The constructor already inserted the score, so slot 0 equals it when it took
                // first place; a score equal to the old top, which was not inserted above it, also
                // passes.
                if (score >= highScoresList[0])
                {
                    spriteBatch.DrawString(font, "New High Score!", new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 2 - 100, ScreenManager.GraphicsDevice.Viewport.Height - 100), Color.Gold);
                }
                else
                {
                    spriteBatch.DrawString(font, "", new Vector2(ScreenManager.GraphicsDevice.Viewport.Width / 2 - 100, ScreenManager.GraphicsDevice.Viewport.Height - 100), Color.Gold);
                }
            }
            
            spriteBatch.DrawString(font, ScoreString, new Vector2(ScreenManager.GraphicsDevice.Viewport.Width/2-pos, ScreenManager.GraphicsDevice.Viewport.Height-65), Color.Gold);
            
            spriteBatch.End();
        }
    }
}
