/*
 * Binds a reset input action to a Respawner, so each performed press puts the current player back
 * at the stored start position and rotation.
 */
using UnityEngine.InputSystem;

namespace DalraTix
{
    public class ResetHandler
    {
        Respawner playerRespawner;

        public ResetHandler(InputAction resetAction, Respawner playerRespawner)
        {
            resetAction.performed += ResetAction_performed;
            resetAction.Enable();
            this.playerRespawner = playerRespawner;
        }

        void ResetAction_performed(InputAction.CallbackContext obj)
        {
            playerRespawner.Respawn();
        }
    }
}
