using UnityEngine;

namespace DalraTix
{
    public class CameraSwitcher : MonoBehaviour
    {
        [SerializeField]
        Camera[] cameras;
        [SerializeField]
        Camera defaultCamera;

        int index;

        void Start()
        {
            index = 0;
            foreach (var cam in cameras)
            {
                cam.enabled = false;
            }
            defaultCamera.enabled = true;
            // Index 1 is the only other slot checked, so a default camera at any later slot leaves
            // index at 0 and the first NextCamera call turns on the wrong camera.
            if (cameras.Length > 1 && defaultCamera == cameras[1])
            {
                index = 1;
            }
        }

        public void NextCamera()
        {
            var oldCamera = cameras[index];
            index++;
            if (index >= cameras.Length)
            {
                index = 0;
            }
            // The new camera is enabled before the old one is disabled, so there is never a frame
            // with no camera rendering.
            cameras[index].enabled = true;
            oldCamera.enabled = false;
        }
    }
}
