/// <summary>
/// Counts frames to work out frames per second every half second of real time. Until the
/// pre-game-over flag is set, it also writes the player's score to a scene text mesh, with the
/// digits grouped in threes. Text and GetRect draw a string with immediate-mode GUI from a bitmap
/// font laid out as an 8 by 8 grid. Text places one square per character, and GetRect picks that
/// character's grid cell from its character code.
/// </summary>
[System.Serializable]
public class Info : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Seconds of real time between frame-rate samples; the constructor sets it to 0.5.
    /// </summary>
    public float updateInterval;
    /// <summary>
    /// Real time of the last frame-rate sample, kept as a double and compared against the float
    /// clock in Update.
    /// </summary>
    private double lastInterval;
    private int frames = 0;
    /// <summary>
    /// Frames counted since the last sample divided by the real seconds they took.
    /// </summary>
    private float fps;
    private int cnt = 0;
    private int meterCounter;
    private UnityEngine.TextMesh tm;
    public UnityEngine.Texture tex;
    /// <summary>
    /// Lists the first 41 glyphs in the same order as GetRect lays out their cells: a–z, then 1–9
    /// and 0, then + - . ! ?.
    /// </summary>
    public string mainStr;

    public Info()
    {
        this.updateInterval = 0.5f;
        this.mainStr = "abcdefghijklmnopqrstuvwxyz1234567890+-.!?";
    }

    public virtual void Start()
    {
        // realtimeSinceStartup is not scaled by Time.timeScale, so the frame rate is measured in
        // wall-clock time.
        this.lastInterval = UnityEngine.Time.realtimeSinceStartup;
        this.frames = 0;
        // The object at this path must exist when Start runs; otherwise Find returns null and the
        // GetComponent call throws.
        this.tm = (UnityEngine.TextMesh)UnityEngine.GameObject.Find("Main Camera/TXTDistancePivot/TXTDistance/GameText").GetComponent(typeof(UnityEngine.TextMesh));
    }

    public virtual void OnGUI()
    {
    }

    public virtual void Update()
    {
        ++frames;
        float timeNow = UnityEngine.Time.realtimeSinceStartup;
        // Example: 30 frames counted over 0.5 s gives an fps of 60, and then the count restarts
        // from this frame's time.
        if (timeNow > (lastInterval + updateInterval))
        {
            fps = (float)(frames / (timeNow - lastInterval));
            frames = 0;
            lastInterval = timeNow;
        }
        ++meterCounter;
        // Once preGameOver is set, the text is left as it is, so the final score shown is the one
        // written elsewhere at game over.
        if (!StaticVariables.preGameOver)
        {
            // The displayed value is the score times 5, rounded up, so a score of 1234.3 shows as
            // 6172.
            string scoreText = UnityEngine.Mathf.Ceil((StaticVariables.playerScore * 5)).ToString();
            string res = scoreText;
            // Inserts a space before every third digit counted from the right. Each insert
            // position is taken from the original length, and inserting right to left keeps the
            // positions further left valid. Example: "1234567" has length 7, so the loop runs for
            // i = 1 and 2, inserting at 4 and then at 1 to give "1 234 567". A value of three
            // digits or fewer skips the loop.
            for (int i = 1; i < UnityEngine.Mathf.Ceil((scoreText.Length / 3f)); i++)
            {
                res = res.Insert(((scoreText.Length - (i * 3))), " ");
            }
            this.tm.text = res;
        }
    }

    /// <summary>
    /// Each character is drawn as a fontSize square, and x advances by fontSize / 1.2 per
    /// character. With a fontSize of 24 that is a 20-pixel step, so neighbouring glyphs overlap by
    /// 4 pixels.
    /// </summary>
    public virtual void Text(int xpos, int ypos, UnityEngine.Texture imageFont, string txt, int fontSize)
    {
        int length = txt.Length;
        for (int i = 0; i < length; ++i)
        {
            // The char is widened to its integer code for GetRect. The final true argument keeps
            // transparency when drawing.
            UnityEngine.GUI.DrawTextureWithTexCoords(new UnityEngine.Rect((i * (fontSize / 1.2f)) + xpos, ypos, fontSize, fontSize), imageFont, GetRect(txt[i]), true);
        }
    }

    /// <summary>
    /// Returns the texture-coordinate rectangle of one cell in an 8 by 8 grid. The x value is the
    /// column / 8, and the rows step down through negative y values in eighths. The cell at the
    /// origin is the fallback for any unmapped code.
    /// </summary>
    public virtual UnityEngine.Rect GetRect(int symbolNum)
    {
        UnityEngine.Rect r = new UnityEngine.Rect(0, 0, 1f / 8, 1f / 8);
        switch (symbolNum)
        {
            // Case labels are character codes, starting with 97 for 'a'. Each following letter
            // moves one column right and wraps to the next row after column 7, so 'i' starts the
            // second row.
            case 97:
            {
                r = new UnityEngine.Rect(0, -1f / 8, 1f / 8, 1f / 8);
                break;
            }

            case 98:
            {
                r = new UnityEngine.Rect(1f / 8, -1f / 8, 1f / 8, 1f / 8);
                break;
            }

            case 99:
            {
                r = new UnityEngine.Rect(2f / 8, -1f / 8, 1f / 8, 1f / 8);
                break;
            }

            case 100:
            {
                r = new UnityEngine.Rect(3f / 8, -1f / 8, 1f / 8, 1f / 8);
                break;
            }

            case 101:
            {
                r = new UnityEngine.Rect(4f / 8, -1f / 8, 1f / 8, 1f / 8);
                break;
            }

            case 102:
            {
                r = new UnityEngine.Rect(5f / 8, -1f / 8, 1f / 8, 1f / 8);
                break;
            }

            case 103:
            {
                r = new UnityEngine.Rect(6f / 8, -1f / 8, 1f / 8, 1f / 8);
                break;
            }

            case 104:
            {
                r = new UnityEngine.Rect(7f / 8, -1f / 8, 1f / 8, 1f / 8);
                break;
            }

            case 105:
            {
                r = new UnityEngine.Rect(0, -2f / 8, 1f / 8, 1f / 8);
                break;
            }

            case 106:
            {
                r = new UnityEngine.Rect(1f / 8, -2f / 8, 1f / 8, 1f / 8);
                break;
            }

            case 107:
            {
                r = new UnityEngine.Rect(2f / 8, -2f / 8, 1f / 8, 1f / 8);
                break;
            }

            case 108:
            {
                r = new UnityEngine.Rect(3f / 8, -2f / 8, 1f / 8, 1f / 8);
                break;
            }

            case 109:
            {
                r = new UnityEngine.Rect(4f / 8, -2f / 8, 1f / 8, 1f / 8);
                break;
            }

            case 110:
            {
                r = new UnityEngine.Rect(5f / 8, -2f / 8, 1f / 8, 1f / 8);
                break;
            }

            case 111:
            {
                r = new UnityEngine.Rect(6f / 8, -2f / 8, 1f / 8, 1f / 8);
                break;
            }

            case 112:
            {
                r = new UnityEngine.Rect(7f / 8, -2f / 8, 1f / 8, 1f / 8);
                break;
            }

            case 113:
            {
                r = new UnityEngine.Rect(0, -3f / 8, 1f / 8, 1f / 8);
                break;
            }

            case 114:
            {
                r = new UnityEngine.Rect(1f / 8, -3f / 8, 1f / 8, 1f / 8);
                break;
            }

            case 115:
            {
                r = new UnityEngine.Rect(2f / 8, -3f / 8, 1f / 8, 1f / 8);
                break;
            }

            case 116:
            {
                r = new UnityEngine.Rect(3f / 8, -3f / 8, 1f / 8, 1f / 8);
                break;
            }

            case 117:
            {
                r = new UnityEngine.Rect(4f / 8, -3f / 8, 1f / 8, 1f / 8);
                break;
            }

            case 118:
            {
                r = new UnityEngine.Rect(5f / 8, -3f / 8, 1f / 8, 1f / 8);
                break;
            }

            case 119:
            {
                r = new UnityEngine.Rect(6f / 8, -3f / 8, 1f / 8, 1f / 8);
                break;
            }

            case 120:
            {
                r = new UnityEngine.Rect(7f / 8, -3f / 8, 1f / 8, 1f / 8);
                break;
            }

            case 121:
            {
                r = new UnityEngine.Rect(0, -4f / 8, 1f / 8, 1f / 8);
                break;
            }

            case 122:
            {
                r = new UnityEngine.Rect(1f / 8, -4f / 8, 1f / 8, 1f / 8);
                break;
            }

            // Digits continue straight after 'z', beginning with '1' (49) at column 2. '0' (48)
            // comes after '9' rather than before '1'.
            case 49:
            {
                r = new UnityEngine.Rect(2f / 8, -4f / 8, 1f / 8, 1f / 8);
                break;
            }

            case 50:
            {
                r = new UnityEngine.Rect(3f / 8, -4f / 8, 1f / 8, 1f / 8);
                break;
            }

            case 51:
            {
                r = new UnityEngine.Rect(4f / 8, -4f / 8, 1f / 8, 1f / 8);
                break;
            }

            case 52:
            {
                r = new UnityEngine.Rect(5f / 8, -4f / 8, 1f / 8, 1f / 8);
                break;
            }

            case 53:
            {
                r = new UnityEngine.Rect(6f / 8, -4f / 8, 1f / 8, 1f / 8);
                break;
            }

            case 54:
            {
                r = new UnityEngine.Rect(7f / 8, -4f / 8, 1f / 8, 1f / 8);
                break;
            }

            case 55:
            {
                r = new UnityEngine.Rect(0, -5f / 8, 1f / 8, 1f / 8);
                break;
            }

            case 56:
            {
                r = new UnityEngine.Rect(1f / 8, -5f / 8, 1f / 8, 1f / 8);
                break;
            }

            case 57:
            {
                r = new UnityEngine.Rect(2f / 8, -5f / 8, 1f / 8, 1f / 8);
                break;
            }

            case 48:
            {
                r = new UnityEngine.Rect(3f / 8, -5f / 8, 1f / 8, 1f / 8);
                break;
            }

            // The punctuation codes here are '+' 43, '-' 45, '.' 46, '!' 33 and '?' 63. They fill
            // the rest of the row after '0' and wrap into the next row.
            case 43:
            {
                r = new UnityEngine.Rect(4f / 8, -5f / 8, 1f / 8, 1f / 8);
                break;
            }

            case 45:
            {
                r = new UnityEngine.Rect(5f / 8, -5f / 8, 1f / 8, 1f / 8);
                break;
            }

            case 46:
            {
                r = new UnityEngine.Rect(6f / 8, -5f / 8, 1f / 8, 1f / 8);
                break;
            }

            case 33:
            {
                r = new UnityEngine.Rect(7f / 8, -5f / 8, 1f / 8, 1f / 8);
                break;
            }

            case 63:
            {
                r = new UnityEngine.Rect(0, -6f / 8, 1f / 8, 1f / 8);
                break;
            }

            default:
            {
                // Slash, backslash, both parentheses and space are matched in this if chain
                // instead of as case labels. They take columns 1 to 5 of the same row as '?'.
                if (symbolNum == '/')
                {
                    r = new UnityEngine.Rect(1f / 8, -6f / 8, 1f / 8, 1f / 8);
                }
                else
                {
                    if (symbolNum == '\\')
                    {
                        r = new UnityEngine.Rect(2f / 8, -6f / 8, 1f / 8, 1f / 8);
                    }
                    else
                    {
                        if (symbolNum == '(')
                        {
                            r = new UnityEngine.Rect(3f / 8, -6f / 8, 1f / 8, 1f / 8);
                        }
                        else
                        {
                            if (symbolNum == ')')
                            {
                                r = new UnityEngine.Rect(4f / 8, -6f / 8, 1f / 8, 1f / 8);
                            }
                            else
                            {
                                if (symbolNum == 32)
                                {
                                    r = new UnityEngine.Rect(5f / 8, -6f / 8, 1f / 8, 1f / 8);
                                }
                                else
                                {
                                    // Every other code lands here, uppercase letters included, and
                                    // gets the same origin cell as the default set above the
                                    // switch.
                                    r = new UnityEngine.Rect(0, 0, 1f / 8, 1f / 8);
                                }
                            }
                        }
                    }
                }
                break;
            }
        }
        return r;
    }

    public virtual void Main()
    {
    }
}
