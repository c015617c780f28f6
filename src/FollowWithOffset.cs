/*
 * Keeps this object at a fixed offset from a target transform every frame, and retargets to
 * whichever character GameplayEvents announces.
 */
using UnityEngine;

namespace DalraTix
{
    class FollowWithOffset : MonoBehaviour, ISwitchable<Transform>
    {
        [SerializeField]
        Transform target;
        [SerializeField]
        Vector3 offset;

        void Awake()
        {
            // Subscribes in Awake and unsubscribes in OnDestroy, so the static event lets go of
            // this follower.
            GameplayEvents.CharacterChanged += GameplayEvents_CharacterChanged;
        }

        void OnDestroy()
        {
            GameplayEvents.CharacterChanged -= GameplayEvents_CharacterChanged;
        }

        void GameplayEvents_CharacterChanged(GameObject player)
        {
            SwitchTo(player.transform);
        }

        public void SwitchTo(Transform someObject)
        {
            target = someObject;
        }

        void Update()
        {
            // Position is set outright each frame and rotation is left alone; a target at (1,0,2)
            // with offset (0,5,-10) puts this object at (1,5,-8).
            transform.position = target.position + offset;
        }
    }
}
