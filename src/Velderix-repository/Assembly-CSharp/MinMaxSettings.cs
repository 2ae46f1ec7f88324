/*
 * Runs the setup screen that chooses between manual and timed prompts. After a mode is picked,
 * SetValue is called twice, storing the minimum and then the maximum seconds in timer's static
 * fields before starting the timer. Reset stops the timer and shows mode selection again. A timer
 * object must be in the scene, since the code finds it with FindObjectOfType.
 */
using UnityEngine;
using UnityEngine.UI;

public class MinMaxSettings : MonoBehaviour
{
    [SerializeField] GameObject[] ModeSelectObjects;
    [SerializeField] GameObject[] MinMaxInputObjects;
    [SerializeField] GameObject pressNText;
    [SerializeField] GameObject resetButton;
    [SerializeField] Text descriptionText;
    [SerializeField] Text bigText;
    /// <summary>
    /// Tracks whether the next SetValue call stores the minimum (false) or the maximum (true).
    /// </summary>
    bool minIsSet = false;

    public void ModeSelect(bool manual)
    {
        // Static, so timer.Update reads it to decide whether the N key triggers prompts.
        timer.manual = manual;
        if (manual)
        {
            // Shows a first prompt at once in manual mode.
            FindObjectOfType<timer>().ChangeState();
            pressNText.SetActive(true);
            resetButton.SetActive(true);
        }
        else
        {
            foreach (GameObject g in MinMaxInputObjects)
            {
                g.SetActive(true);
            }
            bigText.text = "Setup";
            descriptionText.text = "Please input a minimum time (in seconds) for the timer. If you don't want randomness, set both minimum and maximum to the same value.";
        }


        foreach (GameObject g in ModeSelectObjects)
        {
            g.SetActive(false);
        }
    }

    public void SetValue(string s)
    {
        try
        {
            // Non-numeric, empty or out-of-range text throws here and lands in the catch, leaving
            // minIsSet unchanged so the same value is asked for again.
            int i = int.Parse(s);
            
            if (!minIsSet)
            {
                timer.minSeconds = i;
                GetComponent<InputField>().text = string.Empty;
                descriptionText.text = "Please input a maximum time(in seconds) for the timer. If you do not want randomness, input the same value you did for your minimum.";
                // Refocuses the field so the maximum can be typed without clicking.
                GetComponent<InputField>().ActivateInputField();
                minIsSet = true;
                return;
            }
            else
            {
                timer.maxSeconds = i;
                foreach (GameObject g in MinMaxInputObjects)
                {

                    g.SetActive(false);
                }

                FindObjectOfType<timer>().StartTimer();
                resetButton.SetActive(true);
                return;
            }
           
        }
        catch
        {
            descriptionText.text = "only enter positive integer values. Please try again";
            return;
        }
         
    }
    public void Reset()
    {

        FindObjectOfType<timer>().StopTimer();
        bigText.text = "Select Mode";
        descriptionText.text = "Manual: press the \"N\" key to receive your next prompt \nTimer: the next prompt appears randomly between a min and max amount of seconds you set";
        resetButton.SetActive(false);
        pressNText.SetActive(false);
        foreach (GameObject g in ModeSelectObjects)
        {
            g.SetActive(true);
        }
        // Makes the next SetValue store a minimum again.
        minIsSet = false;
        GetComponent<InputField>().text = string.Empty;
    }
}
