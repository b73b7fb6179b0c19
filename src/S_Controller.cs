/*
 * Handles a settings panel where the player picks an input scheme. Each choice writes a code to
 * the "Input_Controllers" preference and hides the control canvas, and back leaves for the
 * ChooseLevel scene. Every handler first plays the button effect through the BGSound on the
 * "forSound" object unless "sound2" is 1, so that object must exist in the scene.
 */
using UnityEngine;

public class S_Controller : MonoBehaviour {

    public Canvas control;

    // Use this for initialization
    void Start () 
    {
        control.enabled = false;

        // Resetting to 0 here means any earlier choice is overwritten whenever this scene starts.
        PlayerPrefs.SetInt("Input_Controllers",0);
    }

    public void button()
    {
        if (PlayerPrefs.GetInt("sound2") != 1)
        {
            //BTEffect
            var soundObject = GameObject.Find("forSound");
            BGSound bgSound = soundObject.GetComponent<BGSound>();
            bgSound.BTEffect();
        }
        // Stores 0, the same code acceleration stores.
        PlayerPrefs.SetInt("Input_Controllers", 0);
        control.enabled = false;
    }

    public void acceleration()
    {
        if (PlayerPrefs.GetInt("sound2") != 1)
        {
            //BTEffect
            var soundObject = GameObject.Find("forSound");
            BGSound bgSound = soundObject.GetComponent<BGSound>();
            bgSound.BTEffect();
        }
        PlayerPrefs.SetInt("Input_Controllers", 0);
        control.enabled = false;
    }

    public void joystick()
    {
        if (PlayerPrefs.GetInt("sound2") != 1)
        {
            //BTEffect
            var soundObject = GameObject.Find("forSound");
            BGSound bgSound = soundObject.GetComponent<BGSound>();
            bgSound.BTEffect();
        }
        // Joystick is code 1 and wheel is code 2.
        PlayerPrefs.SetInt("Input_Controllers", 1);
        control.enabled = false;
    }

    public void wheel()
    {
        if (PlayerPrefs.GetInt("sound2") != 1)
        {
            //BTEffect
            var soundObject = GameObject.Find("forSound");
            BGSound bgSound = soundObject.GetComponent<BGSound>();
            bgSound.BTEffect();
        }
        PlayerPrefs.SetInt("Input_Controllers", 2);
        control.enabled = false;
    }

    public void back()
    {
        if (PlayerPrefs.GetInt("sound2") != 1)
        {
            //BTEffect
            var soundObject = GameObject.Find("forSound");
            BGSound bgSound = soundObject.GetComponent<BGSound>();
            bgSound.BTEffect();
        }
        // Leaves the canvas and the stored scheme unchanged.
        Application.LoadLevel("ChooseLevel");
    }

}
