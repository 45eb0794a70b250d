/*
 * Fills a UI image in step with elapsed play time, which counts only while the player is alive and
 * wraps after 60 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProgressBar : MonoBehaviour
{
    private float timer;
    public int barraTotal;
    public float timeAcually;
    public Image barraImagen;
    public playercontroler live;
    void Start()
    {
        live = FindObjectOfType<playercontroler>();
        timeAcually = 0;
    }

    void Update()
    {
        if (live.player_live == 1)
        {
            timer += Time.deltaTime;
            timeAcually = timer;

        }
        if (timer >= 60)
        {
            timer = 0;
        }

        // With barraTotal 60 and 30 seconds counted, fillAmount is 0.5.
        barraImagen.fillAmount = timeAcually / barraTotal;
    }
}
