/*
 * Locks or enables mission buttons from saved level flags and forwards choices to GameManager.
 * SetMissionData walks missionImages and, for every image after the first, reads "Level"+i. An
 * unlocked mission gets an enabled Button, enabledSprite and textEnableColor; a locked one gets a
 * disabled Button, disableSprite and disableColor. Choosing a mission stores its number in
 * DataManager and switches to the configured state.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelController : MonoBehaviour {

    public GameManager.State backButtonState;
    public GameManager.State MissionSelectButtonState;
    public Color enableColor;
    public Color disableColor;
    public Color buttonDisableColor;
    public Color buttonEnableColor;
    public Color textEnableColor;
    public Image[] missionImages;
    public Sprite disableSprite;
    public Sprite enabledSprite;
	void Start () { 
      
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Init() {
        SetMissionData();
    }



    public void Exit() {

    }

    public void SetMissionData() {

            int i = 0;
            foreach (Image img in missionImages)
            {
                // Image 0 is never changed, so the first mission keeps its scene setup; image 2
                // checks "Level2".
                if (i > 0)
                {
                    if (DataManager.Instance.GetLevel("Level" + i))
                    {

                        // Each mission image needs child objects named "Button" and "MissionText".
                        Button tempButton = img.transform.FindChild("Button").GetComponent<Button>();
                        tempButton.enabled = true;
                        img.sprite = enabledSprite;

                        Text tempText = img.transform.FindChild("MissionText").GetComponent<Text>();
                        tempText.color = textEnableColor;
                    }
                    else
                    {
                        Button tempButton = img.transform.FindChild("Button").GetComponent<Button>();
                        tempButton.enabled = false;
                        img.sprite = disableSprite;

                        Text tempText = img.transform.FindChild("MissionText").GetComponent<Text>();
                        tempText.color = disableColor;
                    }

                }

                i++;

            }
    }





    public void OnBackBottonClick() {
        GameManager.Instance.ChangeState(backButtonState);

    }

    public void OnSelectMissionButtonClick(int i) {
        DataManager.Instance.selectedMission = i;
        Debug.Log("selectedMission" + DataManager.Instance.selectedMission);
		GameManager.Instance.ChangeState(MissionSelectButtonState);
    }
}
