/*
 * Static relay for character and camera changes; because the invoke is null-conditional, raising
 * an event with no subscribers does nothing.
 */
using System;
using UnityEngine;

namespace DalraTix
{
    static class GameplayEvents
    {
        public static event Action<GameObject> CharacterChanged;
        public static event Action<Camera> CameraChanged;

        public static void ChangeCharacter(GameObject character)
        {
            CharacterChanged?.Invoke(character);
        }

        public static void ChangeCamera(Camera camera)
        {
            CameraChanged?.Invoke(camera);
        }
    }
}
