/*
 * Tests the runner game by driving its scene one frame at a time and checking the state it leaves
 * behind. The constructor resets PlayerPrefs, screen width and steering input, then rebuilds the
 * scene, so every test starts from a fresh run. Each test sets StaticVariables or places track
 * objects through Program.Place. It then advances whole frames with Step and asserts on
 * components, transforms, audio, PlayerPrefs, the score text and the GUI draw list. The helpers at
 * the bottom create pickups, lasers and bare movers, and HoldScore freezes the score so that exact
 * values can be asserted.
 */
using UnityEngine;
using Xunit;

// StaticVariables, the stand-in's scene and PlayerPrefs are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test for each thing the game does, on the scene that the example builds, then the rules
/// those rest on.
/// </summary>
public class GameTests
{
    private readonly GameObject main, player;
    private readonly GameMaterials materials;

    /// <summary>
    /// Runs before each test. PlayerPrefs are cleared before the scene is built, so statistics from
    /// an earlier test cannot leak into this one.
    /// </summary>
    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        // 1280 is the default width; the hammer test lowers it to 640 to get the icon column.
        Screen.width = 1280;
        // Steering is centred, so the player keeps x = 0 unless a test sets the axis itself.
        Input.SetAxis("Horizontal", 0);
        Program.BuildScene();
        main = GameObject.Find("MAIN_CONTROLLER");
        player = GameObject.Find("Player");
        // Kept so tests can compare drawn textures, materials and music sources against the exact
        // instances the game uses.
        materials = (GameMaterials)main.GetComponent("GameMaterials");
    }

    /// <summary>
    /// Advances the scene by whole frames of Program.Frame length. Frame counts in the tests are
    /// chosen against that length: at speed 10, 60 frames carry a track object from z 0 to z -10.
    /// </summary>
    private static void Step(int frames)
    {
        for (int i = 0; i < frames; i++) Scene.Step(Program.Frame);
    }

    private static GameObject Find(string path) => GameObject.Find(path);

    /// <summary>
    /// This is the score bar whose texture offset, position and fade the pickup, laser and bar
    /// tests check.
    /// </summary>
    private static GameObject ScoreBar => Find("Main Camera/TXTDistancePivot/TXTDistance/GameText/ScorePlaneInfo");

    /// <summary>
    /// Reads the on-screen distance text, which the score-text and statistics tests compare against
    /// grouped digits.
    /// </summary>
    private static string ScoreText => ((TextMesh)Find("Main Camera/TXTDistancePivot/TXTDistance/GameText").GetComponent(typeof(TextMesh))).text;

    // No distance is added to the score from the next frame on, so it holds the values a test sets.
    private void HoldScore()
    {
        Object.Destroy(main.GetComponent("PlayerControl"));
        Step(1);
        // The score is zeroed after the frame has been stepped, so anything added during that
        // frame is discarded.
        StaticVariables.playerScore = 0;
    }

    [Fact]
    public void HammerIcons_down_a_column_along_a_row_and_hidden()
    {
        // At width 640 the icons stack downward (y 20, then 68, each 48 high); after hammersVector
        // is set to 0 they run along x instead: 20, 68, 116.
        Screen.width = 640;
        StaticVariables.bonusHammer = 2;
        Step(1);
        Assert.Equal(new[] { new Rect(20, 20, 48, 48), new Rect(20, 68, 48, 48) }, GUI.draws.ConvertAll(d => d.position));
        Assert.All(GUI.draws, d => Assert.Same(materials.screenHammer, d.image));
        StaticVariables.hammersVector = 0;
        StaticVariables.bonusHammer = 3;
        Step(1);
        Assert.Equal(new[] { 20f, 68f, 116f }, GUI.draws.ConvertAll(d => d.position.x));
        StaticVariables.paused = true;
        Step(1);
        Assert.Empty(GUI.draws);
        StaticVariables.paused = false;
        StaticVariables.gameOver = true;
        Step(1);
        Assert.Empty(GUI.draws);
    }

    [Fact]
    public void Block_is_smashed_with_a_hammer()
    {
        StaticVariables.bonusHammer = 1;
        // The block is on the player's line (x = 0) two units ahead, and two frames are enough for
        // the hit.
        Place("BlockCollision", 0, 2);
        Step(2);
        Assert.Equal(0, StaticVariables.bonusHammer);
        Assert.Equal(1, PlayerPrefs.GetInt("Statistics_BlocksCrashed"));
        Assert.Null(Find("BlockCollision"));
        GameObject cracked = Find("blockCracked");
        Assert.NotNull(cracked.GetComponent("MoveCrackedBlock"));
        Assert.True(cracked.animation.isPlaying);
        Assert.False(StaticVariables.preGameOver);
    }

    [Fact]
    public void Block_without_a_hammer_crashes_the_player_who_then_drops_to_the_ground()
    {
        // The speed-up is added first so the test can show that the crash removes it along with
        // PlayerControl.
        main.AddComponent("AB_Accelerate");
        GameObject block = Place("BlockCollision", 0, 2).gameObject;
        Step(2);
        Assert.Equal(0, StaticVariables.speed);
        Assert.Null(main.GetComponent("AB_Accelerate"));
        Assert.Null(main.GetComponent("PlayerControl"));
        Assert.Equal(block.transform.position.z - 1.773871f, player.transform.position.z, 0.0001f);
        Assert.Equal(-0.28f, Find("Player/CameraPivot").transform.localPosition.y);
        Assert.Equal(0.51f, block.transform.GetChild(0).localPosition.x);
        Assert.True(StaticVariables.preGameOver);
        Assert.True(Find("Player/FlyingCrashPivot/FlyingCrash").animation.isPlaying);
        Assert.True(StaticVariables.gameOver);
        // Sixty frames in, the hologram is turning and the player has fallen below the 1.62 start
        // height. By 120 frames the player rests at 0.62 and DropOnGround has removed itself.
        Step(60);
        Assert.True(Find("Player/GameOverCenter").transform.eulerAngles.y > 0);
        Assert.True(player.transform.position.y < 1.62f);
        Step(60);
        Assert.Equal(0.62f, player.transform.position.y);
        Assert.Null(player.GetComponent("DropOnGround"));
    }

    [Fact]
    public void Block_that_passes_clear_drops_its_check()
    {
        // At x 0.71 the block misses the player. Only its BlockCollision script goes away; the
        // object stays alive and preGameOver stays false.
        GameObject block = Place("BlockCollision", 0.71f, 2).gameObject;
        Step(2);
        Assert.Null(block.GetComponent("BlockCollision"));
        Assert.True(block);
        Assert.False(StaticVariables.preGameOver);
    }

    [Fact]
    public void Score_pickup_shows_its_label_and_breaks_up_while_hammers_stop_at_3()
    {
        HoldScore();
        StaticVariables.bonusHammer = 3;
        // Two pickups share one spot with bonusHammer already at 3. The asserts expect the hammer
        // count to stay at 3 while the score rises to exactly 400. HoldScore keeps distance from
        // adding to that total.
        GameObject coin = Pickup(6, 0, 1.5f).gameObject;
        Pickup(3, 0, 1.5f);
        Material look = coin.renderer.material;
        Step(2);
        Assert.Equal(3, StaticVariables.bonusHammer);
        Assert.Equal(400, StaticVariables.playerScore);
        Assert.Equal(0.6f, ScoreBar.renderer.material.mainTextureOffset.y);
        Assert.NotNull(ScoreBar.GetComponent("HideScoresBar"));
        // After the hit, the coin is blanked with emptyMat, and its original material moves to the
        // first piece of the breaking animation.
        Assert.Same(materials.emptyMat, coin.renderer.material);
        GameObject pieces = Find("decalCrackedAnim");
        Assert.NotNull(pieces.GetComponent("MoveCrackedDecal"));
        Assert.Same(look, pieces.transform.GetChild(0).renderer.material);
        Assert.Null(coin.GetComponent("BonusCollisions"));
    }

    [Fact]
    public void Speed_up_antibonus_runs_its_time_with_its_music()
    {
        Pickup(1, 0, 1.5f);
        Step(3);
        // Three frames after the pickup the speed is 15. After 302 more frames it is back to 10,
        // the component is gone and the main music plays again.
        Assert.Equal(15, StaticVariables.speed);
        Assert.True(materials.AntibonusMusic.isPlaying);
        Step(302);
        Assert.Equal(10, StaticVariables.speed);
        Assert.Null(main.GetComponent("AB_Accelerate"));
        Assert.True(materials.MainMusic.isPlaying);
        Assert.False(materials.AntibonusMusic.isPlaying);
    }

    [Fact]
    public void Reversed_controls_exclude_the_speed_up_and_turn_the_steering_round()
    {
        // The reverse pickup is taken first; the speed-up in the same frame must then not be
        // applied.
        Pickup(2, 0, 1.5f);
        Pickup(1, 0, 1.5f);
        Step(2);
        Assert.NotNull(main.GetComponent("AB_ReverseControl"));
        Assert.Null(main.GetComponent("AB_Accelerate"));
        Input.SetAxis("Horizontal", 1);
        Step(60);
        // With the axis at +1 the player drifts to x ≈ -3 in 60 frames. After the reversal ends,
        // the same input drives the player to +3.
        Assert.Equal(-3, player.transform.position.x, 0.1f);
        Assert.Equal(10, StaticVariables.speed);
        Step(245);
        Assert.Null(main.GetComponent("AB_ReverseControl"));
        player.transform.position = new Vector3(0, 1.62f, 0);
        Step(60);
        Assert.Equal(3, player.transform.position.x, 0.01f);
        // Expected score is speed 10 times the 2 + 60 + 245 + 60 = 367 frames stepped, over 60
        // frames: about 61.17.
        Assert.Equal(10 * 367 / 60f, StaticVariables.playerScore, 0.01f);
    }

    [Fact]
    public void Portal_warps_the_city_to_its_colour()
    {
        BonusCollisions portal = Pickup(4, 0, 1.5f);
        Color red = new Color(1, 0, 0, 1);
        // The colour is set on the portal's own material, so the test can check that the city
        // takes the same colour.
        portal.renderer.material.color = red;
        Material look = portal.renderer.material;
        Step(3);
        Assert.Equal(red, StaticVariables.cityCurrentColor);
        Assert.Equal(red, Find("City").renderer.material.GetColor("_Color"));
        Assert.True(materials.PortalMusic.isPlaying);
        Assert.False(materials.MainMusic.isPlaying);
        Assert.Null(player.GetComponent("Warp"));
        // Unlike the score coin, the portal keeps its material and leaves no breaking animation
        // behind.
        Assert.Same(look, portal.renderer.material);
        Assert.Null(Find("decalCrackedAnim"));
    }

    [Fact]
    public void Physics_crash_ends_the_run_at_once()
    {
        Step(1);
        GameObject wall = new GameObject("Wall");
        wall.transform.position = new Vector3(0, 1, 5);
        // The collision is sent straight to the player without stepping, so every assert before
        // the next Step checks effects applied at once.
        player.SendMessage("OnCollisionEnter", new Collision(wall, new Vector3(0, 1, 4.5f)));
        Assert.Equal(0, StaticVariables.speed);
        Assert.True(StaticVariables.gameOver);
        Assert.Equal(5 - 1.773871f, player.transform.position.z, 0.0001f);
        Assert.Equal(-0.28f, Find("Player/CameraPivot").transform.localPosition.y);
        Assert.Equal(5 - 0.51f, Find("Decal").transform.position.z, 0.0001f);
        Assert.True(StaticVariables.FlyingCrashPivot.animation.isPlaying);
        Assert.NotNull(Find("One shot audio"));
        Step(1);
        // One more frame is needed for the Flying object to be gone.
        Assert.Null(Find("Flying"));
    }

    [Fact]
    public void Laser_shield_takes_20000_points_above_20000_and_lasers_off_their_line_miss()
    {
        HoldScore();
        // One point above the threshold. A single hit takes 20000, leaving 1, and the score bar
        // offset drops to 0.
        StaticVariables.playerScore = 20001;
        Laser(1, 0, 1.5f);
        // These two lasers are off the player's line, so only the first one costs points.
        Laser(2, 0.4f, 1);
        Laser(2, 0.3f, 1);
        Step(2);
        Assert.Equal(1, StaticVariables.playerScore);
        Assert.Equal(0, ScoreBar.renderer.material.mainTextureOffset.y);
        Assert.True(Find("Main Camera/ShieldSound").audio.isPlaying);
        Assert.True(Find("Player/FlyingLaserContactPivot/LaserContact").animation.isPlaying);
        Assert.False(StaticVariables.preGameOver);
        // After 40 frames the laser-contact effect has switched itself off.
        Step(40);
        Assert.False(StaticVariables.FlyingLaserContactPivot.activeInHierarchy);
    }

    [Fact]
    public void Laser_at_20000_points_kills_and_blends_the_crash_in_up_to_1()
    {
        HoldScore();
        // Exactly 20000 is not above the threshold, so this hit kills instead of shielding.
        StaticVariables.playerScore = 20000;
        main.AddComponent("AB_ReverseControl");
        Laser(1, 0, 1);
        Step(2);
        Assert.True(StaticVariables.preGameOver);
        Assert.Equal(1, PlayerPrefs.GetInt("Statistics_DeathByLaser"));
        Assert.Null(main.GetComponent("AB_ReverseControl"));
        Assert.False(Find("Player/Flying"));
        // The crash finishes within 65 frames: speed 0, Decelerate removed, game over, the
        // hologram rotating, and the beam blend settled at 1.
        Step(65);
        Assert.Equal(0, StaticVariables.speed);
        Assert.Null(main.GetComponent("Decelerate"));
        Assert.True(StaticVariables.gameOver);
        Assert.NotNull(Find("Player/GameOverCenter").GetComponent("RotateGameOverHologram"));
        Assert.Equal(1, Find("Player/FlyingLaserCrashPivot/FlyingLaserCrash/Beam").renderer.material.GetFloat("_Blend"));
    }

    [Fact]
    public void End_of_run_statistics_are_written_once_and_a_new_best_only_beats_the_old()
    {
        // A previous total of 5 seconds is seeded so the test can check that each run's time is
        // added to it.
        PlayerPrefs.SetInt("Statistics_TotalPlayTime", 5);
        HoldScore();
        StaticVariables.playerScore = 230;
        // 150 frames of play plus the 2 stepped at preGameOver are recorded as 2 seconds, so the
        // total becomes 5 + 2 = 7. The text reads "1 150", five times the held score of 230.
        Step(150);
        StaticVariables.preGameOver = true;
        Step(2);
        Assert.Equal(230, PlayerPrefs.GetInt("Statistics_BestScore"));
        Assert.Equal(0, PlayerPrefs.GetInt("Upload_Score_Flag"));
        Assert.Equal(230, PlayerPrefs.GetInt("Statistics_LastDistance"));
        Assert.Equal(2, PlayerPrefs.GetInt("Statistics_LongestPlayTime"));
        Assert.Equal(7, PlayerPrefs.GetInt("Statistics_TotalPlayTime"));
        Assert.Equal("1 150", ScoreText);
        Assert.True(materials.GameOverMusic.isPlaying);
        Assert.Null(main.GetComponent("LastSteps"));

        // The second run is built over the same PlayerPrefs. A lower score of 100 leaves the best
        // at 230 and sets uploadScoreFlag to 1. Its 72 frames count as 1 second, so the longest
        // time stays 2 and the total becomes 8.
        Program.BuildScene();
        Object.Destroy(GameObject.Find("MAIN_CONTROLLER").GetComponent("PlayerControl"));
        Step(70);
        StaticVariables.playerScore = 100;
        StaticVariables.preGameOver = true;
        Step(2);
        Assert.Equal(230, PlayerPrefs.GetInt("Statistics_BestScore"));
        Assert.Equal(1, StaticVariables.uploadScoreFlag);
        Assert.Equal(100, PlayerPrefs.GetInt("Statistics_LastDistance"));
        Assert.Equal(2, PlayerPrefs.GetInt("Statistics_LongestPlayTime"));
        Assert.Equal(1, PlayerPrefs.GetInt("Statistics_LastPlayTime"));
        Assert.Equal(8, PlayerPrefs.GetInt("Statistics_TotalPlayTime"));
    }

    [Fact]
    public void Score_text_is_five_times_the_score_grouped_by_three_and_frozen_from_preGameOver()
    {
        HoldScore();
        // Worked cases: 100 × 5 = 500; 200 → "1 000"; 246913.4 × 5 = 1234567 → "1 234 567"; 2469.1
        // × 5 = 12345.5, rounded to "12 346".
        foreach ((float score, string text) in new[] { (100f, "500"), (200f, "1 000"), (246913.4f, "1 234 567"), (2469.1f, "12 346") })
        {
            StaticVariables.playerScore = score;
            Step(1);
            Assert.Equal(text, ScoreText);
        }
        StaticVariables.preGameOver = true;
        Step(1);
        StaticVariables.playerScore = 1;
        Step(1);
        // Once preGameOver is set, later score changes no longer reach the text.
        Assert.Equal("12 346", ScoreText);
    }

    [Fact]
    public void Image_font_draws_each_glyph_from_its_atlas_cell()
    {
        Info info = (Info)main.GetComponent("Info");
        Texture font = new Texture();
        // The draw list is cleared so that only the two glyphs drawn here are compared.
        GUI.draws.Clear();
        info.Text(10, 20, font, "a1", 12);
        // Each glyph is drawn 12 square, and the next one starts 10 pixels to the right.
        Assert.Equal(new[] { new Rect(10, 20, 12, 12), new Rect(20, 20, 12, 12) }, GUI.draws.ConvertAll(d => d.position));
        // The atlas is read as an 8 × 8 grid. Cells are picked by column, with negative rows going
        // down from the top.
        Assert.Equal(new[] { new Rect(0, -1f / 8, 1f / 8, 1f / 8), new Rect(2f / 8, -4f / 8, 1f / 8, 1f / 8) }, GUI.draws.ConvertAll(d => d.texCoords));
        Assert.Equal(new Rect(3f / 8, -5f / 8, 1f / 8, 1f / 8), info.GetRect('0'));
        Assert.Equal(new Rect(0, 0, 1f / 8, 1f / 8), info.GetRect('A'));
    }

    [Fact]
    public void Track_objects_scroll_by_frame_time_stand_still_paused_and_go_past_minus_80()
    {
        // One mover of each script kind, all starting at the origin.
        GameObject[] movers = { Mover("MoveObject"), Mover("MoveStartObjects"), Mover("MoveBonusFlare"), Mover("MoveCrackedBlock"), Mover("MoveCrackedDecal") };
        Step(60);
        // The plain movers reach z -10 after 60 frames at speed 10. The cracked block lags behind
        // them, and the decal lies between -10 and the block.
        Assert.All(movers[..3], m => Assert.Equal(-10, m.transform.position.z, 0.01f));
        Assert.InRange(movers[3].transform.position.z, -10, -1);
        Assert.InRange(movers[4].transform.position.z, -10, movers[3].transform.position.z);
        StaticVariables.paused = true;
        Step(60);
        Assert.Equal(-10, movers[0].transform.position.z, 0.01f);
        StaticVariables.paused = false;
        // 480 more frames move a plain mover a further 80 units to z -90. That is past -80, so
        // every mover has destroyed itself.
        Step(60 * 8);
        Assert.All(movers, m => Assert.False(m));
    }

    [Fact]
    public void Score_bar_only_moves_right_and_fades_out_drifting_up()
    {
        StaticVariables.playerScore = 2469.1f;
        Step(1);
        // A score of 2469.1 puts the bar at x 0.74. Dropping the score to 0 leaves it there, since
        // the bar never moves left.
        Assert.Equal(0.74f, ScoreBar.transform.localPosition.x, 0.0001f);
        StaticVariables.playerScore = 0;
        Step(1);
        Assert.Equal(0.74f, ScoreBar.transform.localPosition.x, 0.0001f);
        ScoreBar.AddComponent("HideScoresBar");
        // After 39 frames the bar is almost transparent and has drifted upward. Two frames later
        // the fade script is gone and y is back at 0.
        Step(39);
        Assert.InRange(ScoreBar.renderer.material.color.a, 0.01f, 0.1f);
        Assert.True(ScoreBar.transform.localPosition.y > 0);
        Step(2);
        Assert.Null(ScoreBar.GetComponent("HideScoresBar"));
        Assert.Equal(0, ScoreBar.transform.localPosition.y);
    }

    [Fact]
    public void Game_over_hologram_is_made_under_Bone1()
    {
        // A pickup placed well away from the player is used only to call CreateHologramww
        // directly. The hologram must be parented to Bone1 and sit exactly on it.
        Pickup(5, 3, 50).CreateHologramww(0);
        Assert.Same(Find("Bone1").transform, Find("Holo_yourdead").transform.parent);
        Assert.Equal(Find("Bone1").transform.position, Find("Holo_yourdead").transform.position);
    }

    [Fact]
    public void The_start_plays_a_run_to_its_crash()
    {
        // Runs the whole program with no setup beyond the constructor. The asserts expect a single
        // block smashed, the hammer used up, and a best score above 200.
        Program.Main();
        Assert.True(StaticVariables.gameOver);
        Assert.Equal(1, PlayerPrefs.GetInt("Statistics_BlocksCrashed"));
        Assert.Equal(0, StaticVariables.bonusHammer);
        Assert.True(PlayerPrefs.GetInt("Statistics_BestScore") > 200);
    }

    private static Component Place(string script, float x, float z) => Program.Place(script, x, z);

    private static BonusCollisions Pickup(int id, float x, float z)
    {
        // The cast holds because Program.Place is asked for a BonusCollisions script; the id is
        // set after placement.
        BonusCollisions pickup = (BonusCollisions)Place("BonusCollisions", x, z);
        pickup.gameItemId = id;
        return pickup;
    }

    private static void Laser(int type, float x, float y)
    {
        // The laser is placed at z 1.2, and then its full position is overwritten so that the
        // height can be set too.
        LaserCollisions laser = (LaserCollisions)Place("LaserCollisions", x, 1.2f);
        laser.laserType = type;
        laser.transform.position = new Vector3(x, y, 1.2f);
    }

    private static GameObject Mover(string script)
    {
        GameObject mover = new GameObject(script);
        // Only the named script is added, so each test object moves by that script's own rules.
        mover.AddComponent(script);
        return mover;
    }
}
