/// <summary>
/// Brings the track speed down to 0 over a short time after a laser death, then removes itself.
/// </summary>
[System.Serializable]
public class Decelerate : UnityEngine.MonoBehaviour
{
    public float duration;
    private float startSpeed;
    private float timer;

    public Decelerate()
    {
        this.duration = 1f;
    }

    public virtual void Start()
    {
        this.startSpeed = StaticVariables.speed;
        this.timer = UnityEngine.Time.time;
    }

    public virtual void Update()
    {
        StaticVariables.speed = UnityEngine.Mathf.Lerp(this.startSpeed, 0, ((UnityEngine.Time.time - this.timer) / this.duration));
        if (StaticVariables.speed == 0)
        {
            UnityEngine.Object.Destroy(this);
        }
    }

    public virtual void Main()
    {
    }
}
