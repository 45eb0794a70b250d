/*
 * Reloads a scene once the player's lives read zero and either the up flag or the retry flag on
 * the button component is set, checking both every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Gameover : MonoBehaviour
{
    public button var;
    private bool boton;
    public int ClearFlag;
    public int PlayerLives = 1;
    private bool Cts = false;
    public playercontroler screen;
    public button RetryButton;
    void Start()
    {
        screen = FindObjectOfType<playercontroler>();
        var = FindObjectOfType<button>();
        RetryButton = FindObjectOfType<button>();
    }

    void Update()
    {
        boton = var.arriba || RetryButton.reintentar;
        // player_live is copied from playercontroler each frame; that class sets it to 0 when a
        // car hits.
        PlayerLives = screen.player_live;
        Cts = false;

        if (PlayerLives == 0 && boton)
        {
            if(Cts == false)
            {
                SceneManager.LoadScene("Samplescene");

            }
            else
            {
                SceneManager.LoadScene("GameC2");

            }
        }
    }
}
