/*
 * Runs a level's countdown and its kill and miss limits, shows them on TextMesh labels, and
 * reports win or loss to GAMEStates on this object. Misses are derived as total shots minus kills
 * from two static counters.
 */
using UnityEngine;

public class FireCountScript : MonoBehaviour
{
    /// <summary>
    /// Static, so the counts are shared by every instance and outlast scene loads; they are not
    /// reset here.
    /// </summary>
    public static int birdkilled;
    public static int totalfires;
    public int misfires=0;
    public int maxmisfire;
    public int maxbirdkilled;
    public TextMesh tkill;
    public TextMesh ckill;
    public TextMesh tmis;
    public TextMesh cmiss;
    public TextMesh timetext;

    public float time;

    void Start()
    {
        tkill.text = maxbirdkilled.ToString();
        tmis.text = maxmisfire.ToString();
    }

    void Update()
    {
        if (!GAMEStates.ispauseActive)
        {
            
            time -= Time.deltaTime;
            // With time = 75.437, minutes = 1, seconds = 15 and fraction = 7543 % 100 = 43, shown
            // as 01:15:43.
            var minutes = (int)time / 60;
            var seconds = (int)time % 60;
            var fraction = (int)(time * 100) % 100;


            if (time > 0)
            {

                timetext.text = string.Format("{0:00}:{1:00}:{2:00}", minutes, seconds, fraction);
            }

            else
            {
                transform.GetComponent<GAMEStates>().isfailed();
                
            }
        }
        // Runs even while paused, so the labels and limit checks stay current.
        misfires = totalfires - birdkilled;
        ckill.text = birdkilled.ToString();
        cmiss.text = misfires.ToString();
      
        // Checked every frame without a latch, so iscomplete or isfailed is called again on each
        // later frame, and both can fire in the same frame.
        if (birdkilled >= maxbirdkilled)
        {
            transform.GetComponent<GAMEStates>().iscomplete();
        }
        if (misfires >= maxmisfire)
        {
            transform.GetComponent<GAMEStates>().isfailed();
        }


    }



}
