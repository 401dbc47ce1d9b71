/// <summary>
/// This object steps the full speed value every frame, without deltaTime, so how fast it moves
/// depends on the frame rate.
/// </summary>
[System.Serializable]
public class MoveObject : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (!StaticVariables.paused)
        {
            this.transform.Translate(new UnityEngine.Vector3(0, 0, -StaticVariables.speed), 0);
            if (this.transform.position.z < -80 && ((bool)this.gameObject))
            {
                UnityEngine.Object.Destroy(this.gameObject);
            }
        }
    }

    public virtual void Main()
    {
    }
}
