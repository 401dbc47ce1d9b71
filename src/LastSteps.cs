/// <summary>
/// Waits for the pre-game-over flag and then, in a single frame, stores the run's score and
/// play-time statistics in PlayerPrefs. In the same frame it writes the final grouped score,
/// switches to the game-over music and removes itself.
/// </summary>
[System.Serializable]
public class LastSteps : UnityEngine.MonoBehaviour
{
    private UnityEngine.TextMesh tm;
    private GameMaterials GameMatComp;

    public virtual void Start()
    {
        this.tm = (UnityEngine.TextMesh)UnityEngine.GameObject.Find("Main Camera/TXTDistancePivot/TXTDistance/GameText").GetComponent(typeof(UnityEngine.TextMesh));
        this.GameMatComp = (GameMaterials)UnityEngine.GameObject.Find("MAIN_CONTROLLER").GetComponent("GameMaterials");
    }

    public virtual void Update()
    {
        if (StaticVariables.preGameOver)
        {
            int bestScore = UnityEngine.PlayerPrefs.GetInt("Statistics_BestScore");
            // Only a score above the stored best replaces it, truncated to an int, and sets the
            // upload flag to 0. Otherwise the flag is set to 1, both in PlayerPrefs and in
            // StaticVariables.
            if (StaticVariables.playerScore > bestScore)
            {
                UnityEngine.PlayerPrefs.SetInt("Statistics_BestScore", ((int)StaticVariables.playerScore));
                UnityEngine.PlayerPrefs.SetInt("Upload_Score_Flag", 0);
                StaticVariables.uploadScoreFlag = 0;
            }
            else
            {
                UnityEngine.PlayerPrefs.SetInt("Upload_Score_Flag", 1);
                StaticVariables.uploadScoreFlag = 1;
            }
            UnityEngine.PlayerPrefs.SetInt("Statistics_LastDistance", ((int)StaticVariables.playerScore));
            // Play time is the number of seconds since the level loaded, truncated to whole
            // seconds when stored.
            if (UnityEngine.Time.timeSinceLevelLoad > UnityEngine.PlayerPrefs.GetInt("Statistics_LongestPlayTime"))
            {
                UnityEngine.PlayerPrefs.SetInt("Statistics_LongestPlayTime", ((int)UnityEngine.Time.timeSinceLevelLoad));
            }
            UnityEngine.PlayerPrefs.SetInt("Statistics_LastPlayTime", ((int)UnityEngine.Time.timeSinceLevelLoad));
            // Adds this run's seconds to the stored total and drops the fraction, so 100 stored
            // plus 42.8 gives 142.
            int totalPlayTime = (int)(UnityEngine.PlayerPrefs.GetInt("Statistics_TotalPlayTime") + UnityEngine.Time.timeSinceLevelLoad);
            UnityEngine.PlayerPrefs.SetInt("Statistics_TotalPlayTime", totalPlayTime);
            // Uses the same times-5 and grouping rule as Info.Update, so 1234.4 becomes 6172 and
            // is shown as "6 172".
            string scoreText = UnityEngine.Mathf.Ceil((StaticVariables.playerScore * 5)).ToString();
            string res = scoreText;
            for (int i = 1; i < UnityEngine.Mathf.Ceil((scoreText.Length / 3f)); i++)
            {
                res = res.Insert(((scoreText.Length - (i * 3))), " ");
            }
            this.tm.text = res;
            // The GameMaterials component on MAIN_CONTROLLER must hold all four audio sources used
            // here.
            this.GameMatComp.MainMusic.Stop();
            this.GameMatComp.AntibonusMusic.Stop();
            this.GameMatComp.PortalMusic.Stop();
            this.GameMatComp.GameOverMusic.Play();
            UnityEngine.Object.Destroy(this);
        }
    }

    public virtual void Main()
    {
    }
}
