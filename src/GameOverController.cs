/*
 * Shows the end-of-mission screen. Init picks the mission-complete or game-over layout from
 * DataManager.isMissionComplete, shows the game-over dialog and a full-screen ad, and requests a
 * native ad. After a completed mission it saves "Level"+n for the next mission, which
 * LevelController reads to enable that mission's button; the next-mission button then loads it.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverController : MonoBehaviour {

    [HideInInspector]
    public int totalScore;
    public GameObject GaverOverSprite;
    public GameObject MissionCompleteSprite;
    public GameObject nextMissionButton;
    [HideInInspector]
    public int missiontoUnlock;
	// Use this for initialization
	void Start () {
     
	
	}

    public void Init() {
        DisplayScore();
        DialogManager.Instance.ShowDialogBoxOnGameOver();

        AdsManager.Instance.ShowFullScreenAds();
        AdsManager.Instance.RequestNativeAds();
    }

    public void Exit()
    {
    }

    public void OnSelectMissionButtonClick(int i)
    {
        DataManager.Instance.selectedMission = i;
        GameManager.Instance.ChangeState(GameManager.State.LOADING);

    }

	public void OnMAinMenuButtonClick(){
	}

    public void OnBackButtonClick()
    {
        GameManager.Instance.ChangeState(GameManager.State.MAIN_MENU);
    }

	public void OnNextMissionButtonClick(){

        if (DataManager.Instance.selectedMission >= 6)
        {
            DataManager.Instance.selectedMission = 6;
        }
        // missiontoUnlock is set only in DisplayScore, so Init must have run before this button
        // loads the next mission.
        DataManager.Instance.selectedMission = missiontoUnlock;
           
        GameManager.Instance.ChangeState(GameManager.State.LOADING);
    }
    public void OnTryAgainButtonClick()
    {
        GameManager.Instance.ChangeState(GameManager.State.LOADING);

    }

    public void DisplayScore()
    {
        if (DataManager.Instance.isMissionComplete)
        {
            MissionCompleteSprite.SetActive(true);
            GaverOverSprite.SetActive(false);
            nextMissionButton.SetActive(true);

            // Completing mission 3 saves "Level4" and sets missiontoUnlock to 4; completing
            // mission 6 keeps it at 6.
            missiontoUnlock = DataManager.Instance.selectedMission + 1;
            if (missiontoUnlock >= 6)
            {
                missiontoUnlock = 6;

            }
            DataManager.Instance.SetLevel("Level" +missiontoUnlock);
        }
        else
        {
            MissionCompleteSprite.SetActive(false);
            GaverOverSprite.SetActive(true);
            nextMissionButton.SetActive(false);
        }
		
    }

    void SaveHighScore()
    {

    }

}
