/*
 * Keeps the coin count and a best record, loaded from the PlayerPrefs key MaxRecord with a default
 * of 0. The record is saved whenever the count passes it.
 */
using UnityEngine;

public class puntos : MonoBehaviour
{
    public int TCoins;
    public int maxrecord;
    void Start()
    {
        maxrecord = PlayerPrefs.GetInt("MaxRecord", 0);
        Debug.Log(maxrecord);
    }

    void Update()
    {

        if (TCoins > maxrecord)
        {
            maxrecord = TCoins;
            PlayerPrefs.SetInt("MaxRecord", maxrecord);
            Debug.Log(maxrecord);

        }
    }
}
