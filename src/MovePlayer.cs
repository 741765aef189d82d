using UnityEngine;
using UnityEngine.UI;

public class MovePlayer : MonoBehaviour
{

    public  int colorPlayer;
    private int colorPlayerCheck;

    public bool gameOver;

    #region Bonus and highscore - variables

    //Создаём объект типа текст
    public Text textBonus;
    //Задаём переменную для очков бонуса
    public int currentBonus;
    //Создаем объект окончания уровня
    public GameObject userPanel;
    //Окончательная сумма бонусов
    public Text textFinalScore;
    //Таблица лидеров
    public Text textHighScore;
    //Максимальный бонус (будет присваиваться из Unity3d внутренних значений игры)
    private int highScore;

    #endregion

    private void Awake()
    {
        // The stored best is loaded before any pickup, so BonusUpdate compares against it from the
        // first bonus.
        highScore = PlayerPrefs.GetInt("HighScore");
    }

    // Use this for initialization
    void Start()
    {
        gameOver = false;
        // Every run starts with a random colour from 1 to 4.
        ColorShifting();
    }

    // Update is called once per frame
    void Update()
    {

        // Jumping and the game-over screen are handled only in the GamePlay state.
        if (GameMenu.Instance.state != GameMenu.State.GamePlay)
            return;

        //Move: Up - ClickMouse
        if (Input.GetMouseButtonDown(0))
            GetComponent<Rigidbody2D>().AddForce(Vector2.up * 50f, ForceMode2D.Impulse);

        // While gameOver stays set and the state is still GamePlay, this block repeats every
        // frame.
        if (gameOver == true)
        {
            GameMenu.Instance.OnEnd(false, 0, 0, 0);
            userPanel.gameObject.SetActive(true);
            textBonus.gameObject.SetActive(false);
            textFinalScore.gameObject.SetActive(true);
            textFinalScore.text = "You Score " + currentBonus;
            textHighScore.gameObject.SetActive(true);
            textHighScore.text = "High Score " + highScore;
        }
    }

    /// <summary>
    /// The best score is saved as soon as it is beaten, so it persists even if the run never
    /// reaches game over.
    /// </summary>
    public void BonusUpdate()
    {
        //Увеличиваем счёт на 1
        currentBonus++;
        //Записываем значение в поле
        textBonus.text = "" + currentBonus;

        //Если бонус больше, чем highscore
        if (currentBonus > highScore)
        {
            //Сохранение суммы бонусов
            PlayerPrefs.SetInt("HighScore", currentBonus);
            //Получаем значение суммы бонусов
            highScore = PlayerPrefs.GetInt("HighScore");
        }
    }

    public void ColorShifting()
    {
        // The integer Random.Range excludes its upper bound, giving 1 to 4.
        colorPlayerCheck = Random.Range(1, 5);

        if (colorPlayerCheck != colorPlayer)
        {
            colorPlayer = colorPlayerCheck;
            ColorShift();
        }
        else
        {
            // This retries until the colour differs from the current one; each attempt repeats it
            // with a chance of one in four.
            ColorShifting();
        }
    }



    /// <summary>
    /// Colour numbers here must match the colorOfBarrier values on barriers; unknown numbers show
    /// the same colour as 1.
    /// </summary>
    public void ColorShift()
    {
        //Меняет цвет шарика/игрока
        switch (colorPlayer)
        {
            case 1:
                GetComponent<SpriteRenderer>().color = new Color(0f, 0.553f, 0.553f);
                break;
            case 2:
                GetComponent<SpriteRenderer>().color = new Color(0.922f, 0.922f, 0f);
                break;
            case 3:
                GetComponent<SpriteRenderer>().color = new Color(0.922f, 0.420f, 0f);
                break;
            case 4:
                GetComponent<SpriteRenderer>().color = new Color(0.408f, 0.031f, 0.616f);
                break;
            default:
                GetComponent<SpriteRenderer>().color = new Color(0f, 0.553f, 0.553f);
                break;
        }
    }

}
