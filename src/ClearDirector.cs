using UnityEngine;
using UnityEngine.SceneManagement;


public class ClearDirector : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // Left click on the clear screen starts a fresh run.
        if(Input.GetMouseButtonDown(0))
        {
            // Reloading the scene resets every counter held in the player script.
            SceneManager.LoadScene("GameScene");
        }
    }
}
