using UnityEngine;

public class Reintentar : MonoBehaviour
{
    public GameObject BR;
    public playercontroler retry;
    private int x;
    // Start is called before the first frame update
    void Start()
    {
        retry = FindObjectOfType<playercontroler>();
    }

    // Update is called once per frame
    void Update()
    {
        x = retry.player_live;
        if (x == 1) 
        {
            BR.SetActive(false);
        }
        else
        {
            BR.SetActive(true);
        }
    }
}
