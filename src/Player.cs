/*
 * Each health bar carries a Player component. Every frame it copies health into a slider, clamps
 * health to at most 50 and checks for defeat. When a bar reaches 0, it is reset to 1. On the
 * client that plays that bar (master for Player1_Healthbar, the other client for
 * Player2_Healthbar), that client shows the loss panel, sends EnemyWin to the opponent and freezes
 * time. InventorySlot writes health and both shield flags directly on each client.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Player : Photon.MonoBehaviour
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
    [PunRPC]
    void Update() {

        // The slider is updated before the clamp, so a value above 50 set by an item is shown for
        // one frame.
        Slider.GetComponent<Slider>().value = health;

        if (health > 50) {
            health = 50;
        }

        if (health <= 0) {
            // Resetting health to 1 keeps this branch from firing again on later frames. On the
            // client that does not play this bar, the bar is reset too, but nothing is shown until
            // the EnemyWin RPC arrives.
            health = 1;
            
            if (gameObject.name == "Player1_Healthbar" && PhotonNetwork.player.IsMasterClient == true) {
                
                winloose.SetActive(true);
                GameObject.Find("Loose").SetActive(true);
                GameObject.Find("Win").SetActive(false);
                photonView.RPC("EnemyWin", PhotonTargets.Others);
                Time.timeScale = 0;
            }
           
            
           
            
            else if (gameObject.name == "Player2_Healthbar" && PhotonNetwork.player.IsMasterClient == false) {
                
                
                winloose.SetActive(true);
                GameObject.Find("Loose").SetActive(true);
                GameObject.Find("Win").SetActive(false);
                photonView.RPC("EnemyWin", PhotonTargets.Others);
                Time.timeScale = 0;
            }
        }

        if (PhotonNetwork.player.IsMasterClient) {
            // The two bar fills swap colours depending on whether this client is master, so each
            // player's own bar has the same colour.
            GameObject.Find("Fill1").GetComponent<Image>().color = new Color(103f / 255f, 226f / 255f, 99f / 255f, 1f);
            GameObject.Find("Fill2").GetComponent<Image>().color = new Color(0.490566f, 0.2594849f, 0.247597f, 1f);
        }
        else if (PhotonNetwork.player.IsMasterClient == false) {
            GameObject.Find("Fill1").GetComponent<Image>().color = new Color(0.490566f, 0.2594849f, 0.247597f, 1f);
            GameObject.Find("Fill2").GetComponent<Image>().color = new Color(103f / 255f, 226f / 255f, 99f / 255f, 1f);
        }
        
        // Each icon reads the flag that InventorySlot writes on that bar: player1Shield on
        // Player1_Healthbar and player2Shield on Player2_Healthbar.
        if (GameObject.Find("Player1_Healthbar").GetComponent<Player>().player1Shield == true) {
            GameObject.Find("Shield1").GetComponent<Image>().enabled = true;
        }
        else {
            GameObject.Find("Shield1").GetComponent<Image>().enabled = false;
        }

        if (GameObject.Find("Player2_Healthbar").GetComponent<Player>().player2Shield == true) {
            GameObject.Find("Shield2").GetComponent<Image>().enabled = true;
        }
        else {
            GameObject.Find("Shield2").GetComponent<Image>().enabled = false;
        }
        
    }

    [PunRPC]
    IEnumerator Poisoned() {
        yield return new WaitForSeconds(1f);
    }

    [PunRPC]
    public void EnemyWin()  {
        
        winloose.SetActive(true);
        GameObject.Find("Win").SetActive(true);
        GameObject.Find("Loose").SetActive(false);
        Time.timeScale = 0;
    }

    private void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info) {
    }

}
