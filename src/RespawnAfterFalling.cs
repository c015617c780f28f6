/*
 * Watches the respawner's current player and, once it drops below y -1, waits fallTime seconds,
 * respawns it, then raises it by dropHeight above the start spot.
 */
using System.Collections;
using UnityEngine;


namespace DalraTix
{
    public class RespawnAfterFalling : MonoBehaviour
    {
        const float threshold = -1;

        [SerializeField]
        Respawner respawner;
        [SerializeField]
        float fallTime = 2;
        [SerializeField]
        Vector3 dropHeight = new Vector3(0, 5, 0);

        bool falling;

        void Update()
        {
            if (!falling && respawner.RespawnGameObject.transform.position.y < threshold)
            {
                // Set before the coroutine starts, so later frames below the threshold do not
                // start another one.
                falling = true;
                StartCoroutine(FallBeforeRespawn());
            }
        }

        IEnumerator FallBeforeRespawn()
        {
            yield return new WaitForSeconds(fallTime);
            respawner.Respawn();
            respawner.RespawnGameObject.transform.position += dropHeight;
            falling = false;
        }
    }
}
