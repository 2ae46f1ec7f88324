/*
 * Quits the application when Escape is pressed or when QuitGame is called.
 */
using UnityEngine;

public class quit : MonoBehaviour
{
    

    public void QuitGame()
    {
        Application.Quit();
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            QuitGame();
        }
    }

}
