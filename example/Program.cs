using UnityEngine;

/// <summary>
/// The start: does the host's part that Unity and the game's scene would do. It builds the objects
/// that the scripts look up, places a short track and steps frames until the run is over.
/// </summary>
public static class Program
{
    public const float Frame = 1f / 60;

    /// <summary>
    /// A fresh scene and a new run: each script where its Find calls and fields expect it, the three
    /// crash pivots handed to StaticVariables and hidden. Art and sound are blank placeholders.
    /// </summary>
    public static void BuildScene()
    {
        Scene.Reset();
        // A new run, as the game's menu would start one: statics outlive a scene.
        StaticVariables.gameOver = false;
        StaticVariables.preGameOver = false;
        StaticVariables.paused = false;
        StaticVariables.speed = 10;
        StaticVariables.playerScore = 0;
        StaticVariables.bonusHammer = 0;
        StaticVariables.hammersVector = 1;
        StaticVariables.cityCurrentColor = new Color(1, 1, 1, 1);

        GameObject main = new GameObject("MAIN_CONTROLLER");
        GameMaterials materials = (GameMaterials)main.AddComponent("GameMaterials");
        materials.screenHammer = new Texture();
        materials.MainMusic = Sound(main);
        materials.AntibonusMusic = Sound(main);
        materials.PortalMusic = Sound(main);
        materials.GameOverMusic = Sound(main);
        materials.blockCracked = Animated(Prefab("blockCracked"), "idle", 1);
        materials.crackDecal = Prefab("crackDecal");
        materials.decalCrackedAnim = Animated(Prefab("decalCrackedAnim"), "crash", 1);
        Prefab("Piece").transform.parent = materials.decalCrackedAnim.transform;
        materials.emptyMat = new Material();
        main.AddComponent("PlayerControl");
        main.AddComponent("Info");
        main.AddComponent("LastSteps");
        main.AddComponent("B_Hammer");

        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent("Camera");
        foreach (string name in new[] { "AudioSRC", "CrashSound", "BlockCrashSound", "BonusSound", "AntiBonusSound", "PickedCoin", "LaserSound", "ShieldSound" })
            Sound(Child(camera, name));
        GameObject text = Child(Child(Child(camera, "TXTDistancePivot"), "TXTDistance"), "GameText");
        text.AddComponent("TextMesh");
        Child(text, "ScorePlaneInfo").AddComponent("PositionScorePlaneInfo");

        GameObject player = new GameObject("Player");
        player.transform.position = new Vector3(0, 1.62f, 0);
        foreach (string name in new[] { "Flying", "CameraPivot", "Bone1", "GameOverCenter" }) Child(player, name);
        StaticVariables.FlyingCrashPivot = Animated(Child(player, "FlyingCrashPivot"), "Take 001", 1);
        Animated(Child(StaticVariables.FlyingCrashPivot, "FlyingCrash"), "Take 001", 1);
        StaticVariables.FlyingLaserCrashPivot = Child(player, "FlyingLaserCrashPivot");
        Child(Animated(Child(StaticVariables.FlyingLaserCrashPivot, "FlyingLaserCrash"), "crash", 1), "Beam");
        StaticVariables.FlyingLaserContactPivot = Child(player, "FlyingLaserContactPivot");
        Animated(Child(StaticVariables.FlyingLaserContactPivot, "LaserContact"), "contact", 0.5f).AddComponent("LaserContact");
        CheeckCollisions physics = (CheeckCollisions)player.AddComponent("CheeckCollisions");
        physics.crash = new AudioClip();
        physics.animCrash = StaticVariables.FlyingCrashPivot;
        physics.crackDecal = new GameObject("Decal");
        StaticVariables.FlyingCrashPivot.SetActive(false);
        StaticVariables.FlyingLaserCrashPivot.SetActive(false);
        StaticVariables.FlyingLaserContactPivot.SetActive(false);

        new GameObject("City").AddComponent("UpdateCityColors");
    }

    /// <summary>
    /// A track object on the player's line (feet at y 1) at x and z, brought in by MoveObject, with
    /// the given script; returns that script.
    /// </summary>
    public static Component Place(string script, float x, float z)
    {
        GameObject item = new GameObject(script);
        item.transform.position = new Vector3(x, 1, z);
        item.AddComponent("MoveObject");
        return item.AddComponent(script);
    }

    public static void Main()
    {
        BuildScene();
        ((BonusCollisions)Place("BonusCollisions", 0, 8)).gameItemId = 5;
        ((BonusCollisions)Place("BonusCollisions", 0, 16)).gameItemId = 3;
        Place("BlockCollision", 0, 24);
        Place("BlockCollision", 0, 32);
        GameObject arch = new GameObject("StartArch");
        arch.transform.position = new Vector3(3, 0, 4);
        arch.AddComponent("MoveStartObjects");
        GameObject flare = new GameObject("BonusFlare");
        flare.transform.position = new Vector3(-3, 1, 16);
        flare.AddComponent("MoveBonusFlare");

        TextMesh score = (TextMesh)GameObject.Find("Main Camera/TXTDistancePivot/TXTDistance/GameText").GetComponent(typeof(TextMesh));
        int icons = 0;
        // Every half second, and whenever the hammer icons drawn change; a cap of a minute.
        for (int frame = 1; frame <= 3600 && !StaticVariables.gameOver; frame++)
        {
            Scene.Step(Frame);
            if (frame % 30 == 0 || GUI.draws.Count != icons)
                System.Console.WriteLine($"{frame * Frame:0.00} s: score {score.text}, hammer icons {GUI.draws.Count}");
            icons = GUI.draws.Count;
        }
        System.Console.WriteLine($"crashed: {StaticVariables.preGameOver}, game over: {StaticVariables.gameOver}, final score text {score.text}");
        foreach (string key in new[] { "Statistics_BestScore", "Upload_Score_Flag", "Statistics_LastDistance", "Statistics_LongestPlayTime", "Statistics_LastPlayTime", "Statistics_TotalPlayTime", "Statistics_BlocksCrashed" })
            System.Console.WriteLine($"{key} = {PlayerPrefs.GetInt(key)}");
    }

    private static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        child.transform.localPosition = new Vector3(0, 0, 0);
        return child;
    }

    private static GameObject Prefab(string name) => (GameObject)Resources.Load(name, typeof(GameObject));

    private static GameObject Animated(GameObject target, string clip, float length)
    {
        ((Animation)target.AddComponent("Animation")).AddClip(clip, length);
        return target;
    }

    private static AudioSource Sound(GameObject target)
    {
        AudioSource source = (AudioSource)target.AddComponent("AudioSource");
        source.clip = new AudioClip();
        return source;
    }
}
