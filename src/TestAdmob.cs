/*
 * Copies the ads manager's banner success and failure messages into two UI texts every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TestAdmob : MonoBehaviour
{
    public Text succss;
    public Text failed;
    private void Start()
    {
    }
    private void Update()
    {
        succss.text = AdsManager.Instance.BannerSuccessMessage;
        failed.text = AdsManager.Instance.BannerFailedMessage;
    }
}
