/*
 * Each frame, writes the current coin count and the stored best record from puntos into two Text
 * fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class UImap : MonoBehaviour
{
    public Text MScore;
    public Text score;
    public puntos Puntos;
    void Start()
    {
        Puntos = FindObjectOfType<puntos>();
    }

    void Update()
    {
        score.text = Puntos.TCoins.ToString();
        MScore.text = Puntos.maxrecord.ToString();
    }
}
