/// <summary>
/// Each frame, checks whether this laser has reached the player's plane inside its hit band. Once a
/// hit is latched, it either spends 20000 points on a shield effect or ends the run. On a
/// run-ending hit it stops the player's flight, switches the controller to deceleration, records
/// the death, sets the shared pre-game-over flag and starts the crash effect. Either way it removes
/// itself so one laser acts only once.
/// </summary>
[System.Serializable]
public class LaserCollisions : UnityEngine.MonoBehaviour
{
    private UnityEngine.GameObject player;
    private UnityEngine.GameObject flying;
    private UnityEngine.AudioClip crash;
    private UnityEngine.GameObject LaserSnd;
    private UnityEngine.GameObject ShieldSnd;
    private UnityEngine.GameObject FlyingLaserCrashPivot;
    private UnityEngine.GameObject animCrash;
    private UnityEngine.GameObject crackDecal;
    /// <summary>
    /// Once true, it is never cleared. The outcome below therefore runs in that same frame, whether
    /// or not the game is already over.
    /// </summary>
    private bool detectCol;
    private UnityEngine.GameObject mainCamera;
    private UnityEngine.GameObject camPivot;
    private UnityEngine.GameObject crackedBlockAnim;
    private UnityEngine.GameObject mainCont;
    private UnityEngine.GameObject ScorePlaneInfo;
    /// <summary>
    /// 1 tests a vertical band below the player and 2 tests a horizontal band around the player.
    /// Any other value never latches a hit.
    /// </summary>
    public int laserType;
    private UnityEngine.Transform beam;

    public virtual void Start()
    {
        // Each path must resolve when Start runs; Update dereferences player, flying, mainCont and
        // the sound objects without null checks.
        animCrash = UnityEngine.GameObject.Find("Player/FlyingLaserCrashPivot/FlyingLaserCrash");
        FlyingLaserCrashPivot = UnityEngine.GameObject.Find("Player/FlyingLaserCrashPivot");
        player = UnityEngine.GameObject.Find("Player");
        flying = UnityEngine.GameObject.Find("Player/Flying");
        LaserSnd = UnityEngine.GameObject.Find("Main Camera/LaserSound");
        ShieldSnd = UnityEngine.GameObject.Find("Main Camera/ShieldSound");
        detectCol = false;
        mainCamera = UnityEngine.GameObject.Find("Main Camera");
        camPivot = UnityEngine.GameObject.Find("Player/CameraPivot");
        crackedBlockAnim = UnityEngine.GameObject.Find("CrackedBlockAnim");
        mainCont = UnityEngine.GameObject.Find("MAIN_CONTROLLER");
        ScorePlaneInfo = UnityEngine.GameObject.Find("Main Camera/TXTDistancePivot/TXTDistance/GameText/ScorePlaneInfo");
    }

    public virtual void Update()
    {
        if (!StaticVariables.preGameOver)
        {
            if (laserType == 1)
            {
                // Type 1 hits once z is below 1.3 and the laser's y lies strictly between 0.75 and
                // 0.3 below the player's y. With the player at y = 2, that is any y between 1.25
                // and 1.7.
                if (this.transform.position.z < 1.3f)
                {
                    if (this.transform.position.y < (player.transform.position.y - 0.3f))
                    {
                        if (this.transform.position.y > (player.transform.position.y - 0.75f))
                        {
                            detectCol = true;
                        }
                    }
                }
            }
            if (laserType == 2)
            {
                // Type 2 hits once z is below 1.3 and x is strictly within 0.35 of the player's x.
                // With the player at x = 0, that is any x between -0.35 and 0.35.
                if (this.transform.position.z < 1.3f)
                {
                    if (this.transform.position.x < (player.transform.position.x + 0.35f))
                    {
                        if (this.transform.position.x > (player.transform.position.x - 0.35f))
                        {
                            detectCol = true;
                        }
                    }
                }
            }
        }

        if (detectCol)
        {
            // The comparison is strict, so a score of exactly 20000 does not buy the shield. A
            // score of 25000 survives and leaves 5000.
            if (StaticVariables.playerScore > 20000f)
            {
                // Makes the score info plane fully opaque and resets its texture's y offset before
                // the fade starts.
                UnityEngine.Color color = ScorePlaneInfo.renderer.material.color;
                color.a = 1;
                ScorePlaneInfo.renderer.material.color = color;
                UnityEngine.Vector2 offset = ScorePlaneInfo.renderer.material.mainTextureOffset;
                offset.y = 0;
                ScorePlaneInfo.renderer.material.mainTextureOffset = offset;
                // Removing and re-adding HideScoresBar restarts its fade, because its Start resets
                // alpha and position.
                if (ScorePlaneInfo.GetComponent("HideScoresBar") == null)
                {
                    ScorePlaneInfo.AddComponent("HideScoresBar");
                }
                else
                {
                    UnityEngine.Object.Destroy(ScorePlaneInfo.GetComponent("HideScoresBar"));
                    ScorePlaneInfo.AddComponent("HideScoresBar");
                }
                StaticVariables.playerScore -= 20000f;
                StaticVariables.FlyingLaserContactPivot.SetActive(true);
                ShieldSnd.audio.Play();
                // The contact object's LaserContact is replaced, and the new component's Start
                // replays the contact animation.
                LaserContact laserContactComp = (LaserContact)StaticVariables.FlyingLaserContactPivot.transform.GetChild(0).gameObject.GetComponent("LaserContact");
                UnityEngine.Object.Destroy(laserContactComp);
                StaticVariables.FlyingLaserContactPivot.transform.GetChild(0).gameObject.AddComponent("LaserContact");
                UnityEngine.Object.Destroy(this);
            }
            else
            {
                // Run-ending branch: hides the flying object and replaces AB_Accelerate with
                // Decelerate on the main controller. It removes AB_ReverseControl only when one is
                // present.
                flying.SetActive(false);
                AB_Accelerate abAccelComp = (AB_Accelerate)mainCont.GetComponent("AB_Accelerate");
                UnityEngine.Object.Destroy(abAccelComp);
                mainCont.AddComponent("Decelerate");
                AB_ReverseControl abRevCtrlComp = (AB_ReverseControl)mainCont.GetComponent("AB_ReverseControl");
                if (abRevCtrlComp) UnityEngine.Object.Destroy(abRevCtrlComp);
                // GetInt returns 0 for a missing key, so the first laser death stores 1.
                int deathsFromLaser = UnityEngine.PlayerPrefs.GetInt("Statistics_DeathByLaser");
                deathsFromLaser += 1;
                UnityEngine.PlayerPrefs.SetInt("Statistics_DeathByLaser", deathsFromLaser);
                LaserSnd.audio.Play();
                // Setting preGameOver stops the score display in Info and lets LastSteps record
                // the run's results.
                StaticVariables.preGameOver = true;
                StaticVariables.FlyingLaserCrashPivot.SetActive(true);
                StaticVariables.FlyingLaserCrashPivot.transform.GetChild(0).gameObject.AddComponent("LaserColCrash");
                UnityEngine.Object.Destroy(this);
            }
        }
    }

    public virtual void Main()
    {
    }
}
