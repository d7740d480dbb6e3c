using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Expects Bats, Smallbat1 and Smallbat2 to be active at start, and Win, Loose and Tie under
/// winloose; Find throws when one is missing or inactive.
/// </summary>
public class BossSP : MonoBehaviour
{
    public bool player1Shield;
    public bool player2Shield;
    public int health = 50;
    public GameObject Slider;
    public GameObject winloose;

    // Start is called before the first frame update
    void Start()
    {
        GameObject.Find("Bats").SetActive(true);
        GameObject.Find("Smallbat1").SetActive(true);
        GameObject.Find("Smallbat2").SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        Slider.GetComponent<Slider>().value = health;
        // The clamp runs after the slider update, so an overheal above 50 shows for one frame.
        if (health > 50)
        {
            health = 50;
        }
        // Both sides at zero or below in the same frame is checked first so it counts as a tie
        // rather than a win.
        if (health <= 0 && GameObject.Find("Player1_Healthbar").GetComponent<PlayerSP>().health <= 0)
        {
            winloose.SetActive(true);
            winloose.transform.Find("Win").gameObject.SetActive(false);
            winloose.transform.Find("Loose").gameObject.SetActive(false);
            winloose.transform.Find("Tie").gameObject.SetActive(true);
            // A time scale of zero freezes frame-based movement and physics while the result panel
            // shows.
            Time.timeScale = 0;
        }
        else if (health <= 0)
        {
            Win();
        }
        // Losing the Bats helpers before the thresholds drop health pins it back down: Smallbat1
        // gone caps health at 20, Smallbat2 gone caps it at 35. GameObject.Find returns null for
        // inactive objects, so the deactivations below trigger these caps on later frames.
        if (health >= 20 && GameObject.Find("Smallbat1") == null && GameObject.Find("Bats") != null)
        {
            health = 20;
        }
        if (health >= 35 && GameObject.Find("Smallbat2") == null && GameObject.Find("Bats") != null)
        {
            health = 35;
        }
        if (health <= 20 && GameObject.Find("Bats") != null)
        {
            GameObject smallbat1 = GameObject.Find("Smallbat1");
            if (smallbat1 != null)
            {
                smallbat1.SetActive(false);
            }
        }
        if (health <= 35 && GameObject.Find("Bats") != null)
        {
            GameObject smallbat2 = GameObject.Find("Smallbat2");
            if (smallbat2 != null)
            {
                smallbat2.SetActive(false);
            }
        }
    }
    public void Win()
    {
        ChestSP.turn = 0;
        GameObject.Find("Empty").GetComponent<ChestSP>().enabled = false;
        winloose.SetActive(true);
        Time.timeScale = 0;
        winloose.transform.Find("Win").gameObject.SetActive(true);
        winloose.transform.Find("Loose").gameObject.SetActive(false);
        winloose.transform.Find("Tie").gameObject.SetActive(false);

        // Each reward flag depends on which boss object is still present in the scene. It is saved
        // as well, since Deck.Start reads the flags back from PlayerPrefs.
        if (GameObject.Find("Bats") != null)
        {
            Deck.vampsword = true;
            PlayerPrefs.SetInt("VampireSword", 1);
        }
        if (GameObject.Find("Jeff") != null)
        {
            Deck.broom = true;
            PlayerPrefs.SetInt("Broom", 1);
        }
        if (GameObject.Find("Pumpking") != null)
        {
            Deck.pumpkin = true;
            PlayerPrefs.SetInt("Pumpkin", 1);
        }
        if (GameObject.Find("Jerry") != null)
        {
            Deck.skeleaxe = true;
            PlayerPrefs.SetInt("Skeleaxe", 1);
        }
        if (GameObject.Find("Zombie") != null)
        {
            Deck.zhead = true;
            PlayerPrefs.SetInt("Zhead", 1);
        }
        if (GameObject.Find("Dracula") != null)
        {
            Deck.blood = true;
            PlayerPrefs.SetInt("Blood", 1);
        }
    }

}
