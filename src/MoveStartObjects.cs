/// <summary>
/// While the game is not paused, moves the object toward negative world z at the shared speed and
/// destroys it once z drops below -80.
/// </summary>
[System.Serializable]
public class MoveStartObjects : UnityEngine.MonoBehaviour
{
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
