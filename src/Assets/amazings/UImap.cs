using UnityEngine;
using UnityEngine.UI;

public class UImap : MonoBehaviour
{
    int x;
    public Text MScore;
    public Text score;
    private int Maxscore;
    public puntos Puntos;
    void Start()
    {
        Puntos = FindObjectOfType<puntos>();
    }

    void Update()
    {
        Maxscore = Puntos.maxrecord;
        x = Puntos.TCoins;
        score.text = x.ToString();
        MScore.text = Maxscore.ToString();
    }
}
