/*
 * One handler, Play_, is shared by many buttons and picks its action from the name of the
 * GameObject it sits on. Actions include loading scenes by build index, toggling canvases and deck
 * panels, clearing saved preferences, and leaving the Photon room. Leave is sent as an RPC to all
 * clients, so both players leave the room and go to scene 0 together.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class Play : Photon.MonoBehaviour
{

    public GameObject canvas;
    public GameObject canvas1;
    public GameObject deck_;
    public GameObject deck_1;
    public GameObject MPCanvas;
    public GameObject allowedText;

    // Start is called before the first frame update
    void Start()
    {
        // Player and PlayerSP set Time.timeScale to 0 when a match ends, and that global value
        // persists across scene loads, so it is restored here.
        Time.timeScale = 1;
    }

    public void Play_() {
        if (gameObject.name == "Middle_Slot") {
            // Scene 4 opens only while DeckItems.allowedDeck is false; otherwise the allowedText
            // object is shown.
            if (DeckItems.allowedDeck == false) {
                SceneManager.LoadScene(4);
            }
            else {
                allowedText.SetActive(true);
            }
        }
        if (gameObject.name == "normal") {
            PhotonNetwork.LeaveRoom(true);
            SceneManager.LoadScene(5);
        }
        if (gameObject.name == "Items") {
            SceneManager.LoadScene(2);
        }
        if (gameObject.name == "Back") {
            PhotonNetwork.LeaveRoom(true);
            SceneManager.LoadScene(0);
        }
        if (gameObject.name == "Reset") {
            // PlayerPrefs.DeleteAll does not touch static fields, so three Deck flags are also
            // cleared here.
            PlayerPrefs.DeleteAll();
            Deck.vampsword = false;
            Deck.broom = false;
            Deck.pumpkin = false;
        }
        if (gameObject.name == "Leave") {
            photonView.RPC("Leave", PhotonTargets.All);
        }
        if (gameObject.name == "Deck" || gameObject.name == "ToDeck") {
            SceneManager.LoadScene(3);
        }
        if (gameObject.name == "Deck_") {
            deck_.SetActive(true);
            GameObject.Find("ImageHW").SetActive(false);
        }
        if (gameObject.name == "Deck_1") {
            GameObject.Find("Image").SetActive(false);
            deck_1.SetActive(true);
        }
        
        if (gameObject.name == "List") {
            canvas.SetActive(true);
            GameObject.Find("Canvas1").SetActive(false);
        }
        if (gameObject.name == "HalloweenList") {
            GameObject.Find("Canvas").SetActive(false);
            canvas1.SetActive(true);
        }

        if (gameObject.name == "bats") {
            SceneManager.LoadScene(6);
        }
        if (gameObject.name == "jeff") {
            SceneManager.LoadScene(7);
        }
        if (gameObject.name == "pumpking") {
            SceneManager.LoadScene(8);
        }
        if (gameObject.name == "jerry") {
            SceneManager.LoadScene(9);
        }
        if (gameObject.name == "zombie") {
            SceneManager.LoadScene(10);
        }
        if (gameObject.name == "dracula") {
            SceneManager.LoadScene(11);
        }
    }

    [PunRPC]
    private void Leave() {
        PhotonNetwork.LeaveRoom(true);
        SceneManager.LoadScene(0);
    }
}
