/*
 * Keeps one camera of a serialized list enabled and, on each NextCamera call, hands that role to
 * the next entry, wrapping from the last back to the first.
 */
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
            // IndexOf returns -1 when the default camera is not in the array, and Max turns that
            // into 0.
            index = System.Math.Max(0, System.Array.IndexOf(cameras, defaultCamera));
            foreach (var cam in cameras)
            {
                cam.enabled = false;
            }
            defaultCamera.enabled = true;
        }

        public void NextCamera()
        {
            var oldCamera = cameras[index];
            index++;
            if (index >= cameras.Length)
            {
                index = 0;
            }
            cameras[index].enabled = true;
            oldCamera.enabled = false;
        }
    }
}
