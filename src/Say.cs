/*
 * Plays a scripted sequence: the text asset is split on newlines and underscores with empty pieces
 * dropped, and line i is shown while clip i plays for its length, either whole or revealed
 * character by character. Space ends the current line; after the last one, the text and this
 * object are deactivated.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(AudioSource))]
public class Say : MonoBehaviour
{
    public Text UI_text;

    public TextAsset txt;
    /// <summary>
    /// 对应语句的语音
    /// </summary>
    public AudioClip [] say;

    int record = 0;
    float time;

    string[] saytxt;

    AudioSource Audio;
    static readonly string space = "\u00A0";

    public bool perText;

    float perTime;

    float perTimeReduce;

    void Start()
    {
        Audio = GetComponent<AudioSource>();
        if (txt != null)
        {
            var text = txt.ToString().Replace(" ",space);
            saytxt = text.Split(new char[] { '\n','_' });
            var lines = new List<string>();
            foreach (var line in saytxt)
            {
                if (line.Length != 0)
                {
                    lines.Add(line);
                }
            }
            saytxt = lines.ToArray();
            if (saytxt.Length == say.Length)
            {
                // Starting at -1 makes the first Update increment land on index 0; a count
                // mismatch only logs.
                record = -1;
            }
            else
            {
                print("音频数量和语句数量不匹配哦 w");
                record = -1;
            }

        }
    }
    void Update()
    {
        if (time > 0)
        {
            time -= Time.deltaTime;
            if (perText)
            {
                perTimeReduce -= Time.deltaTime;
                if (perTimeReduce < 0)
                {
                    perTimeReduce += perTime;
                    try
                    {
                        // Each tick reveals one more character; once the line is complete,
                        // Substring throws and the catch zeroes time, starting the next line
                        // early. A 3-character line with a 1.5 s clip ticks every 0.5 s.
                        UI_text.text = saytxt[record].Substring(0, UI_text.text.Length + 1);
                    }
                    catch
                    {
                        time = 0;
                    }
                }
            }
        }
        else
        {
            if (saytxt != null && record < saytxt.Length-1)
            {
                record++;
                // A line without a clip leaves time at 0, so it is skipped on the next frame.
                if (record >= 0 && record < say.Length && say[record] != null)
                {
                    time = say[record].length;
                    if (!perText)
                        UI_text.text = saytxt[record];
                    else
                    {
                        UI_text.text = "";
                        perTime = time / saytxt[record].Length;
                        // Zero makes the first character appear on the next frame.
                        perTimeReduce = 0;
                    }
                    Audio.clip = say[record];
                    Audio.Play();
                }
            }
            else
            {
                // Also reached on the first frame when no text asset was set.
                UI_text.gameObject.SetActive(false);
                gameObject.SetActive(false);
            }
        }
        if (Input.GetKeyDown(KeyCode.Space))
        {
            time = 0;
        }
    }
}
