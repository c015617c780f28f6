/*
 * Cycles an index over a serialized list of characters and announces the selected one through
 * GameplayEvents.ChangeCharacter, where the movement, follow and respawn components pick it up.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DalraTix
{
    public class CharacterControllerSwitch : MonoBehaviour
    {
        [SerializeField]
        List<GameObject> characters;

        [SerializeField]
        MovementControl movementControl;

        ISwitchable<GameObject> switchable;

        int index;

        void Awake()
        {
            switchable = movementControl;
        }

        public void PreviousCharacter()
        {
            // Wraps backward, so from 0 it goes to the last index; with Count 3 that gives 2.
            index = index == 0 ? characters.Count - 1 : index - 1;
            ChangeCharacter();
        }

        void ChangeCharacter()
        {
            GameplayEvents.ChangeCharacter(characters[index]);
        }

        public void NextCharacter()
        {
            index = index == characters.Count - 1 ? 0 : index + 1;
            ChangeCharacter();
        }
    }
}
