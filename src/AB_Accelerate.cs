/// <summary>
/// An antibonus: raises the track speed by its factor for a few seconds, the antibonus music playing
/// in place of the main music, then takes the factor off again, puts the music back and removes
/// itself. Removed early by a crash, it puts nothing back.
/// </summary>
[System.Serializable]
public class AB_Accelerate : UnityEngine.MonoBehaviour
{
    public float duration;
    public float speedFactor;
    private float timer;
    private GameMaterials GameMatComp;

    public AB_Accelerate()
    {
        this.duration = 5f;
        this.speedFactor = 1.5f;
    }

    public virtual void Start()
    {
        this.GameMatComp = (GameMaterials)this.gameObject.GetComponent("GameMaterials");
        StaticVariables.speed *= this.speedFactor;
        this.timer = UnityEngine.Time.time;
        this.GameMatComp.MainMusic.Stop();
        this.GameMatComp.AntibonusMusic.Play();
    }

    public virtual void Update()
    {
        if ((UnityEngine.Time.time - this.timer) > this.duration)
        {
            StaticVariables.speed /= this.speedFactor;
            this.GameMatComp.AntibonusMusic.Stop();
            this.GameMatComp.MainMusic.Play();
            UnityEngine.Object.Destroy(this);
        }
    }

    public virtual void Main()
    {
    }
}
