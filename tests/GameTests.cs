using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	public GameTests()
	{
		Loop.Clear();
		if (Pause.pause)
			Pause.pause = false;
		Puck.start = false;
		Buttons.stop = false;
		Settings.vsBot = true;
	}

	/// <summary>
	/// An active object at (x, y) with a body and a sprite; its velocity starts at zero, so a frame
	/// leaves it in place unless a script moves it.
	/// </summary>
	private static GameObject Body(float x, float y)
	{
		GameObject g = new GameObject();
		g.transform.position = new Vector3(x, y, 0);
		g.AddComponent<Rigidbody2D>();
		g.AddComponent<SpriteRenderer>();
		return g;
	}

	// The bot at (0, 5) in the top half, its table's box centred at (0, 4), 6 by 8; the puck at (x, y).
	private static Rigidbody2D Bot(float x, float y, Difficult difficult)
	{
		Settings.difficult = difficult;
		GameObject content = new GameObject();
		content.transform.position = new Vector3(0, 4, 0);
		content.AddComponent<BoxCollider2D>().size = new Vector2(6, 8);
		GameObject bot = Body(0, 5);
		bot.AddComponent<CircleCollider2D>().radius = 0.5f;
		CoverMouseBot script = bot.AddComponent<CoverMouseBot>();
		script.puck = Body(x, y).transform;
		script.content = content;
		script.top = true;
		return bot.GetComponent<Rigidbody2D>();
	}

	/// <summary>
	/// The panel may be null, as in BotRules, and objectsDoNotPause starts empty.
	/// </summary>
	private static Pause NewPause(GameObject panel, params PauseObjects[] objects)
	{
		Pause pause = new GameObject().AddComponent<Pause>();
		pause.pauseObject = panel;
		pause.objects = objects;
		pause.objectsDoNotPause = new GameObject[0];
		return pause;
	}

	private static GameObject Inactive()
	{
		GameObject g = new GameObject();
		g.SetActive(false);
		return g;
	}

	[Fact]
	public void BotMovesTowardThePuckInItsBoxAtItsSpeed()
	{
		// The expected velocity is 12 times the offset from the bot at (0, 5) to the puck at (1,
		// 3): 12·(1, −2) = (12, −24).
		Rigidbody2D bot = Bot(1, 3, Difficult.Fast);
		Loop.Frame();
		Assert.Equal(new Vector2(12, -24), bot.velocity);
	}

	[Fact]
	public void BotRules()
	{
		// With vsBot off, one frame leaves the script disabled and the bot where it started.
		Settings.vsBot = false;
		Rigidbody2D bot = Bot(1, 3, Difficult.Fast);
		Loop.Frame();
		Assert.False(bot.GetComponent<CoverMouseBot>().enabled);
		Assert.Equal(new Vector2(0, 5), bot.position);

		Loop.Clear();
		Settings.vsBot = true;
		// Puck.start and Pause.pause each hold the bot at zero velocity, and both are cleared for
		// the cases that follow.
		Puck.start = true;
		bot = Bot(1, 3, Difficult.Fast);
		NewPause(null);
		Loop.Frame();
		Assert.Equal(Vector2.zero, bot.velocity);
		Puck.start = false;
		Pause.pause = true;
		Loop.Frame();
		Assert.Equal(Vector2.zero, bot.velocity);
		Pause.pause = false;

		Loop.Clear();
		bot = Bot(2.9f, 7.5f, Difficult.Slow);
		Loop.Frame();
		Assert.Equal(new Vector2(0, 4), bot.velocity);

		Loop.Clear();
		bot = Bot(1, -3, Difficult.Medium);
		Loop.Frame();
		// The Medium values are written as 8 times an offset: x is 8·(1 − 0.5/4) = 7 and y is 8·(4
		// + sin 0.005 − 5), about −7.96, compared to four places.
		Assert.Equal(8 * (1 - 0.5f / 4), bot.velocity.x, 4);
		Assert.Equal(8 * (4 + Mathf.Sin(0.005f) - 5), bot.velocity.y, 4);
	}

	[Fact]
	public void EndEventShowsItsPopup()
	{
		EndEvent end = new GameObject().AddComponent<EndEvent>();
		end.popapWin = Inactive();
		end.popapLose = Inactive();
		Loop.Frame();
		EndEvent.inst.WinEvent();
		Assert.True(end.popapWin.activeSelf);
		Assert.False(end.popapLose.activeSelf);
		EndEvent.inst.LoseEvent();
		Assert.True(end.popapLose.activeSelf);
	}

	[Theory]
	[InlineData(Language.French, "Air Hockey est un jeu")]
	[InlineData(Language.English, "Airhockey is a two players game.")]
	public void HelpShowsTheLanguagesText(Language language, string start)
	{
		Settings.language = language;
		GameObject help = new GameObject();
		help.AddComponent<HelpManager>().text = help.AddComponent<Text>();
		Loop.Frame();
		Assert.StartsWith(start, help.GetComponent<Text>().text);
	}

	[Fact]
	public void LabelFadesPastItsBounds()
	{
		GameObject label = new GameObject();
		label.transform.parent = new GameObject().transform;
		TextMesh mesh = label.AddComponent<TextMesh>();
		mesh.text = "Level";
		HideTextManager hide = label.AddComponent<HideTextManager>();
		hide.number = 2;
		Loop.Frame();
		// After one frame the label reads "Level 2 ", with the number and a space appended, at
		// full alpha.
		Assert.Equal("Level 2 ", mesh.text);
		Assert.Equal(1f, mesh.color.a);
		hide.SetNewPos(2.45f);
		// SetNewPos gives an alpha of 0.5 at 2.45 above and at −2.35 below, and 0 at −4.
		Assert.Equal(0.5f, mesh.color.a, 3);
		hide.SetNewPos(-2.35f);
		Assert.Equal(0.5f, mesh.color.a, 3);
		hide.SetNewPos(-4);
		Assert.Equal(0f, mesh.color.a);
	}

	/// <summary>
	/// Escape opens the exit dialog and sets Buttons.stop only in the first row, where neither the
	/// other window nor the dialog is open; a dialog that is already open stays open.
	/// </summary>
	[Theory]
	[InlineData(false, false, true)]
	[InlineData(true, false, false)]
	[InlineData(false, true, false)]
	public void MenuEscapeOpensTheExitDialog(bool otherOpen, bool exitOpen, bool opens)
	{
		Menu menu = new GameObject().AddComponent<Menu>();
		menu.exit = new GameObject();
		menu.exit.SetActive(exitOpen);
		menu.other = new[] { new GameObject() };
		menu.other[0].SetActive(otherOpen);
		Loop.Frame();
		Loop.Press(KeyCode.Escape);
		Loop.Frame();
		Assert.Equal(opens || exitOpen, menu.exit.activeSelf);
		Assert.Equal(opens, Buttons.stop);
	}

	[Fact]
	public void EscapePausesTheBodies()
	{
		GameObject puck = Body(0, 0);
		Rigidbody2D body = puck.GetComponent<Rigidbody2D>();
		body.velocity = new Vector2(1, 2);
		GameObject panel = Inactive();
		NewPause(panel, puck.AddComponent<PauseObjects>());
		Loop.Frame();
		Loop.Press(KeyCode.Escape);
		Loop.Frame();
		// The position is read after the pausing frame and compared after one more, so any
		// movement in that frame fails the test.
		Vector2 still = body.position;
		Loop.Frame();
		Assert.True(Pause.pause);
		Assert.True(panel.activeSelf);
		Assert.True(body.isKinematic);
		Assert.Equal(still, body.position);
		Pause.pause = false;
		Assert.False(body.isKinematic);
		Assert.Equal(new Vector2(1, 2), body.velocity);
	}

	[Fact]
	public void EscapeBranches()
	{
		// An active object in objectsDoNotPause lets Escape pause while the panel stays hidden,
		// and a panel that is already active keeps Escape from pausing.
		GameObject panel = Inactive();
		NewPause(panel).objectsDoNotPause = new[] { new GameObject() };
		Loop.Frame();
		Loop.Press(KeyCode.Escape);
		Loop.Frame();
		Assert.True(Pause.pause);
		Assert.False(panel.activeSelf);

		Loop.Clear();
		NewPause(new GameObject());
		Loop.Frame();
		Loop.Press(KeyCode.Escape);
		Loop.Frame();
		Assert.False(Pause.pause);
	}

	[Fact]
	public void PausePanelChangesTheBackground()
	{
		Settings.table = 1;
		GameObject background = Body(0, 0);
		GameObject panel = Inactive();
		PauseChangeBackground change = panel.AddComponent<PauseChangeBackground>();
		change.objectBackground = background;
		change.newBackground = new[] { new Sprite(), new Sprite() };
		change.hideObjects = new[] { new GameObject() };
		change.showObjects = new[] { Inactive() };
		// This frame skips the inactive panel; SetActive(true) then sends Awake and OnEnable, and
		// with table 1 the test expects the second sprite.
		Loop.Frame();
		panel.SetActive(true);
		Assert.Same(change.newBackground[1], background.GetComponent<SpriteRenderer>().sprite);
		Assert.False(change.hideObjects[0].activeSelf);
		Assert.True(change.showObjects[0].activeSelf);
	}

	[Fact]
	public void ResetPosMovesTheMallet()
	{
		GameObject mallet = Body(0, -6);
		mallet.AddComponent<CoverMouse>();
		PauseObjects reset = mallet.AddComponent<PauseObjects>();
		Rigidbody2D body = mallet.GetComponent<Rigidbody2D>();
		SpriteRenderer sprite = mallet.GetComponent<SpriteRenderer>();
		Loop.Frame();
		body.velocity = new Vector2(3, 3);
		sprite.color = new Color(1, 1, 1, 0.5f);
		reset.ResetPos(new Vector2(1, -4), false);
		Assert.Equal(new Vector2(1, -4), body.position);
		Assert.Equal(Vector2.zero, body.velocity);
		Assert.Equal(Color.white, sprite.color);
		Loop.Frame();
		// Staying put after a frame means CoverMouse's target moved too; with the old target (0,
		// −6), the pull of 8·(−1, −2) would shift the mallet by (−0.16, −0.32) in one frame.
		Assert.Equal(new Vector2(1, -4), body.position);

		// With the fade the mallet stays put for 10 frames while the alpha falls, has moved by
		// frame 30, and by frame 100 is opaque at y −6.
		reset.ResetPos(new Vector2(0, -6), true);
		for (int i = 0; i < 10; i++)
			Loop.Frame();
		Assert.InRange(sprite.color.a, 0.4f, 0.7f);
		Assert.Equal(new Vector2(1, -4), body.position);
		for (int i = 0; i < 20; i++)
			Loop.Frame();
		Assert.InRange(sprite.color.a, 0.1f, 0.4f);
		Assert.Equal(new Vector2(0, -6), body.position);
		for (int i = 0; i < 70; i++)
			Loop.Frame();
		Assert.Equal(Color.white, sprite.color);
		Assert.Equal(-6f, body.position.y, 3);
	}

	[Fact]
	public void ResizeScalesTheY()
	{
		GameObject background = new GameObject();
		background.transform.localScale = new Vector3(1, 2, 1);
		GameObject g = Body(0, 1.5f);
		g.AddComponent<ResizeManager>().background = background;
		Loop.Frame();
		Assert.Equal(3f, g.transform.position.y);
	}

	[Fact]
	public void ShadowAlphaFallsAndRises()
	{
		SpriteRenderer sprite = Body(0, 0).AddComponent<ShadowBeautiful>().GetComponent<SpriteRenderer>();
		float low = 1;
		for (int i = 0; i < 70; i++)
		{
			Loop.Frame();
			// Over 70 frames the alpha stays between 0.3 and 1, dips below 0.35 and ends above
			// 0.5.
			Assert.InRange(sprite.color.a, 0.3f, 1f);
			low = System.Math.Min(low, sprite.color.a);
		}
		Assert.True(low < 0.35f);
		Assert.True(sprite.color.a > 0.5f);
	}
}
