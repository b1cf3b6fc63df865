/*
 * Typewriter effect for a UI Text. Start saves the text, clears it and, after delayForStart, runs
 * TypeTextFromEnd. That coroutine takes characters from last to first and prepends each one, so
 * the text grows from its end and finishes in its original order. It then activates nextText, or
 * enables its Animator if it is already active, and turns on enableThisObjAfterPlay, so several
 * texts can play in a chain.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
public class TextEffect : MonoBehaviour
{
    public float letterPause = 0.2f;
    public float timeDividedBy = 1f;
    public float delayForStart = 0f;
    public Text nextText;
    public Image relatedImage;
    public AudioClip[] typeSounds;
    AudioClip sound;
    public GameObject enableThisObjAfterPlay;
    [SerializeField]
    AudioSource source;


    string message = "";
    Text textComp;

    private void Awake()
    {
    }
    // Start is called before the first frame update
    void Start()
    {
        textComp = GetComponent<Text>();
        message = textComp.text;
        if (relatedImage != null)
        {
            relatedImage.gameObject.SetActive(true);
        }
        textComp.text = "";
        Invoke("GoShowText", delayForStart);
    }

    void GoShowText()
    {
        StartCoroutine(TypeTextFromEnd());
    }

    /// <summary>
    /// Reverses the whole message, splits it into lines and walks lines and characters backwards,
    /// so the original lines are appended in order with a newline after each. "ab\ncd" becomes
    /// "ab\ncd\n".
    /// </summary>
    IEnumerator TypeText()
    {
        message = Reverse(message);
        string[] words = message.Split('\n');
        for (int j = words.Length-1; j >= 0;j--)
        {

            string msg = words[j];
            for (int i = msg.Length-1; i >=0 ; i--) {
                textComp.text += "" + msg[i];
                yield return new WaitForSeconds(letterPause);
            }
            textComp.text += "\n";
        }
    }

    IEnumerator TypeTextFromEnd()
    {
        for (int i = message.Length-1; i >=0; i--)
        {
            char letter = message[i];
            if(letter == '*')
            {
                letter = '✡';
            }

            textComp.text = letter + textComp.text;

            // With type sounds, each letter waits for a random clip's length divided by
            // timeDividedBy and then for letterPause. A 0.3 s clip with timeDividedBy 2 gives 0.15
            // s plus letterPause. WaitForSeconds uses scaled time, so typing halts while
            // Time.timeScale is 0.
            if(typeSounds != null && typeSounds.Length > 0)
            {
                sound = typeSounds[Random.Range(0, typeSounds.Length)];
                source.PlayOneShot(sound);
                yield return new WaitForSeconds(sound.length / timeDividedBy);
            }
            yield return new WaitForSeconds(letterPause);
        }

        if (nextText != null)
        {
            // An inactive next text is shown after 0.5 s, so its own components start then; an
            // active one only has its Animator enabled.
            if (!nextText.IsActive())
            {
                yield return new WaitForSeconds(0.5f);

                nextText.gameObject.SetActive(true);
            }
            else
            {
                if(nextText.GetComponent<Animator>() != null)
                {
                    nextText.GetComponent<Animator>().enabled = true;
                }
            }
        }

        if (enableThisObjAfterPlay != null)
        {
            enableThisObjAfterPlay.SetActive(true);
        }
    }

    string Reverse( string s)
    {
        char[] charArray = new char[s.Length];
        int len = s.Length - 1;

        for (int i = 0; i <= len; i++)
            charArray[i] = s[len - i];
        return new string(charArray);
    }

    IEnumerator DoDelay(float d)
    {
        yield return new WaitForSeconds(d);
    }
}
