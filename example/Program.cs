// The start: plays the running scene as the engine would and prints what the scripts computed.
using System;
using Firebase.Analytics;
using UnityEngine;

RunningScene scene = new RunningScene();
Character character = scene.character;

for (int frame = 0; frame < 60; frame++)
    scene.Frame();
// The mouse button is pressed for this one frame only. The next frame's key set is empty, so
// GetMouseButtonDown(0) is true here alone.
scene.Frame(KeyCode.Mouse0);
// Stops once at least one coin is counted and x has reached 40, or after 3600 frames, which is 60
// seconds at FrameLength.
for (int frame = 0; frame < 3600 && (character.coins1 == 0 || character.transform.position.x < 40); frame++)
    scene.Frame();
character.gameObject.SendMessage("OnTriggerEnter", scene.ground);
// Seven seconds of frames let any coroutine or Invoke waiting up to that long resume before the
// labels are read.
for (int frame = 0; frame < 7 * 60; frame++)
    scene.Frame();

Console.WriteLine($"distance label: {character.distancetext.text}");
Console.WriteLine($"coin label: {character.cointext.text}, saved coins: {PlayerPrefs.GetInt("coins")}");
Console.WriteLine($"score: {character.scoreText.text}, best score: {character.hiscoreText.text}");
Console.WriteLine($"page at the end: {(character.gameOver.activeSelf ? "game over" : character.continuePage.activeSelf ? "continue" : "none")}");
character.Restart();
// requestedLevel keeps its starting -1 unless a LoadLevel or LoadScene call was recorded.
Console.WriteLine($"Retry tapped: level {Application.requestedLevel} asked for");
Console.WriteLine($"analytics events: {string.Join(", ", FirebaseAnalytics.events)}");
