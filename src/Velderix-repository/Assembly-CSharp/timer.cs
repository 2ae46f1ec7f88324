/*
 * Shows a random play instruction with its description and a random sound, either on each N press
 * in manual mode or repeatedly after random real-time delays. StartTimer shows one prompt and
 * launches the Delay loop, StopTimer ends it, and the S key toggles between them. The delay bounds
 * and mode flag are static so the setup screen can set them before the timer starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class timer : MonoBehaviour
{
    [SerializeField] Text stateText;
    [SerializeField] Text descriptionText;
    [SerializeField] AudioClip[] clips;

    /// <summary>
    /// Parallel to descriptions: ChangeState uses one index into both, so the two arrays must stay
    /// the same length and in the same order.
    /// </summary>
    string[] playStates =
    {
        "hold forward",
        "only paint",
        "spam this way",
        "flank for no reason",
        "spam r",
        "strict objective",
        "shark for no reason",
        "anchor time",
        "shot blocker",
        "jump coward",
        "super jump into any engagement",
        "afk",
        "tunnel on anchor",
    };

    readonly string[] descriptions =
    {
         "No matter the scenario, push forward as hard as you can as fast as you can!",
         "You are now a pacifist. Pretend you are in the final moments of a turf war match and paint every inch of floor you can!",
         "Play as normal, with the only stipulation being you must press \"this way\" often enough that the message is always visible on screen",
         "Wherever your opponents are, try to sneak past them. In fact, sneak WAY past them.",
         "I hope you aren't running a beakon weapon! For the duration of this phase, only use your sub weapon (you can use bomb rush if that is your special)",
         "Whatever the objective is, give strict attention to it. It is ok to do other things as well, but only if you can do the objective at the same time.",
         "Embrance the way of the ninja. Wait in ink for opponents to come close, and then splat them! You can still move, but you must do so slowly enough to not make ripples",
         "Stay safe and support your teammates from a distance, whether or not your weapon is suited for this task. Above all else, don't die.",
         "Do everything in your power to disrupt your teammates' accuracy. In particular, attempt to block their shots with your inkling's body",
         "Play as normal, but if anything gets even close to damaging you, you must jump back to spawn immediatly",
         "Super jump to your teammate who is in the most dangerous position. If you survive, you can try to help them until the engagement ends. Afterwards, rinse and repeat.",
         "Put down your controller, take a drink, and relax until further orders come in. If you are playing with a high max setting, move a tiny bit so you don't DC.",
         "Determine who on the opposing team has the most range, and focus only on splatting them."
       

    };

    /// <summary>
    /// Defaults used if S starts the timer before setup stores new bounds.
    /// </summary>
    public static int minSeconds = 2;
    public static int maxSeconds = 5;
    public static bool manual;

    bool timerRunning = false;
   
    public void StartTimer()
    {
        ChangeState();
        StartCoroutine(Delay());
        // Set after the coroutine starts; the S key reads it to choose between start and stop.
        timerRunning = true;
        print("timer started");
    }

    public void StopTimer() 
    {
        // Ends the Delay loop; any other coroutine on this component stops too.
        StopAllCoroutines();
        timerRunning = false;
        print("timer stopped");
    }

    IEnumerator Delay()
    {
        while (true)
        {
            // Unity's integer Random.Range excludes the maximum, so with 2 and 5 the wait is 2, 3
            // or 4 seconds; equal bounds give exactly that value.
            int seconds = Random.Range(minSeconds, maxSeconds);
            // Real-time wait, so the interval ignores Time.timeScale.
            yield return new WaitForSecondsRealtime(seconds);
            ChangeState();
        }
    }

    public void ChangeState()
    {
        int stateIndex = Random.Range(0, playStates.Length);
        stateText.text = playStates[stateIndex];
        descriptionText.text = descriptions[stateIndex];

        // The clip is chosen independently of the state, and clips needs at least one entry or the
        // indexing fails.
        int clipIndex = Random.Range(0,clips.Length);
        print(clipIndex);
        AudioSource.PlayClipAtPoint(clips[clipIndex], Camera.main.transform.position);


    }


    private void Update()
    {
        if (manual)
        {
            if (Input.GetKeyDown(KeyCode.N))
            {
                ChangeState();
            }
        }

        // S toggles the timer in either mode, including manual.
        if (Input.GetKeyDown(KeyCode.S))
        {
            if (timerRunning)
            {
                StopTimer();
            }
            else
            {
                StartTimer();
            }
        }
    }

    
}
