/*
 * Records the first assigned player's position and rotation in Awake and restores them on Respawn
 * to whichever player the latest character-change event named.
 */
using UnityEngine;

namespace DalraTix
{
    public class Respawner : MonoBehaviour
    {
        [SerializeField]
        GameObject player;

        Vector3 initialPosition;
        Quaternion initialRotation;

        public GameObject RespawnGameObject => player;

        void Awake()
        {
            // Captured only once, so a player switched in later is sent to the first player's
            // start pose, not its own.
            initialPosition = player.transform.position;
            initialRotation = player.transform.rotation;
            GameplayEvents.CharacterChanged += GameplayEvents_CharacterChanged;
        }

        void OnDestroy()
        {
            GameplayEvents.CharacterChanged -= GameplayEvents_CharacterChanged;
        }

        void GameplayEvents_CharacterChanged(GameObject player)
        {
            this.player = player;
        }

        public void Respawn()
        {
            player.transform.position = initialPosition;
            player.transform.rotation = initialRotation;
        }
    }
}
