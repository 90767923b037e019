// The start: it plays the Unity editor's part, laying out the game's two scenes in code as their scene files
// would, and runs them frame by frame on the Unity stand-in (stubs/UnityEngine). Blank sprites stand for the art.
using System;
using UnityEngine;
using UnityEngine.UI;

// Formats a vector's x and y with two decimals for the printed lines below.
string P(Vector2 v) => $"({v.x:0.00}, {v.y:0.00})";

// The menu scene.
Settings.language = Language.Spanish;
GameObject help = new GameObject();
Text helpText = help.AddComponent<Text>();
// The help script gets the Text it fills, and the first frame gives it the text for the language
// set just above, Spanish.
help.AddComponent<HelpManager>().text = helpText;
Transform list = new GameObject().transform;
GameObject label = new GameObject();
label.transform.parent = list;
TextMesh mesh = label.AddComponent<TextMesh>();
mesh.text = "Level";
HideTextManager hide = label.AddComponent<HideTextManager>();
// LabelFadesPastItsBounds expects the text "Level" to read "Level 2 " after a frame when the
// number is 2; here the number is 3.
hide.number = 3;
GameObject exit = new GameObject();
exit.SetActive(false);
Menu menu = new GameObject().AddComponent<Menu>();
menu.exit = exit;
// The help panel counts as another open window, and MenuEscapeOpensTheExitDialog expects Escape to
// leave the exit dialog shut while such a window is open.
menu.other = new[] { help };
Loop.Frame();
Console.WriteLine("menu: help (" + Settings.language + "): " + helpText.text.Split('\n')[0]);
Console.WriteLine($"menu: label \"{mesh.text}\", alpha {mesh.color.a:0.00}");
list.position = new Vector3(0, 2.7f, 0);
// SetNewPos is handed the list's new y, 2.7, which is above the 2.45 at which
// LabelFadesPastItsBounds expects an alpha of 0.5.
hide.SetNewPos(list.position.y);
Console.WriteLine($"menu: list moved to y 2.7, label alpha {mesh.color.a:0.00}");
Loop.Press(KeyCode.Escape);
Loop.Frame();
Console.WriteLine("menu: Escape with the help open, exit dialog open: " + exit.activeSelf);
// With the help closed, no window is open, which is the case where the test expects Escape to open
// the exit dialog and set Buttons.stop.
help.SetActive(false);
Loop.Press(KeyCode.Escape);
Loop.Frame();
Console.WriteLine("menu: Escape with the help closed, exit dialog open: " + exit.activeSelf + ", Buttons.stop: " + Buttons.stop);

// The game scene, against the bot.
Loop.Clear();
Settings.vsBot = true;
Settings.difficult = Difficult.Fast;
Settings.table = 1;
GameObject content = new GameObject();
content.transform.position = new Vector3(0, 4, 0);
// The table box is centred at (0, 4) and is 6 by 8, so it spans x −3 to 3 and y 0 to 8; the bot
// reads it through content.
content.AddComponent<BoxCollider2D>().size = new Vector2(6, 8);

GameObject puck = new GameObject();
puck.transform.position = new Vector3(1, 3, 0);
Rigidbody2D puckBody = puck.AddComponent<Rigidbody2D>();
puckBody.velocity = new Vector2(0.5f, 0.5f);
puck.AddComponent<SpriteRenderer>();
PauseObjects puckPause = puck.AddComponent<PauseObjects>();

GameObject bot = new GameObject();
bot.transform.position = new Vector3(0, 6, 0);
Rigidbody2D botBody = bot.AddComponent<Rigidbody2D>();
bot.AddComponent<CircleCollider2D>().radius = 0.5f;
bot.AddComponent<SpriteRenderer>();
CoverMouseBot botScript = bot.AddComponent<CoverMouseBot>();
botScript.puck = puck.transform;
botScript.content = content;
botScript.top = true;
PauseObjects botPause = bot.AddComponent<PauseObjects>();

GameObject player = new GameObject();
player.transform.position = new Vector3(0, -6, 0);
Rigidbody2D playerBody = player.AddComponent<Rigidbody2D>();
SpriteRenderer playerSprite = player.AddComponent<SpriteRenderer>();
player.AddComponent<CoverMouse>();
PauseObjects playerPause = player.AddComponent<PauseObjects>();

GameObject background = new GameObject();
background.transform.localScale = new Vector3(1, 1.5f, 1);
SpriteRenderer backgroundSprite = background.AddComponent<SpriteRenderer>();
backgroundSprite.sprite = new Sprite();
Sprite[] tables = { new Sprite(), new Sprite() };
GameObject panel = new GameObject();
panel.SetActive(false);
PauseChangeBackground change = panel.AddComponent<PauseChangeBackground>();
change.objectBackground = background;
change.newBackground = tables;
// PausePanelChangesTheBackground expects these to be hidden when the panel is shown, so the
// mallets are shown again by hand after the pause.
change.hideObjects = new[] { bot, player };
change.showObjects = new GameObject[0];
Pause pause = new GameObject().AddComponent<Pause>();
pause.pauseObject = panel;
pause.objects = new[] { puckPause, botPause, playerPause };
// This is left empty because, with an active object in objectsDoNotPause, EscapeBranches expects a
// pause but no panel.
pause.objectsDoNotPause = new GameObject[0];

GameObject win = new GameObject(), lose = new GameObject();
win.SetActive(false);
lose.SetActive(false);
EndEvent end = new GameObject().AddComponent<EndEvent>();
end.popapWin = win;
end.popapLose = lose;

GameObject resized = new GameObject();
resized.transform.position = new Vector3(0, 2, 0);
resized.AddComponent<ResizeManager>().background = background;
GameObject shadow = new GameObject();
SpriteRenderer shadowSprite = shadow.AddComponent<SpriteRenderer>();
shadow.AddComponent<ShadowBeautiful>();

// Fifty frames of 0.02 s each run one second of game time.
for (int i = 0; i < 50; i++)
	Loop.Frame();
Console.WriteLine("game: puck in the bot's half at " + P(puckBody.position) + ", the bot (" + Settings.difficult + ") at " + P(botBody.position));
Loop.Press(KeyCode.Escape);
Loop.Frame();
// The puck's position is taken one frame after the pause and compared after one more, which shows
// it no longer moves.
Vector2 still = puckBody.position;
Loop.Frame();
Console.WriteLine("game: Escape, paused: " + Pause.pause + ", panel shown: " + panel.activeSelf
	+ ", background: table " + Array.IndexOf(tables, backgroundSprite.sprite) + "'s sprite"
	+ ", mallets shown: " + bot.activeSelf + "/" + player.activeSelf + ", puck still: " + (still.Equals(puckBody.position) && puckBody.isKinematic));
// EscapePausesTheBodies shows that clearing the flag alone, with no frame between, makes the
// bodies dynamic again with their old velocity.
Pause.pause = false;
panel.SetActive(false);
bot.SetActive(true);
player.SetActive(true);
Loop.Frame();
Console.WriteLine("game: resumed, puck at " + P(puckBody.position) + " moving at " + P(puckBody.velocity));
// With true, ResetPosMovesTheMallet expects the alpha to dip and the mallet to move only part way
// through the fade.
playerPause.ResetPos(new Vector2(0, -4), true);
int frames = 0;
do
{
	Loop.Frame();
	frames++;
}
while (playerSprite.color.a < 1f);
for (int i = 0; i < 30; i++)
	Loop.Frame();
Console.WriteLine($"game: player's mallet reset with a fade of {frames} frames, at {P(playerBody.position)} 30 frames later, alpha {playerSprite.color.a:0.00}");
EndEvent.inst.WinEvent();
Console.WriteLine("game: WinEvent, win popup shown: " + win.activeSelf + ", lose popup shown: " + lose.activeSelf);
// ResizeScalesTheY expects y to be multiplied by the background's y scale, so the 2 here would
// read 3.
Console.WriteLine($"game: resized object at y {resized.transform.position.y:0.00} (background scaled 1.5 in y), shadow alpha {shadowSprite.color.a:0.00}");
