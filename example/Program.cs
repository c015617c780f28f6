// The engine's part, which Unity does in a real build: builds the play area as a scene would,
// wakes it, presses the keys typed on standard input and runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.InputSystem;

namespace DalraTix
{
    static class Program
    {
        /// <summary>
        /// The floor is the square from -5 to 5 on both x and z; Fall treats a character outside it
        /// as having nothing under it.
        /// </summary>
        const float floorHalfSize = 5;
        /// <summary>
        /// Units per second; with the fixed 0.02 s step a character drops 0.2 per frame, so from
        /// height 5 it lands after 25 frames.
        /// </summary>
        const float fallSpeed = 10;

        static void Main()
        {
            var characters = new List<GameObject>();
            // Character 0 is the one first moved, followed by the camera and respawned; the other
            // two move only after a character switch.
            foreach (var start in new[] { new Vector3(0, 0, 0), new Vector3(3, 0, 2), new Vector3(-3, 0, -2) })
            {
                characters.Add(new GameObject());
                characters.Last().transform.position = start;
            }
            // The console prints these as cameras 1 to 3; the third carries the follow script and
            // is also the default camera.
            var cameras = new[] { Make<Camera>(), Make<Camera>(), Make<Camera>() };
            var follow = cameras[2].gameObject.AddComponent<FollowWithOffset>();
            Set(follow, "target", characters[0].transform);
            Set(follow, "offset", new Vector3(0, 3, -6));
            var platform = Make<PingPongMovement>();
            Set(platform, "startPosition", new Vector3(-2, 0, 7));
            Set(platform, "endPosition", new Vector3(2, 0, 7));

            // Every input script sits on the manager's object, and each private serialized
            // reference is set before Wake, so Awake and Start already see them.
            var manager = Make<InputManager>();
            var movement = manager.gameObject.AddComponent<MovementControl>();
            var cameraSwitcher = manager.gameObject.AddComponent<CameraSwitcher>();
            var characterSwitch = manager.gameObject.AddComponent<CharacterControllerSwitch>();
            var respawner = manager.gameObject.AddComponent<Respawner>();
            var respawnAfterFalling = manager.gameObject.AddComponent<RespawnAfterFalling>();
            Set(manager, "movementController", movement);
            Set(manager, "cameraSwitcher", cameraSwitcher);
            Set(manager, "playerRespawner", respawner);
            Set(manager, "characterSwitcher", characterSwitch);
            Set(movement, "playerToMove", characters[0]);
            Set(cameraSwitcher, "cameras", cameras);
            Set(cameraSwitcher, "defaultCamera", cameras[2]);
            Set(characterSwitch, "characters", characters);
            Set(characterSwitch, "movementControl", movement);
            Set(respawner, "player", characters[0]);
            Set(respawnAfterFalling, "respawner", respawner);
            // Awake and OnEnable run for each component in creation order, then Start runs on all
            // of them.
            EngineLoop.Wake();

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                // A line is a key name and an optional frame count: "d 10" holds d for 10 frames
                // (0.2 s), while an empty line runs one frame with no key.
                var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                var key = words.FirstOrDefault();
                var frames = words.Length > 1 ? int.Parse(words[1]) : 1;
                if (key != null)
                {
                    // The key stays held across all of the line's frames, so Move reads it every
                    // frame, while performed events fire only here, once.
                    Keyboard.Press(key);
                }
                for (var frame = 0; frame < frames; frame++)
                {
                    // Gravity runs ahead of each frame's FixedUpdate and Update, so the scripts
                    // see the fallen position.
                    characters.ForEach(Fall);
                    EngineLoop.Frame();
                }
                if (key != null)
                {
                    Keyboard.Release(key);
                }
                // Camera numbers are one-based positions in the cameras array.
                var camerasOn = Enumerable.Range(1, cameras.Length).Where(n => cameras[n - 1].enabled);
                Console.WriteLine($"time {Time.time:F2} | cameras on: {string.Join(" ", camerasOn)} | characters "
                    + string.Join(" ", characters.Select(c => c.transform.position))
                    + $" | follow camera {follow.transform.position} | platform {platform.transform.position}");
            }
            // Reached when input ends; Quit exits the process with code 0.
            Application.Quit();
        }

        static T Make<T>() where T : Component, new()
        {
            return new GameObject().AddComponent<T>();
        }

        /// <summary>
        /// The engine's physics in short: off the floor a character falls, above it it comes down.
        /// </summary>
        static void Fall(GameObject character)
        {
            // Example: a character at (6, -1, 0) is off the floor and keeps dropping 0.2 a frame
            // without limit; one at (0, 0.1, 0) is on it and stops at 0 instead of -0.1.
            var position = character.transform.position;
            var onFloor = Math.Abs(position.x) <= floorHalfSize && Math.Abs(position.z) <= floorHalfSize;
            if (!onFloor || position.y > 0)
            {
                position.y -= fallSpeed * Time.deltaTime;
                if (onFloor)
                {
                    position.y = Math.Max(0, position.y);
                }
                character.transform.position = position;
            }
        }

        /// <summary>
        /// Sets a [SerializeField] field, as the engine's scene loading does.
        /// </summary>
        static void Set(object component, string field, object value)
        {
            // GetField finds only instance fields declared on the component's own class; a wrong
            // name or a private field of a base class gives null, and SetValue then throws.
            component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(component, value);
        }
    }
}
