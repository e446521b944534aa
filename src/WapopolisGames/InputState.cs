using Microsoft.Xna.Framework.Input;

namespace WapopolisGames
{
    /// <summary>
    /// Keeps this frame's and last frame's keyboard state, so a screen can tell a key newly
    /// pressed from one still held.
    /// </summary>
    public class InputState
    {
        public KeyboardState CurrentKeyboardState;
        public KeyboardState LastKeyboardState;

        /// <summary>
        /// Reads the keyboard; called once a frame by the screen manager.
        /// </summary>
        public void Update()
        {
            LastKeyboardState = CurrentKeyboardState;
            CurrentKeyboardState = Keyboard.GetState();
        }

        /// <summary>
        /// True only on the frame the key goes down.
        /// </summary>
        public bool IsNewKeyPress(Keys key)
        {
            return CurrentKeyboardState.IsKeyDown(key) && LastKeyboardState.IsKeyUp(key);
        }
    }
}
