// The start: does the engine's part. It builds the game scene and the menu scene as the editor would,
// with no art, runs frames, presses the mouse and reports the ball's contacts as Unity sends them.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static System.Console;

public static class Program
{
    // The GameMenu and the ball on layer "Player", with MovePlayer's texts and its inactive user panel.
    public static MovePlayer Ball()
    {
        new GameObject("GameMenu").AddComponent<GameMenu>();
        GameObject ball = new GameObject("Ball") { layer = LayerMask.NameToLayer("Player") };
        ball.AddComponent<SpriteRenderer>();
        ball.AddComponent<Rigidbody2D>();
        ball.AddComponent<Collider2D>();
        MovePlayer player = ball.AddComponent<MovePlayer>();
        player.textBonus = new GameObject("TextBonus").AddComponent<Text>();
        player.textFinalScore = new GameObject("TextFinalScore").AddComponent<Text>();
        player.textHighScore = new GameObject("TextHighScore").AddComponent<Text>();
        player.userPanel = new GameObject("UserPanel");
        player.userPanel.SetActive(false);
        return player;
    }

    // An object at y with a trigger collider and the script T; a prefab is kept inactive.
    public static T Piece<T>(float y, bool prefab = false) where T : Component, new()
    {
        GameObject piece = new GameObject(typeof(T).Name);
        piece.transform.position = new Vector3(0, y, 0);
        piece.AddComponent<Collider2D>();
        piece.SetActive(!prefab);
        return piece.AddComponent<T>();
    }

    // A barrier's four segments, of colours 1 to 4.
    public static CollisionBarrier[] Barrier(float y, bool prefab = false) => Enumerable.Range(1, 4).Select(color =>
    {
        CollisionBarrier segment = Piece<CollisionBarrier>(y, prefab);
        segment.gameObject.name = "Barrier" + color;
        segment.colorOfBarrier = color;
        segment.gameObject.AddComponent<RotateBarrier>();
        return segment;
    }).ToArray();

    // The level's GenTrack trigger at y 0, wired to the prefabs.
    public static GenTrack Track()
    {
        GenTrack prefab = Piece<GenTrack>(0, true);
        prefab.prefabBarrier = Barrier(0, true).Select(segment => segment.gameObject).ToArray();
        prefab.prefabBonus = Piece<Bonus>(0, true).gameObject;
        prefab.prefabColorShifter = Piece<ColorShifter>(0, true).gameObject;
        prefab.prefabSpawnerTrigger = prefab.gameObject;
        return Object.Instantiate(prefab.gameObject, new Vector3(0, 0, 0), prefab.transform.rotation).GetComponent<GenTrack>();
    }

    // The menu: the best score's label and the exit dialog with its buttons, question and backdrop.
    public static MExit Menu()
    {
        new GameObject("HighScore").AddComponent<HighScore>().highScore = new GameObject("Label").AddComponent<Text>();
        MExit dialog = new GameObject("ExitDialog").AddComponent<MExit>();
        dialog.accessBtn = new GameObject("Confirm").AddComponent<MButton>();
        dialog.cancelBtn = new GameObject("Cancel").AddComponent<MButton>();
        dialog.text = new GameObject("Question").AddComponent<MLabel>();
        dialog.back = new GameObject("Back");
        dialog.back.AddComponent<SpriteRenderer>();
        dialog.back.AddComponent<MSprite>();
        return dialog;
    }

    // Unity's physics reports a contact to the touched object with the ball's collider.
    public static void Contact(Component touched, MovePlayer player)
    {
        touched.gameObject.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
    }

    static void Main()
    {
        MovePlayer player = Ball();
        CollisionBarrier[] first = Barrier(30);
        GenTrack trigger = Track();
        Engine.Frame();
        WriteLine("1. First frame: ball colour " + player.colorPlayer);
        Engine.Click();
        Engine.Frame();
        WriteLine("2. Click: upward velocity " + player.GetComponent<Rigidbody2D>().velocity.y);
        var before = Engine.scene.ToList();
        Contact(trigger, player);
        foreach (GameObject placed in Engine.scene.Except(before))
            WriteLine("3. Placed " + placed.name + " at y " + placed.transform.position.y);
        Contact(Object.FindObjectOfType<Bonus>(), player);
        WriteLine("4. Bonus: score " + player.textBonus.text);
        Contact(Object.FindObjectOfType<ColorShifter>(), player);
        WriteLine("5. Colour shifter: ball colour " + player.colorPlayer);
        for (int i = 0; i < 50; i++)
            Engine.Frame();
        WriteLine("6. Barrier angle " + first[0].transform.rotation.eulerAngles.z);
        Contact(first[player.colorPlayer - 1], player);
        WriteLine("7. Own colour: game over " + player.gameOver);
        Contact(first[player.colorPlayer % 4], player);
        Engine.Frame();
        WriteLine("   Other colour: " + player.textFinalScore.text + ", " + player.textHighScore.text);

        Engine.scene.Clear();
        MExit dialog = Menu();
        Engine.Frame();
        WriteLine("Menu: best score " + Object.FindObjectOfType<HighScore>().highScore.text + "; dialog: "
            + dialog.text.text + "; backdrop alpha " + dialog.back.GetComponent<MSprite>().alpha);
        dialog.cancelBtn.gameObject.SendMessage("OnMouseUpAsButton");
        WriteLine("Cancel: dialog shown " + dialog.gameObject.activeSelf + ", quit " + Engine.quit);
        dialog.gameObject.SetActive(true);
        dialog.accessBtn.gameObject.SendMessage("OnMouseUpAsButton");
        WriteLine("Confirm: quit " + Engine.quit);
    }
}
