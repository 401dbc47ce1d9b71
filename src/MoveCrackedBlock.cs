/// <summary>
/// Moves the object toward negative world z like MoveObject, but starts at 10% of the shared speed.
/// The speed ramps up linearly to full over 2 seconds from Start, and the object is destroyed once
/// z drops below -80.
/// </summary>
[System.Serializable]
public class MoveCrackedBlock : UnityEngine.MonoBehaviour
{
    private float speed;
    private float timer;

    public virtual void Start()
    {
        this.speed = 0.1f;
        this.timer = UnityEngine.Time.time;
    }

    public virtual void Update()
    {
        if (!StaticVariables.paused)
        {
            float pause = 2;
            // Mathf.Lerp clamps its t argument to 0–1, so one second after Start the factor is
            // 0.55, and from two seconds on it stays at 1.
            this.transform.Translate(new UnityEngine.Vector3(0, 0, (-StaticVariables.speed * UnityEngine.Time.deltaTime * UnityEngine.Mathf.Lerp(this.speed, 1, (((UnityEngine.Time.time - this.timer) / pause))))), 0);
            if (this.transform.position.z < -80 && this.gameObject)
            {
                UnityEngine.Object.Destroy(this.gameObject);
            }
        }
    }

    public virtual void Main()
    {
    }
}
