/// <summary>
/// Once the crash animation has stopped playing, lowers the player until its feet, 0.62 below its
/// y as the hit tests take them, reach the ground at y 0, then removes itself.
/// </summary>
[System.Serializable]
public class DropOnGround : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject animFlying;
    public float dropSpeed;

    public DropOnGround()
    {
        this.dropSpeed = 2f;
    }

    public virtual void Update()
    {
        if (!this.animFlying.animation.isPlaying)
        {
            UnityEngine.Vector3 pos = this.transform.position;
            pos.y -= this.dropSpeed * UnityEngine.Time.deltaTime;
            if ((pos.y - 0.62f) <= 0)
            {
                pos.y = 0.62f;
                UnityEngine.Object.Destroy(this);
            }
            this.transform.position = pos;
        }
    }

    public virtual void Main()
    {
    }
}
