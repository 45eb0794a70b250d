/*
 * Holds flags that UI press and release callbacks set, which playercontroler and Gameover poll
 * each frame, and loads the menu, settings and game scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class button : MonoBehaviour
{
    /// <summary>
    /// Static, so the value set by ContrDivOn or ContrTogetherOn is kept through the Menu scene
    /// load that follows.
    /// </summary>
    public static bool Controls = true;
    public bool Derecha = false;
    public bool izquierda = false;
    public bool arriba = false;
    public bool abajo = false;
    public bool play = false;
    public bool reintentar = false;
   
    void Start()
    {
    }

    void Update()
    {
        // playup only raises the flag. The scene load happens here in Update, after the flag is
        // cleared.
        if(play == true)
        {
            play = false;
            iniciar();
        }
    }

    /// <summary>
    /// Each direction has an on method and an off method, so its flag stays true from press to
    /// release.
    /// </summary>
    public void right()
    {
        Derecha=true;
    }
    public void left()
    {
        izquierda=true;
    }
    public void down() {
        abajo=true;
    }
    public void up()
    {
        arriba=true;
    }
    public void rightoff()
    {
        Derecha=false;
    }
    public void leftoff()
    {
        izquierda=false;
    }
    public void downoff()
    {
        abajo=false;
    }
    public void upoff() {
        arriba=false;
    }
    public void buttonUp()
    {
        reintentar = false;
    }
    public void buttondown()
    {
        reintentar=true;
    }
    public void playup()
    {
        play = true;
        Debug.Log("play");
    }
    public void ContrDivOn()
    {
        Controls = false;
        Debug.Log(Controls);
        SceneManager.LoadScene("Menu");
    }
    public void ContrTogetherOn()
    {
        Controls = true;
        Debug.Log(Controls);
        SceneManager.LoadScene("Menu");
    }
    public void SettingOn()
    {
        SceneManager.LoadScene("Settings");
    }
    void iniciar()
    {
        SceneManager.LoadScene("SampleScene");
    }
}
