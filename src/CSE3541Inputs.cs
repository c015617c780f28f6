/*
 * Defines the player's keyboard actions: Move as a WASD 2D-vector composite and five single-key
 * actions on Escape, R, C, Q and E. Nothing here enables them, so each action must be enabled by
 * its user before its performed event fires, and Disable turns all six off.
 */
using UnityEngine.InputSystem;

namespace DalraTix.Input
{
    /// <summary>
    /// The game's input scheme; its actions start disabled.
    /// </summary>
    public class CSE3541Inputs
    {
        public PlayerActions Player { get; } = new PlayerActions();

        public void Disable()
        {
            Player.Move.Disable();
            Player.Quit.Disable();
            Player.Reset.Disable();
            Player.CameraSwitch.Disable();
            Player.PreviousCharacter.Disable();
            Player.NextCharacter.Disable();
        }

        public class PlayerActions
        {
            public InputAction Move { get; } = new InputAction("Move");
            public InputAction Quit { get; } = new InputAction("Quit", binding: "<Keyboard>/escape");
            public InputAction Reset { get; } = new InputAction("Reset", binding: "<Keyboard>/r");
            public InputAction CameraSwitch { get; } = new InputAction("CameraSwitch", binding: "<Keyboard>/c");
            public InputAction PreviousCharacter { get; } = new InputAction("PreviousCharacter", binding: "<Keyboard>/q");
            public InputAction NextCharacter { get; } = new InputAction("NextCharacter", binding: "<Keyboard>/e");

            public PlayerActions()
            {
                // Move is created with no binding and gets its four direction keys here, after the
                // property initializers have created the actions.
                Move.AddCompositeBinding("2DVector")
                    .With("Up", "<Keyboard>/w")
                    .With("Down", "<Keyboard>/s")
                    .With("Left", "<Keyboard>/a")
                    .With("Right", "<Keyboard>/d");
            }
        }
    }
}
