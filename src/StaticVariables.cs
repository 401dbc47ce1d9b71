/// <summary>
/// The state of a run that the scripts share: its flags, speed and score, the hammers and their
/// icons, the city colour and the crash pivots that the scene hands over.
/// </summary>
[System.Serializable]
public class StaticVariables
{
    public static bool gameOver;
    public static bool preGameOver;
    public static bool paused;
    public static float speed = 10f;
    public static float playerScore;
    public static int bonusHammer;
    // 1 stacks the hammer icons down a column, 0 lays them along a row.
    public static int hammersVector = 1;
    public static int uploadScoreFlag;
    public static UnityEngine.Vector2 hammersPos = new UnityEngine.Vector2(20, 20);
    public static UnityEngine.Color cityCurrentColor = new UnityEngine.Color(1, 1, 1, 1);
    public static UnityEngine.GameObject FlyingCrashPivot;
    public static UnityEngine.GameObject FlyingLaserCrashPivot;
    public static UnityEngine.GameObject FlyingLaserContactPivot;
}
