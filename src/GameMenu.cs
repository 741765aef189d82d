using UnityEngine;

public class GameMenu : MonoBehaviour
{
    public enum State { GamePlay, GameOver }

    public static GameMenu Instance;

    // The game scene opens in play.
    public State state = State.GamePlay;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Ends the round; MovePlayer shows the end panel itself.
    /// </summary>
    public void OnEnd(bool win, int score, int bonus, int stars)
    {
        state = State.GameOver;
    }
}
