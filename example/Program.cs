using System;
using UnityEngine;

// Plays level 1 to a win through the stand-in engine, doing only what the host (the scene, the
// player's touches and the physics contacts) would do.
var level = Level.Build("lv1");
void Step(string what, float seconds)
{
    Engine.Run(seconds);
    Console.WriteLine($"== {what}\n{level}");
}

Step("The level starts", 0.1f);
Input.Tap();
Step("Tap: the cat falls", 0.3f);
level.Land(level.shapes[0]);
Step("The cat lands on shape 1", 0.1f);
Input.Press(KeyCode.RightArrow);
Step("Jump right", 0.3f);
level.Touch(level.star);
Step("The cat picks up the star", 0.2f);
level.Land(level.shapes[1]);
Step("The cat lands on shape 2", 0.1f);
Input.Press(KeyCode.RightArrow);
Step("Jump right", 0.3f);
level.Land(level.shapes[2]);
Step("The cat lands on shape 3: the level is won", 1.2f);
Console.WriteLine($"Saved: best {PlayerPrefs.GetInt("lv1Score")}, total {PlayerPrefs.GetInt("totalScore")}, " +
    $"stars for level 1 {PlayerPrefs.GetInt("SetStar0") - 1}, lv2 unlocked {PlayerPrefs.GetInt("lv2")}, " +
    $"last {PlayerPrefs.GetString("last")}, LevelOpen {PlayerPrefs.GetInt("LevelOpen")}");
