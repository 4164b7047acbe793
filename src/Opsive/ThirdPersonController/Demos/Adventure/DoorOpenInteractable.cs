namespace Opsive.ThirdPersonController.Demos.Adventure
{
  using System.Collections.Generic;
  using UnityEngine;
  using WhiteCat.Tween;

  using UnityEngine.SceneManagement;
  using UnityEngine.UI;


  /// <summary>
  /// Allows the character to interact with the door within the Adventure demo.
  /// </summary>
  public class DoorOpenInteractable : MonoBehaviour, IInteractableTarget
  {
    private WhiteCat.Tween.Tweener tweener;
    public WhiteCat.Tween.Tweener DoorInfoTween;
    #region Fields
    public string keyName;
    public string DoorName;
    public string DoorEvent;
    public bool isKeyAvailable = false;//Lock and Unlock
    public bool isopen = false;//Open and close
    public bool isPermentLock = false; // For hide key (If is enable we cannot open door)
    public bool isNOKeyNeed = false;//Enable if door perment lock (If this is enable we can open door without key(isPermentLock=false))
    public bool m_HasInteracted = false;
    public string DoorInfo;
    public Text doorinfoText;
    [System.Serializable]
            public class DoorStatus
            {
                public string missionName;
        public bool isPermentLock = false; // For hide key (If is enable we cannot open door)
        public bool isNOKeyNeed = false;//Enable if door perment lock (If this is enable we can open door without key(isPermentLock=false))
        public bool isDoorSpawner =false; //Enable if need to spawn monster
        public string DoorInfo;
      }
    public GameObject doorSpawner;
    /// <summary>
    /// Indexed by DataManager.Instance.selectedMission. It needs an entry for every mission index,
    /// or SetDoorStatus throws when reading it.
    /// </summary>
    public List<DoorStatus> doorStatus = new List<DoorStatus>();
    public AudioClip doorSound;
    private AudioSource audioSource;
    #endregion

    /// <summary>
    /// Initialize the default values.
    /// </summary>

    protected void Awake()
    {
       
        tweener = this.gameObject.GetComponent<Tweener>();
    }

    private void Start()
    {
        // Registers first, then applies the current mission's status at once. Each door event
        // applies it again 2 seconds later.
        AddListner();
        SetDoorStatus();
        audioSource = this.gameObject.GetComponent<AudioSource>();
        // Needs an AudioSource on the same object, or this line throws.
        audioSource.volume = DataManager.Instance.GameSoundValue;
    }
        /// <summary>
        /// Determines if the interaction is ready.
        /// </summary>
        /// <returns>True if the door can be interacted with.</returns>
    public bool IsInteractionReady()
    {
      // The key is checked only while none is held and the door is not permanently locked. A found
      // key is removed once, and isKeyAvailable stays true afterwards.
      if (!isKeyAvailable && !isPermentLock)
      {
        isKeyAvailable = DoorKeyController.instance.isKeyAvaible(keyName);
        if (isKeyAvailable)
        {
          DoorKeyController.instance.RemoveDoorKey(keyName);
          return isKeyAvailable;
        }
        else {
          // With no key, the interaction still proceeds so Interact can show DoorInfo.
          return true;
        }
      }
      else {
        return !m_HasInteracted;
      }
    }

    /// <summary>
    /// Open the object.
    /// </summary>
    public void Interact()
    {
			// A permanent lock wins over any held key or the no-key setting.
			if (isPermentLock)
			{
				Debug.Log ("Door is Perment lock");
				doorinfoText.text = DoorInfo;
				DoorInfoTween.enabled = true;
				return;
			}

      if (!isKeyAvailable && !isNOKeyNeed)
      {
        doorinfoText.text = DoorInfo;
				DoorInfoTween.enabled = true;
      }

      if (isKeyAvailable || isNOKeyNeed)
      {
        // Each interaction toggles open and closed. The event is logged and missions are checked
        // on both.
        isopen = !isopen;
        tweener.enabled = true;
        Debug.Log("Door is Open" + isopen);
        audioSource.clip = doorSound;
        audioSource.Play();
        MelviVia.MissionSystem.EventManager.instance.LogEvent(DoorEvent);
        MelviVia.MissionSystem.MissionManager.instance.CheckForMissionComplete();
      }

    }

    private void OnDisable()
    {
      // AddListner runs only from Start, so re-enabling this component does not register the
      // handler again.
      EventHandler.UnregisterEvent(DoorKeyController.instance.doorEvent, OnInteracted);
    }
    public void RemoveListner()
    {
      EventHandler.UnregisterEvent(DoorKeyController.instance.doorEvent, OnInteracted);
    }
    public void AddListner()
    {
      EventHandler.RegisterEvent(DoorKeyController.instance.doorEvent, OnInteracted);
      Debug.Log("EXECUTE EVENT");
    }
    private void OnInteracted()
    {
     
            // Invoke finds AddValue by its name string, so renaming that method silently stops the
            // refresh.
            Invoke("AddValue",2);
    }

    void AddValue()
    {
      SetDoorStatus();
    }

        void SetDoorStatus()
        {
            // isKeyAvailable is not reset here, so a key already taken keeps the door usable.
            isPermentLock = doorStatus[DataManager.Instance.selectedMission].isPermentLock;
            DoorInfo = doorStatus[DataManager.Instance.selectedMission].DoorInfo;
            isNOKeyNeed = doorStatus[DataManager.Instance.selectedMission].isNOKeyNeed;
           
        if(doorStatus[DataManager.Instance.selectedMission].isDoorSpawner)
        {
            SetSpawnerStatus(true);
        }
        else
        {
            SetSpawnerStatus(false);
        }
        }

    void SetSpawnerStatus(bool showState)
    {
       // The spawner is optional; without one, only the lock and info settings change.
       if(doorSpawner!=null)
        {
            doorSpawner.SetActive(showState);
        }
    }
  }
}
