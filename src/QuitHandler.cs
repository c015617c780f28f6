/*
 * Binds a quit action to Application.Quit; a press closes a built player, while the editor ignores
 * the call.
 */
using UnityEngine;
using UnityEngine.InputSystem;

namespace DalraTix
{
    public class QuitHandler
    {
        public QuitHandler(InputAction quitAction)
        {
            quitAction.performed += QuitAction_performed;
            quitAction.Enable();
        }

        void QuitAction_performed(InputAction.CallbackContext obj)
        {
            Application.Quit();
        }
    }
}
