/*
 * Test parallelization is off for the assembly because each fixture changes the process-wide
 * current directory and the static key list that the keyboard reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using GameJam2013;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using WapopolisGames;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GameJam2013.Tests
{
    /// <summary>
    /// Starts the real game for each test (under Xvfb), in a fresh folder holding the shipped
    /// high-score file, and drives it frame by frame with keys fed to MonoGame's keyboard.
    /// </summary>
    public abstract class GameTest : IDisposable
    {
        protected readonly Game1 Game;
        protected readonly ScreenManager Screens;

        protected GameTest()
        {
            string folder = Directory.CreateTempSubdirectory().FullName;
            File.Copy(Path.Combine(AppContext.BaseDirectory, "HighScoreTracker.xml"), Path.Combine(folder, "HighScoreTracker.xml"));
            // The high-score tests delete the score file by its bare name, so each test works on
            // its own copy in this folder.
            Directory.SetCurrentDirectory(folder);
            Game = new Game1();
            // One frame loads content before the manager is looked up; Single fails the test
            // unless exactly one ScreenManager is registered.
            Game.RunOneFrame();
            Screens = Game.Components.OfType<ScreenManager>().Single();
        }

        public void Dispose()
        {
            // The key list is static, so a key held at the end of one test would otherwise still
            // be down in the next.
            HeldKeys.Clear();
            Game.Dispose();
        }

        static List<Keys> HeldKeys
        {
            get { return (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null); }
        }

        protected static void Hold(params Keys[] keys)
        {
            HeldKeys.Clear();
            HeldKeys.AddRange(keys);
        }

        protected void Frames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                Game.RunOneFrame();
            }
        }

        /// <summary>
        /// Presses and releases each key in turn, a frame down and a frame up.
        /// </summary>
        protected void Press(params Keys[] keys)
        {
            foreach (Keys key in keys)
            {
                Hold(key);
                Frames(1);
                // The key-up frame lets the same key be pressed twice in a row; without it
                // IsNewKeyPress would see one long hold.
                Hold();
                Frames(1);
            }
        }

        protected GameScreen Top
        {
            get { return Screens.GetScreens().Last(); }
        }

        protected static T Field<T>(object owner, string name)
        {
            // Private fields declared on a base class are not found; an unknown name makes
            // GetField return null, so the call throws.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        protected static void SetField(object owner, string name, object value)
        {
            owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).SetValue(owner, value);
        }
    }
}
