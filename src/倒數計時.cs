/*
 * Runs a round countdown and decides the outcome from two healthBar components. Awake hides the
 * result texts, and Click shows text1 and starts timer once per second. Each tick decrements
 * time_int and writes it to both labels. When time_int reaches 0, or when either player's
 * currentHealth is 0, the tick shows win/lose or even texts and calls end() on the start_music of
 * the scene object named "music". It also cancels further ticks. start, stop and end separately
 * control this object's own AudioSource.
 */
using UnityEngine;
using UnityEngine.UI;

public class 倒數計時 : MonoBehaviour
{
    /// <summary>
    /// The first tick shows 99 after one second, so time runs out on the 100th tick.
    /// </summary>
    public int time_int = 100;
    public Text counttime1;
    public Text counttime2;
    public Text win_end;
    public Text lose_end;
    public Text even_end;

    public GameObject text1;
    public GameObject text_lose;
    public GameObject text_win;
    public GameObject text_even;
    public GameObject p1_hp;
    public GameObject p2_hp;

    public AudioClip[] music;
    private AudioSource back;

    // Start is called before the first frame update
    void Start()
    {
       
    }
    public void start()
    {
        // stop only works after start or end has assigned back; before that, back is still null.
        back = GetComponent<AudioSource>();
        back.clip = music[0];
        back.loop = true;
        back.volume = 0.5f;
        back.Play();
    }

    public void stop()
    {
        back.Stop();
    }

    public void end()
    {
        back = GetComponent<AudioSource>();
        back.clip = music[1];
        back.loop = true;
        back.volume = 0.5f;
        back.Play();
    }

    void Awake()
    {
        text1.SetActive(false);
        text_lose.SetActive(false);
        text_win.SetActive(false);
        text_even.SetActive(false);
    }
    public void Click()
    {   
        text1.SetActive(true);
        // Every call adds another repeating invoke, while one CancelInvoke("timer") cancels all of
        // them.
        InvokeRepeating("timer", 1f, 1f);
    }
    void timer()
    {   
        time_int--;
        counttime1.text = "" + time_int;
        counttime2.text = "" + time_int;
        // On timeout, equal health gives the even text at (960,540). If p1 has lower health,
        // text_win goes to x 1440 and text_lose to x 480, and higher p1 health mirrors this.
        if (time_int == 0)
        {
            counttime1.text = "時間到 !";
            counttime2.text = "時間到 !";
            CancelInvoke("timer");
            if(p1_hp.GetComponent<healthBar>().currentHealth == p2_hp.GetComponent<healthBar>().currentHealth)
            {
                text_even.SetActive(true);
                text_even.transform.position = new Vector2(960,540);
                // GameObject.Find returns null if no object is named "music", and the chained
                // GetComponent call then throws.
                GameObject.Find("music").GetComponent<start_music>().end();
            }
            else if(p1_hp.GetComponent<healthBar>().currentHealth < p2_hp.GetComponent<healthBar>().currentHealth)
            {   
                text_win.SetActive(true);
                text_lose.SetActive(true);
                counttime1.text = "Game Over";
                counttime2.text = "Game Over";
                text_win.transform.position = new Vector2(1440, 540);
                text_lose.transform.position = new Vector3(480, 540, 0);
                GameObject.Find("music").GetComponent<start_music>().end();
            }
            else if(p1_hp.GetComponent<healthBar>().currentHealth > p2_hp.GetComponent<healthBar>().currentHealth)
            {   
                text_win.SetActive(true);
                text_lose.SetActive(true);
                counttime1.text = "Game Over";
                counttime2.text = "Game Over";
                text_win.transform.position = new Vector2(480, 540);
                text_lose.transform.position = new Vector2(1440, 540);
                GameObject.Find("music").GetComponent<start_music>().end();
            }
        }
        // These checks also run on the tick where time ran out. If both health values are 0 on the
        // same tick, the p2 block runs last, so its positions (win at 480, lose at 1440) remain.
        if (p1_hp.GetComponent<healthBar>().currentHealth == 0)
        {
            text_win.SetActive(true);
            text_lose.SetActive(true);
            counttime1.text = "Game Over";
            counttime2.text = "Game Over";
            text_win.transform.position = new Vector2(1440, 540);
            text_lose.transform.position = new Vector3(480, 540, 0);
            GameObject.Find("music").GetComponent<start_music>().end();
            CancelInvoke("timer");
        }

        if (p2_hp.GetComponent<healthBar>().currentHealth == 0)
        {
            text_win.SetActive(true);
            text_lose.SetActive(true);
            counttime1.text = "Game Over";
            counttime2.text = "Game Over";
            text_win.transform.position = new Vector2(480, 540);
            text_lose.transform.position = new Vector2(1440, 540);
            GameObject.Find("music").GetComponent<start_music>().end();
            // Cancelling stops later ticks, so the result texts are not rewritten and end() is not
            // called again.
            CancelInvoke("timer");
        }
    }


    void Update()
    {
        
    }
}
