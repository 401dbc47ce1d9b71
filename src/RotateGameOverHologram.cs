/// <summary>
/// Turns the game-over hologram about y every frame, and marks the run over.
/// </summary>
[System.Serializable]
public class RotateGameOverHologram : UnityEngine.MonoBehaviour
{
    public float degreesPerSecond;

    public RotateGameOverHologram()
    {
        this.degreesPerSecond = 90f;
    }

    public virtual void Start()
    {
        StaticVariables.gameOver = true;
    }

    public virtual void Update()
    {
        UnityEngine.Vector3 angles = this.transform.eulerAngles;
        angles.y += this.degreesPerSecond * UnityEngine.Time.deltaTime;
        this.transform.eulerAngles = angles;
    }

    public virtual void Main()
    {
    }
}
