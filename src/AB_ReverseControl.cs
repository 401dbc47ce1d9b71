/// <summary>
/// An antibonus: the same timed effect and music as AB_Accelerate at the track's own speed; while it
/// is on MAIN_CONTROLLER, PlayerControl steers the other way round.
/// </summary>
[System.Serializable]
public class AB_ReverseControl : AB_Accelerate
{
    public AB_ReverseControl()
    {
        this.speedFactor = 1f;
    }
}
