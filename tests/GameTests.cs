// Scenes are built by the example's builders; the engine's statics are shared, so one class runs in turn.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own ball, though the
    /// engine's statics stay shared.
    /// </summary>
    readonly MovePlayer player;

    /// <summary>
    /// Resets the shared scene and quit flag and deletes the prefs file, so every test starts with
    /// no stored best, then builds the GameMenu and the ball.
    /// </summary>
    public GameTests()
    {
        Engine.scene.Clear();
        Engine.quit = false;
        File.Delete("PlayerPrefs.txt");
        player = Program.Ball();
    }

    [Fact]
    public void BonusScoresStoresBestAndIsRemoved()
    {
        Bonus bonus = Program.Piece<Bonus>(60);
        // Runs Awake and Start on the new scripts before any contact is sent.
        Engine.Frame();
        // A contact with the bonus's own collider, not the ball's, must leave the score at 0 and
        // the bonus in the scene.
        bonus.gameObject.SendMessage("OnTriggerEnter2D", bonus.GetComponent<Collider2D>());
        Assert.Equal(0, player.currentBonus);
        Assert.Contains(bonus.gameObject, Engine.scene);

        Program.Contact(bonus, player);
        Assert.Equal("1", player.textBonus.text);
        // With the prefs file deleted the old best is 0, so the score of 1 is stored.
        Assert.Equal(1, PlayerPrefs.GetInt("HighScore"));
        Assert.DoesNotContain(bonus.gameObject, Engine.scene);
    }

    [Fact]
    public void ColorShifterGivesAnotherColour()
    {
        // Repeated because the new colour may be drawn at random; each round needs a fresh
        // shifter, as a touched one leaves the scene.
        for (int i = 0; i < 20; i++)
        {
            ColorShifter shifter = Program.Piece<ColorShifter>(90);
            Engine.Frame();
            int before = player.colorPlayer;
            Color shown = player.GetComponent<SpriteRenderer>().color;
            Program.Contact(shifter, player);
            Assert.NotEqual(before, player.colorPlayer);
            Assert.NotEqual(shown, player.GetComponent<SpriteRenderer>().color);
            Assert.DoesNotContain(shifter.gameObject, Engine.scene);
        }
    }

    [Fact]
    public void ColorShiftTableGivesEachNumberItsColour()
    {
        Color[] colors = new[] { 1, 2, 3, 4, 7 }.Select(n =>
        {
            player.colorPlayer = n;
            player.ColorShift();
            return player.GetComponent<SpriteRenderer>().color;
        }).ToArray();
        // Numbers 1 to 4 must give four different colours, and 7 must give the same colour as 1.
        Assert.Equal(4, colors.Take(4).Distinct().Count());
        Assert.Equal(colors[0], colors[4]);
    }

    [Fact]
    public void BarrierPassesOwnColourOnly()
    {
        CollisionBarrier[] segments = Program.Barrier(30);
        Engine.Frame();
        // Barrier gives index i the colour i + 1, so colorPlayer - 1 picks the ball's own segment
        // and colorPlayer % 4 another one: colour 4 gives index 0, which has colour 1.
        Program.Contact(segments[player.colorPlayer - 1], player);
        Assert.False(player.gameOver);
        Program.Contact(segments[player.colorPlayer % 4], player);
        Assert.True(player.gameOver);
    }

    [Fact]
    public void TrackPlacesTheNextStretch()
    {
        GenTrack trigger = Program.Track();
        trigger.transform.position = new Vector3(0, 100, 0);
        Program.Barrier(160);
        Program.Piece<Bonus>(160);
        var before = Engine.scene.ToList();
        Program.Contact(trigger, player);

        // Only objects added by the contact are listed; dropping "(Clone)" and a trailing colour
        // digit, then sorting by y and name, keeps the string independent of which segment was
        // cloned and of creation order.
        var placed = Engine.scene.Except(before).OrderBy(g => g.transform.position.y).ThenBy(g => g.name)
            .Select(g => g.name.Replace("(Clone)", "").TrimEnd('1', '2', '3', '4') + " " + g.transform.position.y);
        Assert.Equal("ColorShifter 190, Barrier 220, Bonus 220, GenTrack 220, ColorShifter 250, Barrier 280, Bonus 280, ColorShifter 310",
            string.Join(", ", placed));
        Assert.DoesNotContain(trigger.gameObject, Engine.scene);
    }

    [Fact]
    public void RotateBarrierTurnsAtItsSpeed()
    {
        CollisionBarrier[] segments = Program.Barrier(30);
        RotateBarrier still = segments[0].GetComponent<RotateBarrier>();
        RotateBarrier fast = segments[1].GetComponent<RotateBarrier>();
        fast.rotationSpeed = 100;
        Engine.Frame();
        // With the stub's fixed 0.02 s frame, a speed of 100 turns 2 degrees in one frame.
        Assert.Equal(1.4f, still.transform.rotation.eulerAngles.z, 3);
        Assert.Equal(2f, fast.transform.rotation.eulerAngles.z, 3);
    }

    [Fact]
    public void HighScoreShowsStoredBest()
    {
        // Stored before the menu is built, so the label's script can read it when the next frame
        // starts it.
        PlayerPrefs.SetInt("HighScore", 7);
        Program.Menu();
        Engine.Frame();
        Assert.Equal("7", Object.FindObjectOfType<HighScore>().highScore.text);
    }

    [Fact]
    public void ClickJumpsOnlyInPlay()
    {
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        // A frame first, so the ball's scripts have started before the click.
        Engine.Frame();
        Engine.Click();
        Engine.Frame();
        // One click gives 50, and a frame without a click keeps it, since the stub has no gravity.
        Assert.Equal(50f, body.velocity.y);
        Engine.Frame();
        Assert.Equal(50f, body.velocity.y);
        // Once the round has ended, a click must no longer change the velocity.
        GameMenu.Instance.OnEnd(false, 0, 0, 0);
        Engine.Click();
        Engine.Frame();
        Assert.Equal(50f, body.velocity.y);
    }

    [Fact]
    public void GameOverShowsTheEndPanel()
    {
        // A stored best of 3 is above the round's score of 1, so it must stay unchanged, and the
        // end panel shows both.
        PlayerPrefs.SetInt("HighScore", 3);
        Bonus bonus = Program.Piece<Bonus>(60);
        CollisionBarrier[] segments = Program.Barrier(30);
        Engine.Frame();
        Program.Contact(bonus, player);
        Program.Contact(segments[player.colorPlayer % 4], player);
        Engine.Frame();
        Assert.True(player.userPanel.activeSelf);
        Assert.False(player.textBonus.gameObject.activeSelf);
        Assert.Equal("You Score 1", player.textFinalScore.text);
        Assert.Equal("High Score 3", player.textHighScore.text);
        Assert.Equal(3, PlayerPrefs.GetInt("HighScore"));
        Assert.NotEqual(GameMenu.State.GamePlay, GameMenu.Instance.state);
    }

    [Fact]
    public void MenuWithNoBestAndExitDialogCancelsOrQuits()
    {
        MExit dialog = Program.Menu();
        Engine.Frame();
        Assert.Equal("0", Object.FindObjectOfType<HighScore>().highScore.text);
        Assert.Equal("Are you sure?", dialog.text.text);
        Assert.Equal(0.5f, dialog.back.GetComponent<MSprite>().alpha);
        // Cancel hides the dialog without quitting; confirm goes through the AdsManager stub,
        // whose exitAds interstitial sets Engine.quit.
        dialog.cancelBtn.gameObject.SendMessage("OnMouseUpAsButton");
        Assert.False(dialog.gameObject.activeSelf);
        Assert.False(Engine.quit);
        dialog.accessBtn.gameObject.SendMessage("OnMouseUpAsButton");
        Assert.True(AdsManager.Instance.exitAds);
        Assert.True(Engine.quit);
    }
}
