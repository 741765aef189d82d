using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the saved best score once at start; PlayerPrefs.GetInt gives 0 before any score was saved.
/// </summary>
public class HighScore : MonoBehaviour
{
    //Создаём объект типа текст для вывода информации на экран
    public Text highScore;
    //Задаём переменную для очков типа int
    private int score;

    // Use this for initialization
    void Start()
    {
        //Присваиваем переменной score значение таблицы лидеров
        score = PlayerPrefs.GetInt("HighScore");
        //Выводим значение таблицы лидеров на экран
        highScore.text = "" + score;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
