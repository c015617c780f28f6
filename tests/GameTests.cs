/*
 * Drives the built game as a separate dotnet process: each test writes key lines to its standard
 * input, closes it, and checks the status lines it prints. Play also requires exit code 0. At
 * pulls the i-th parenthesized vector out of a line, Near compares it within 0.015 per axis, and
 * Time reads the number after "time".
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace DalraTix.Tests
{
    /// <summary>
    /// Runs the built game as its users do: key lines in, one printed line for each out.
    /// </summary>
    public class GameTests
    {
        /// <summary>
        /// Slot indices in a status line, after the three characters at slots 0 to 2.
        /// </summary>
        const int Follow = 3;
        const int Platform = 4;

        static string[] Play(params string[] keyLines)
        {
            var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "DalraTix.dll"))
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            using var game = Process.Start(start);
            game.StandardInput.Write(string.Join("\n", keyLines) + "\n");
            // Closing input lets the game's ReadLine return null and quit; otherwise ReadToEnd
            // would wait forever.
            game.StandardInput.Close();
            var output = game.StandardOutput.ReadToEnd();
            game.WaitForExit();
            Assert.Equal(0, game.ExitCode);
            return output.Split('\n', StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// The position printed at slot i: characters 0 to 2, then the follow camera and the platform.
        /// </summary>
        static double[] At(string line, int i)
        {
            // The lazy match stops at the first ")", so each "(x, y, z)" vector is its own match.
            return Regex.Matches(line, @"\((.*?)\)")[i].Groups[1].Value.Split(", ")
                .Select(n => double.Parse(n, CultureInfo.InvariantCulture)).ToArray();
        }

        static void Near(string line, int i, double x, double y, double z)
        {
            Assert.Equal(new[] { x, y, z }, At(line, i), (a, b) => Math.Abs(a - b) < 0.015);
        }

        static double Time(string line) => double.Parse(line.Split(' ')[1], CultureInfo.InvariantCulture);

        [Fact]
        public void WasdMovesTheCurrentCharacterAtSpeedFiveKeepingItsHeight()
        {
            // At speed five, 10 frames of 0.02 s move 1 unit; then "a 4" and "s 4" each take 0.4
            // off, leaving (0.6, 0, 0.6).
            var lines = Play("d 10", "w 10", "a 4", "s 4");
            Near(lines[0], 0, 1, 0, 0);
            Near(lines[1], 0, 1, 0, 1);
            Near(lines[3], 0, 0.6, 0, 0.6);
            Near(lines[3], 1, 3, 0, 2);
        }

        [Fact]
        public void CStepsFromTheDefaultCameraToTheNextWrappingWithOneCameraOn()
        {
            var cameras = Play("", "c", "c", "c", "c", "x").Select(l => l.Split(" | ")[1]);
            Assert.Equal(new[] { "cameras on: 3", "cameras on: 1", "cameras on: 2", "cameras on: 3",
                "cameras on: 1", "cameras on: 1" }, cameras);
        }

        [Fact]
        public void EAndQSwitchTheCharacterThatMovesAndIsFollowedWrappingAround()
        {
            // e takes character 0 to 1; the two q presses go 1 to 0 and wrap to 2, so the last "d
            // 10" moves (-3, 0, -2) to (-2, 0, -2).
            var lines = Play("e", "d 10", "q", "q", "d 10");
            Near(lines[1], 1, 4, 0, 2);
            Near(lines[1], Follow, 4, 3, -4);
            Near(lines[4], 2, -2, 0, -2);
            Near(lines[4], Follow, -2, 3, -8);
            Near(lines[4], 0, 0, 0, 0);
        }

        [Fact]
        public void RPutsTheCurrentCharacterAtTheOnePoseSavedAtAwake()
        {
            var lines = Play("d 10", "r", "e", "d 10", "r");
            Near(lines[1], 0, 0, 0, 0);
            Near(lines[4], 1, 0, 0, 0);
        }

        [Fact]
        public void ACharacterWalkedOffTheFloorFallsThenRespawnsRaisedTwoSecondsLaterAndLands()
        {
            // 51 frames carry character 0 to x = 5.1, just past the floor's edge, and the 140
            // empty lines give 2.8 s to fall, respawn and land.
            var lines = Play(new[] { "d 51" }.Concat(Enumerable.Repeat("", 140)).ToArray());
            var fell = lines.First(l => At(l, 0)[1] < -1);
            var respawned = lines.First(l => At(l, 0)[1] > 0);
            Assert.InRange(Time(respawned) - Time(fell), 1.99, 2.03);
            Near(respawned, 0, 0, 5, 0);
            Near(lines.Last(), 0, 0, 0, 0);
        }

        [Fact]
        public void TheFollowCameraStandsAtItsTargetPlusTheOffset()
        {
            var lines = Play("", "d 10");
            Near(lines[0], Follow, 0, 3, -6);
            Near(lines[1], Follow, 1, 3, -6);
        }

        [Fact]
        public void ThePlatformGoesBetweenItsTwoPositionsARoundTripInTwoSeconds()
        {
            var lines = Play("x 25", "x 25", "x 50");
            Near(lines[0], Platform, 0, 0, 7);
            Near(lines[1], Platform, -2, 0, 7);
            Near(lines[2], Platform, 2, 0, 7);
        }

        [Fact]
        public void EscapeEndsTheGame()
        {
            Assert.Single(Play("", "escape", "d 10"));
        }
    }
}
