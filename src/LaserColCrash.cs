/// <summary>
/// Ramps the shader value "_Blend" from 0 to 1 on every direct child's material. When the ramp
/// finishes, it adds the RotateGameOverHologram component to the game-over center object once and
/// plays this object's animation.
/// </summary>
[System.Serializable]
public class LaserColCrash : UnityEngine.MonoBehaviour
{
    private float col;
    private float cnt;
    private int flag = 0;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // col swings between 0 and 1 four times faster than a plain sine of time.
        col = ((UnityEngine.Mathf.Sin((UnityEngine.Time.time * 8)) + 1) / 2);
        // The step is 0.05 per frame and is not scaled by deltaTime, so the ramp takes about 20
        // frames, roughly a third of a second at 60 fps.
        if (this.flag == 0) this.cnt += 0.05f;
        // flag makes the hologram and animation start only once, and holds cnt at 1 from then on.
        if (this.cnt > 1 && this.flag == 0)
        {
            this.cnt = 1;
            UnityEngine.GameObject.Find("Player/GameOverCenter").AddComponent("RotateGameOverHologram");
            this.gameObject.animation.Play();
            flag = 1;
        }
        for (int i = 0; i < this.transform.childCount; i++)
        {
            this.transform.GetChild(i).gameObject.renderer.material.SetFloat("_Blend", this.cnt);
        }
    }

    public virtual void Main()
    {
    }
}
