/*
 * Drives each frame of flight: Earth and Point spin in opposite directions, and the score object
 * is hidden while Menu is active. Once Play sets startGame, centerPoint orbits and Player climbs
 * or sinks depending on whether the primary mouse button is held, with the camera zoom and the
 * tilt in Angle following along. Trigger sets Landed on ground contact, and Landed is cleared on
 * every frame the button is up, which reverses the orbit direction. Start sends players with no
 * stored user name to scene 4.
 */
using UnityEngine;

[System.Serializable]
public class Control : MonoBehaviour
{
    public GameObject Earth;
    public GameObject Player;
    public GameObject centerPoint;
    public float Speed;
    public bool Landed;
    public Camera cam;
    public bool startGame;
    public GameObject Coin;
    public GameObject Menu;
    public GameObject Point;
    public GameObject Score;
    public Trigger trigger;
    public float Angle;



    public virtual void Start()
    {


        // A missing "user" key and an empty stored name are treated alike, and the stored high
        // score is reset to 0 as well.
        if (!PlayerPrefs.HasKey("user") || PlayerPrefs.GetString("user") == string.Empty)
        {
            Application.LoadLevel(4);
            PlayerPrefs.SetFloat("highScore", 0);
        }


    }

    public virtual void Update()
    {

        // Angle is applied before it is updated below, so each new tilt shows on the next frame.
        var angles = Player.transform.localEulerAngles;
        angles.z = Angle;
        Player.transform.localEulerAngles = angles;

        if (Input.GetKey(KeyCode.Escape))
            Application.Quit();


        Earth.transform.Rotate(Vector3.up * Speed * Time.deltaTime);
        // Point turns at a third of Speed, against Earth's direction.
        Point.transform.Rotate(Vector3.up * -Speed / 3 * Time.deltaTime);




        if (Menu.active)
            Score.SetActive(false);
        else
            Score.SetActive(true);


        if (startGame)
        {

            // The orbit direction depends on Landed, which Trigger sets while touching "ground".
            if (Landed)
                centerPoint.transform.Rotate(Vector3.forward * Speed * Time.deltaTime);
            else
                centerPoint.transform.Rotate(Vector3.forward * -Speed * Time.deltaTime);




            // Starting play shows Coin and hides Menu on every frame, and that in turn shows the
            // score.
            Coin.SetActive(true);
            Menu.SetActive(false);

            if (!Input.GetMouseButton(0))
            {
                var position = Player.transform.localPosition;
                // Lerp closes a fraction of the gap each frame, for example Speed 30 at 60 fps
                // gives 30/15/60, about 3% per frame toward 4.8.
                position.y = Mathf.Lerp(position.y, 4.8f, Time.deltaTime * Speed / 15);
                Player.transform.localPosition = position;
                cam.orthographicSize = Mathf.Lerp(cam.orthographicSize, 10, Time.deltaTime * Speed / 20);


                // Above height 4 the tilt eases back to 0; lower down it heads toward 45 at twice
                // that rate.
                if (Player.transform.localPosition.y >= 4)
                    Angle = Mathf.MoveTowards(Angle, 0, Time.deltaTime * Speed * 5);
                else
                    Angle = Mathf.MoveTowards(Angle, 45, Time.deltaTime * Speed * 10);

                Landed = false;


            }
            else
            {
                var position = Player.transform.localPosition;
                // While the button is held, MoveTowards sinks Player at a steady Speed/15 units
                // per second to 2.1, and the camera zooms toward 5 at a rate independent of Speed.
                position.y = Mathf.MoveTowards(position.y, 2.1f, Time.deltaTime * Speed / 15);
                Player.transform.localPosition = position;
                cam.orthographicSize = Mathf.MoveTowards(cam.orthographicSize, 5, Time.deltaTime * 5);



                Angle = Mathf.MoveTowards(Angle, -45, Time.deltaTime * Speed * 5);



            }



        }




    }

    public virtual void Play()
    {
        // Trigger clears this flag on a loss, which stops the flight block in Update.
        startGame = true;
    }

    public virtual void reload()
    {
        // Reloading the current scene restores every field to its scene value.
        Application.LoadLevel(Application.loadedLevel);
    }

    public virtual void Main()
    {
    }
}
