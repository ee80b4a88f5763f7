/*
 * Switches which of the hats, glasses and hair option backgrounds is visible. Each set method
 * shows exactly one and hides the other two, and hideAllSelections, also run at start, hides all
 * three.
 */
using UnityEngine;

public class PropsSelectionController : MonoBehaviour {

    public GameObject hatsOptionsBG, glassesOptionsBG, hairOptionsBG;

	// Use this for initialization
	void Start () {
		hideAllSelections();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void setHatsSelectionBG()
    {
        hatsOptionsBG.SetActive(true);
        glassesOptionsBG.SetActive(false);
        hairOptionsBG.SetActive(false);
    }

    public void setGlassesSelectionBG()
    {
        hatsOptionsBG.SetActive(false);
        glassesOptionsBG.SetActive(true);
        hairOptionsBG.SetActive(false);
    }

    public void setHairSelectionBG()
    {
        hatsOptionsBG.SetActive(false);
        glassesOptionsBG.SetActive(false);
        hairOptionsBG.SetActive(true);
    }

    public void hideAllSelections()
    {
        hatsOptionsBG.SetActive(false);
        glassesOptionsBG.SetActive(false);
        hairOptionsBG.SetActive(false);
    }
}
