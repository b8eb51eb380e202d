/*
 * Restores normal time scale and hides the shared loading screen on start.
 */
using UnityEngine;

public class loadingoff : MonoBehaviour
{
    void Start()
    {
        Time.timeScale = 1;
        GUIManager.Instance.Loading.SetActive(false);
    }

    void Update()
    {

    }
}
