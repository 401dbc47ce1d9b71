/// <summary>
/// While the game is not paused, moves the object toward negative world z at the shared speed per
/// second. Passing the literal 0 as the Space argument selects world space. Once world z drops
/// below -80, it destroys the whole object.
/// </summary>
[System.Serializable]
public class MoveBonusFlare : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (!StaticVariables.paused)
        {
            this.transform.Translate(new UnityEngine.Vector3(0, 0, (-StaticVariables.speed * UnityEngine.Time.deltaTime)), 0);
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
