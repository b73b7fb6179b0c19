using UnityEngine;

public class modeselection : MonoBehaviour {

	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void FreeMode(){
        // The scene loads at the end of the frame, so the PlayerPrefs write below still takes
        // effect first.
        Application.LoadLevel("Loading");
        PlayerPrefs.SetInt("CareerMode", 0);
    }
	public void CareerMode(){
        Application.LoadLevel("Loading");
        PlayerPrefs.SetInt("SelectLevelClick", 1);
        PlayerPrefs.SetInt("CareerMode", 1);
    }
	public void Back(){
		Application.LoadLevel("ChooseCar");
	}


}
