/// <summary>
/// Moves the object toward negative world z at a speed that ramps from 10% to full over 0.6 seconds
/// from Start. It destroys the object once z drops below -80.
/// </summary>
[System.Serializable]
public class MoveCrackedDecal : UnityEngine.MonoBehaviour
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
            float pause = 0.6f;
            // t is clamped by Mathf.Lerp, so at 0.3 s the factor is 0.55, and from 0.6 s on it is
            // full speed.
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
