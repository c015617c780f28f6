/*
 * Swings the object between two local positions: t of 0 gives endPosition, t of 1 gives
 * startPosition, and each leg takes 1/speed seconds.
 */
using UnityEngine;

namespace DalraTix
{
    public class PingPongMovement : MonoBehaviour
    {
        [SerializeField]
        private float speed = 1;

        [SerializeField]
        Vector3 startPosition;

        [SerializeField]
        Vector3 endPosition;

        void Update()
        {
            var t = Mathf.PingPong(speed * Time.time, 1);
            transform.localPosition = t * startPosition + (1-t) * endPosition;
        }
    }
}
