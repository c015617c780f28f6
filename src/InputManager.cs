/*
 * Builds a fresh generated input scheme each time it is enabled and wires its Player actions to
 * the quit, move, reset, camera and character handlers, which forward presses to the serialized
 * scene components.
 */
using DalraTix.Input;
using UnityEngine;

namespace DalraTix
{
    public class InputManager : MonoBehaviour
    {
        [SerializeField]
        MovementControl movementController;
        [SerializeField]
        CameraSwitcher cameraSwitcher;
        [SerializeField]
        Respawner playerRespawner;
        [SerializeField]
        CharacterControllerSwitch characterSwitcher;

        CSE3541Inputs inputScheme;

        void OnEnable()
        {
            inputScheme = new CSE3541Inputs();
            // Handlers are not stored; each one stays alive through the delegate it adds to its
            // action's performed event.
            new QuitHandler(inputScheme.Player.Quit);
            movementController.Initialize(inputScheme.Player.Move);
            new ResetHandler(inputScheme.Player.Reset, playerRespawner);
            new NextCameraHandler(inputScheme.Player.CameraSwitch, cameraSwitcher);
            new CharacterSwitchHandler(inputScheme.Player.PreviousCharacter,
                inputScheme.Player.NextCharacter, characterSwitcher);
        }

        void OnDisable()
        {
            // The handlers on the old scheme stop with it; the next OnEnable wires a new one.
            inputScheme.Disable();
        }
    }
}
