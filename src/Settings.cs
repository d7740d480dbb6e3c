using UnityEngine;
using UnityEngine.UI;

public class Settings : MonoBehaviour
{

    public GameObject brSlider;

    // Start is called before the first frame update
    void Start()
    {
        // The slider starts at the current screen brightness.
        brSlider = GameObject.Find("Brightness");

        brSlider.GetComponent<Slider>().value = Screen.brightness;
    }

    // Update is called once per frame
    void Update()
    {
        // The slider value is written back every frame, so dragging takes effect at once.
        Screen.brightness = brSlider.GetComponent<Slider>().value;
    }
}
