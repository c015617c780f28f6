/*
 * Slides the current player object over the x-z plane from a 2D move action on each physics step,
 * and swaps the moved object on a character-change event or a SwitchTo call; Initialize must run
 * before FixedUpdate reads the action.
 */
using UnityEngine;
using UnityEngine.InputSystem;

namespace DalraTix
{
    public class MovementControl : MonoBehaviour, ISwitchable<GameObject>
    {
        [SerializeField]
        private float speed = 5f;
        [SerializeField]
        GameObject playerToMove;

        InputAction moveAction;

        public void Initialize(InputAction moveAction)
        {
            this.moveAction = moveAction;
            moveAction.Enable();
            // Called from OnEnable, so the subscription of an earlier enable is removed first.
            GameplayEvents.CharacterChanged -= ChangePlayer;
            GameplayEvents.CharacterChanged += ChangePlayer;
        }

        void OnDestroy()
        {
            GameplayEvents.CharacterChanged -= ChangePlayer;
        }

        void FixedUpdate()
        {
            // Inside FixedUpdate, Time.deltaTime reads the fixed step; with speed 5, a step of
            // 0.02 and input (1,0), x grows by 0.1, and input y drives z.
            var move = speed * Time.deltaTime * moveAction.ReadValue<Vector2>();
            var position = playerToMove.transform.localPosition;
            playerToMove.transform.localPosition = new Vector3(position.x + move.x,
                position.y, position.z + move.y);
        }

        public void ChangePlayer(GameObject playerToMove)
        {
            this.playerToMove = playerToMove;
        }

        public void SwitchTo(GameObject someObject)
        {
            playerToMove = someObject;
        }
    }
}
