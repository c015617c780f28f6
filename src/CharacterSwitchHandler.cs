/*
 * Binds two input actions to the previous and next character calls of a CharacterControllerSwitch,
 * so each performed press steps the selection by one.
 */
using UnityEngine.InputSystem;

namespace DalraTix
{
    /// <summary>
    /// Callers need not keep this object, because the delegates added to the actions hold it alive.
    /// </summary>
    public class CharacterSwitchHandler
    {
        CharacterControllerSwitch characterSwitcher;

        /// <summary>
        /// Subscribes and enables both actions at once.
        /// </summary>
        public CharacterSwitchHandler(InputAction previousCharacterAction, InputAction nextCharacterAction,
            CharacterControllerSwitch characterSwitcher)
        {
            previousCharacterAction.performed += PreviousCharacterRequest;
            previousCharacterAction.Enable();

            nextCharacterAction.performed += NextCharacterRequest;
            nextCharacterAction.Enable();

            this.characterSwitcher = characterSwitcher;
        }

        /// <summary>
        /// The callback context is ignored, since only the press itself matters.
        /// </summary>
        void PreviousCharacterRequest(InputAction.CallbackContext obj)
        {
            characterSwitcher.PreviousCharacter();
        }

        void NextCharacterRequest(InputAction.CallbackContext obj)
        {
            characterSwitcher.NextCharacter();
        }
    }
}
