/// <summary>
/// Replays the object's animation when the component is added. Once the animation stops, it
/// deactivates the shared contact pivot and removes itself.
/// </summary>
[System.Serializable]
public class LaserContact : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
        this.gameObject.animation.Stop();
        this.gameObject.animation.Play();
    }

    public virtual void Update()
    {
        if (!this.gameObject.animation.isPlaying)
        {
            StaticVariables.FlyingLaserContactPivot.SetActive(false);
            UnityEngine.Object.Destroy(this);
        }
    }

    public virtual void Main()
    {
    }
}
