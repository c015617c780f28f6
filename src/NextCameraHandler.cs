/*
 * Forwards each performed press of a camera-switch action to CameraSwitcher.NextCamera, and
 * enables the action as soon as it is bound.
 */
using UnityEngine.InputSystem;

namespace DalraTix
{
    class NextCameraHandler
    {
        readonly CameraSwitcher cameraSwitcher;

        public NextCameraHandler(InputAction nextCamera, CameraSwitcher cameraSwitcher)
        {
            nextCamera.performed += NextCamera_performed;
            nextCamera.Enable();
            this.cameraSwitcher = cameraSwitcher;
        }

        void NextCamera_performed(InputAction.CallbackContext obj)
        {
            cameraSwitcher.NextCamera();
        }
    }
}
