/// <summary>
/// Steers the player by the input axes, the other way round while an AB_ReverseControl is on the
/// same object, and adds the distance flown to the score, while the run lasts.
/// </summary>
[System.Serializable]
public class PlayerControl : UnityEngine.MonoBehaviour
{
    public float steerSpeed;
    private UnityEngine.GameObject player;

    public PlayerControl()
    {
        this.steerSpeed = 3f;
    }

    public virtual void Start()
    {
        this.player = UnityEngine.GameObject.Find("Player");
    }

    public virtual void Update()
    {
        if (!StaticVariables.paused && !StaticVariables.preGameOver)
        {
            float direction = this.gameObject.GetComponent("AB_ReverseControl") ? -1 : 1;
            float step = direction * this.steerSpeed * UnityEngine.Time.deltaTime;
            this.player.transform.Translate(UnityEngine.Input.GetAxis("Horizontal") * step, UnityEngine.Input.GetAxis("Vertical") * step, 0, UnityEngine.Space.World);
            // The score is the distance flown.
            StaticVariables.playerScore += StaticVariables.speed * UnityEngine.Time.deltaTime;
        }
    }

    public virtual void Main()
    {
    }
}
