/*
 * Keeps the score and game-over state for the object it sits on, and each frame registers that
 * object as control.Player. OnTriggerStay reacts to tagged colliders: "point" and "3x" add 1 or 5,
 * raise timeScale by 0.05 and move the pickup to a random yaw. "ground" sets control.Landed.
 * "lose" stores the score, updates the saved high score when it is beaten, plays the loss sound,
 * shows gameover and stops Control's flight. Start sets timeScale to 1.5 and resets curScore.
 */
using UnityEngine;

[System.Serializable]
public class Trigger : MonoBehaviour
{
    public Control control;
    public float Score;
    public UnityEngine.UI.Text ScoreGUI;
    public UnityEngine.UI.Text highScore;
    public GameObject gameover;
    public AudioClip[] Sound;
    public AudioSource audioSource;
    public bool End;



    public virtual void Start()
    {
        Time.timeScale = 1.5f;
        PlayerPrefs.SetInt("curScore", 0);
    }

    public virtual void Update()
    {
        // Reassigned every frame, so Control always moves the object carrying this script.
        control.Player = gameObject;


        if (End == false)
        {
            // "F0" shows the score with no decimals.
            ScoreGUI.text = Score.ToString("F0");
            highScore.text = "High Score: " + PlayerPrefs.GetFloat("highScore");
        }
        else
        {
            ScoreGUI.gameObject.SetActive(false);
            // The end state shows the final score in the high-score text and parks this object at
            // the world origin.
            highScore.text = "Score: " + Score;
            transform.position = new Vector3(0, 0, 0);
        }

        if (Input.GetKey(KeyCode.Space))
            Application.CaptureScreenshot("icon.png");

    }

    public virtual void OnTriggerStay(Collider other)
    {
        // OnTriggerStay fires on every physics step while the colliders overlap, so this block runs
        // only until the game over is shown.
        if (other.tag == "lose" && gameover.active == false)
        {


            PlayerPrefs.SetInt("curScore", (int)Score);
            // A new record is saved and End stays false; otherwise End switches Update to its
            // end-of-game display.
            if (PlayerPrefs.GetFloat("highScore") < Score)
            {
                PlayerPrefs.SetFloat("highScore", Score);
                highScore.text = "High Score: " + PlayerPrefs.GetFloat("highScore");
            }
            else
            {
                End = true;
                ScoreGUI.text = null;
            }

            // Sound[1] is the loss clip, and Sound[0] is used for pickups below.
            audioSource.PlayOneShot(Sound[1]);
            gameover.SetActive(true);
            control.startGame = false;
        }


        if (other.tag == "point")
        {



            var angles = other.transform.parent.localEulerAngles;
            // A random yaw from 0 to 360 moves the pickup to a new place around its parent's
            // pivot.
            angles.y = Random.Range(0f, 360f);
            other.transform.parent.localEulerAngles = angles;

            Score += 1;
            // Each pickup speeds up the game; for example 10 pickups take timeScale from 1.5 to
            // 2.0.
            Time.timeScale += 0.05f;
            audioSource.PlayOneShot(Sound[0]);
        }

        if (other.tag == "3x")
        {


            var angles = other.transform.parent.localEulerAngles;
            angles.y = Random.Range(0f, 360f);
            other.transform.parent.localEulerAngles = angles;

            Score += 5;
            Time.timeScale += 0.05f;
            audioSource.PlayOneShot(Sound[0]);
        }


        if (other.tag == "ground")
            control.Landed = true;

    }

    public virtual void Destroy()
    {
    }

    public virtual void Main()
    {
    }
}
