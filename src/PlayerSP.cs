/*
 * Works like Player without networking, for a bar facing a BossSP component on Player2_Healthbar.
 * Each frame it copies health into the slider, clamps health to 50, decides between a tie and a
 * loss, and updates both shield icons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerSP : MonoBehaviour
{

    public GameObject Slider;

    public int health = 50;
    public GameObject winloose;

    public bool player1Shield;
    public bool player2Shield;



    // Start is called before the first frame update
    void Start()
    {
        Time.timeScale = 1;
       
    }

    // Update is called once per frame
    void Update() {

        Slider.GetComponent<Slider>().value = health;

        if (health > 50) {
            health = 50;
        }
        
        // If both sides are at 0 or below in the same frame, the tie panel is shown instead of a
        // loss. This check must come before the plain loss branch below.
        if (health <= 0 && GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().health <= 0)
        {
            winloose.SetActive(true);
            winloose.transform.Find("Win").gameObject.SetActive(false);
            winloose.transform.Find("Loose").gameObject.SetActive(false);
            winloose.transform.Find("Tie").gameObject.SetActive(true);
            Time.timeScale = 0;
        }
        
        else if (health <= 0) {
            EnemyWin();
        }
        if (GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().player1Shield == true) {
            GameObject.Find("Shield1").GetComponent<Image>().enabled = true;
        }
        else {
            GameObject.Find("Shield1").GetComponent<Image>().enabled = false;
        }

        if (GameObject.Find("Player2_Healthbar").GetComponent<BossSP>().player2Shield == true) {
            GameObject.Find("Shield2").GetComponent<Image>().enabled = true;
        }
        else {
            GameObject.Find("Shield2").GetComponent<Image>().enabled = false;
        }
        
    }

    IEnumerator Poisoned() {
        yield return new WaitForSeconds(1f);
    }


    /// <summary>
    /// Shows the loss panel and sets ChestSP.turn to 0. It also disables the ChestSP component on
    /// the Empty object, then freezes time by setting Time.timeScale to 0.
    /// </summary>
    public void EnemyWin()  {
        
        winloose.SetActive(true);
        ChestSP.turn = 0;
        winloose.transform.Find("Win").gameObject.SetActive(false);
        winloose.transform.Find("Loose").gameObject.SetActive(true);
        winloose.transform.Find("Tie").gameObject.SetActive(false);
        GameObject.Find("Empty").GetComponent<ChestSP>().enabled = false;
        Time.timeScale = 0;
    }

}
