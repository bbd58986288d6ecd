/*
 * Checks the level from end to end: each test feeds input lines through a Level, then asserts on
 * the engine's objects, components, clocks, saved level profile or active scene. A line holds held
 * buttons, axis values such as Horizontal=1, or commands such as touch, part and wait, which name
 * two objects or a count. xUnit builds a new LevelTests, and so a new Level, for each test. The
 * assembly attribute below stops tests from running in parallel, because Engine.objects, Input,
 * Time and the console are static and shared by every test.
 */
using System.IO;
using System.Linq;
using Chronos;
using MadLevelManager;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets._2D;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What the level offers, played through the example's input lines.
/// </summary>
public class LevelTests
{
    /// <summary>
    /// Tests that need another level assign a new Level built with a scene name, as the star tests
    /// do with "stars3" and "stars1".
    /// </summary>
    Level level = new Level();

    /// <summary>
    /// Lines go to Level.Run in order, so each line sees the state the earlier ones left; an empty
    /// string is still passed on as a line.
    /// </summary>
    void Run(params string[] lines)
    {
        foreach (var line in lines)
            level.Run(line);
    }

    static T Get<T>(string name) where T : Component => Level.Get<T>(name);

    /// <summary>
    /// Looks the clock up by key on every call and does not keep it, so each assertion reads the
    /// current timeScale and paused values.
    /// </summary>
    static Clock Clock(string key) => Timekeeper.instance.Clock(key);

    /// <summary>
    /// Counts by exact name over all of Engine.objects, active or not, so clones are counted under
    /// their "(Clone)" names.
    /// </summary>
    static int Count(string name) => Engine.objects.Count(o => o.name == name);

    /// <summary>
    /// Console.SetOut replaces the process-wide writer, and Debug.Log writes there, so log lines
    /// collect in this writer until another Capture call swaps it.
    /// </summary>
    static StringWriter Capture()
    {
        var output = new StringWriter();
        System.Console.SetOut(output);
        return output;
    }

    [Fact]
    public void RunCrouchJumpAndFace()
    {
        var body = level.player.GetComponent<Rigidbody2D>();
        var character = level.player.GetComponent<PlatformerCharacter2D>();
        // A full right input gives an x speed of 10, and adding Crouch cuts it to 3.6, which is
        // 0.36 of full speed; turning left flips localScale.x to -1, and Jump gives an upward
        // speed of 8.
        Run("Horizontal=1");
        // The third argument is a precision in decimal places, so any speed that rounds to 10.000
        // passes.
        Assert.Equal(10, body.velocity.x, 3);
        Assert.True(character.m_FacingRight);
        Run("Horizontal=1 Crouch");
        Assert.Equal(3.6f, body.velocity.x, 3);
        Run("Horizontal=-1");
        Assert.False(character.m_FacingRight);
        Assert.Equal(-1, level.player.transform.localScale.x);
        Run("Jump");
        Assert.Equal(8, body.velocity.y, 3);
    }

    /// <summary>
    /// Runs once for each InlineData name, so each of the three objects must be deadly on touch.
    /// </summary>
    [Theory]
    [InlineData("DevHand")]
    [InlineData("yadro")]
    [InlineData("vragVne(Clone)")]
    public void DeadlyTouchSlowsTimeAndShowsTheDeathCamera(string killer)
    {
        var character = level.player.GetComponent<PlatformerCharacter2D>();
        Run("", "");
        // The death camera has to start inactive, so the later check proves that the touch turned
        // it on.
        Assert.False(character.dethcamera.activeSelf);
        Run("touch player " + killer, "", "");
        // At 5 decimal places, 0.0001 is told apart from both 0 and 1, so the clock must be
        // slowed, not stopped.
        Assert.Equal(0.0001f, Clock("Group B").timeScale, 5);
        Assert.True(Clock("vnevremeni").paused);
        Assert.True(character.dethcamera.activeSelf && character.detharrow.activeSelf);
        Assert.True(level.player.GetComponent<Rigidbody2D>().isKinematic);
        // Parting and touching the killer again must leave vnevremeni paused, so a second deadly
        // touch does not undo the first.
        Run("part player " + killer, "touch player " + killer, "");
        Assert.True(Clock("vnevremeni").paused);
    }

    [Fact]
    public void PlayerAndRingRidePlatforms()
    {
        // Touching SpawnPlatf must make it the player's parent, and 10 waits later the ride has
        // carried the player to an x below -0.1.
        Run("", "touch player SpawnPlatf", "wait 10");
        Assert.Equal(GameObject.Find("SpawnPlatf").transform, level.player.transform.parent);
        Assert.True(level.player.transform.position.x < -0.1f);
        Run("part player SpawnPlatf");
        Assert.Null(level.player.transform.parent);
        // C spawns a slowring clone, and touching SpawnPlatf must parent the ring in the same way
        // it parents the player.
        Run("C", "touch slowring(Clone) SpawnPlatf");
        Assert.Equal("SpawnPlatf", GameObject.Find("slowring(Clone)").transform.parent.gameObject.name);
    }

    [Fact]
    public void RewindReplaysThePathAndUndoesSpawns()
    {
        // The player's x after getting off is kept, and two vrag clones have spawned by then.
        Run("", "touch player SpawnPlatf", "wait 20", "part player SpawnPlatf");
        var riding = level.player.transform.position.x;
        Assert.Equal(2, Count("vrag(Clone)"));
        // Twelve held Shift lines must set Group B to -1 and move the player back: with riding at
        // -2, x must lie between -1.9 and 0.
        Run(Enumerable.Repeat("Shift", 12).ToArray());
        Assert.Equal(-1, Clock("Group B").timeScale);
        Assert.InRange(level.player.transform.position.x, riding + 0.1f, 0);
        // Fourteen more Shift lines rewind past both spawns, and after ten plain waits the two
        // clones spawn again.
        Run(Enumerable.Repeat("Shift", 14).ToArray());
        Assert.Equal(0, Count("vrag(Clone)"));
        Run("", "wait 10");
        Assert.Equal(2, Count("vrag(Clone)"));
    }

    [Fact]
    public void RewindStopsAtOneSecondAndRemovesTheRing()
    {
        var timeline = level.player.GetComponent<Timeline>();
        // Checked after each of ten Shift lines, the player's Timeline time never drops below 1,
        // and the ring made by C is gone at the end.
        Run("", "C", "");
        for (int i = 0; i < 10; i++)
        {
            Run("Shift");
            Assert.True(timeline.time >= 1);
        }
        Assert.Null(GameObject.Find("slowring(Clone)"));
    }

    [Fact]
    public void RingSpawnsAtMestoRingAndIsRemoved()
    {
        // The ring copy must sit at x 1 to 3 decimal places.
        Run("", "C");
        var ring = GameObject.Find("slowring(Clone)");
        Assert.Equal(1, ring.transform.position.x, 3);
        // The reference to the first ring is kept, so Assert.False uses Object's bool operator,
        // which turns false once the ring is destroyed.
        Run("", "C", "wait 6");
        Assert.False(ring);
        Run("C", "touch slowring(Clone) ringdestroy", "wait 6");
        Assert.Null(GameObject.Find("slowring(Clone)"));
    }

    [Fact]
    public void TrailLeavesFadingGhosts()
    {
        // Riding the platform lets a ghost clone of the player appear within 4 waits.
        Run("touch player SpawnPlatf", "wait 4");
        var ghost = GameObject.Find("player(Clone)");
        var left = ghost.transform.position;
        // One more line must move the player while the ghost stays put.
        Run("");
        Assert.Equal(left, ghost.transform.position);
        Assert.NotEqual(left, level.player.transform.position);
        Assert.Equal(0.15f, ghost.GetComponent<SpriteRenderer>().color.a);
        Assert.Equal(1, ghost.GetComponent<SpriteRenderer>().sortingOrder);
        Assert.False(ghost.GetComponent<PlatformerCharacter2D>().enabled || ghost.GetComponent<Trail>().enabled || ghost.GetComponent<Timeline>().enabled);
        Assert.True(ghost.GetComponent<Rigidbody2D>().isKinematic);
        // After 11 waits the first ghost is destroyed, while newer ones keep the count between 1
        // and 4.
        Run("wait 11");
        Assert.False(ghost);
        Assert.InRange(Count("player(Clone)"), 1, 4);
    }

    [Fact]
    public void ShiftTintsRespawnSprites()
    {
        var backdrop = Get<SpriteRenderer>("backdrop");
        // Two Shift lines must pull the backdrop's red below 1, and plain lines afterwards must
        // raise it again.
        Run("", "Shift", "Shift");
        var tinted = backdrop.color.r;
        Assert.True(tinted < 1);
        Run("", "");
        Assert.True(backdrop.color.r > tinted);
    }

    [Fact]
    public void EscPausesAndResumes()
    {
        // The first esc leaves Group B at 1, the second pushes both clocks below 0.001, and the
        // third returns both to exactly 1.
        Run("", "esc", "");
        Assert.Equal(1, Clock("Group B").timeScale);
        Run("esc", "");
        Assert.True(Clock("Group B").timeScale < 0.001f && Clock("vnevremeni").timeScale < 0.001f);
        Run("esc", "");
        Assert.Equal(1, Clock("Group B").timeScale);
        Assert.Equal(1, Clock("vnevremeni").timeScale);
    }

    [Fact]
    public void KeysArePickedUpCarriedTakenAndDropped()
    {
        var key = GameObject.Find("key");
        // Touching the player must make it the key's parent, at z 1.5, and set keysost.
        Run("", "touch key player", "", "");
        Assert.Equal(level.player.transform, key.transform.parent);
        Assert.Equal(1.5f, key.transform.position.z);
        Assert.True(level.player.GetComponent<PlatformerCharacter2D>().keysost);
        // Touching vragi hands the key over to that object, and touching Door1 then unparents it
        // and turns its collider off.
        Run("touch key vragi", "");
        Assert.Equal("vragi", key.transform.parent.gameObject.name);
        Run("touch key Door1", "");
        Assert.Null(key.transform.parent);
        Assert.False(key.GetComponent<BoxCollider2D>().enabled);
        // key2 touched by vragi must sit 1.3 above vragi's y, to 3 decimal places.
        Run("touch key2 vragi", "");
        var enemy = GameObject.Find("vragi").transform.position;
        Assert.Equal(enemy.y + 1.3f, GameObject.Find("key2").transform.position.y, 3);
    }

    [Fact]
    public void SecondKeyIsRefusedWhileOneIsHeld()
    {
        // The first key carried must sit at y 2.1; a second key touching the player must leave
        // key2's pers false.
        Run("", "touch key1 player", "", "");
        Assert.Equal(2.1f, GameObject.Find("key1").transform.position.y, 3);
        Run("touch key2 player", "");
        Assert.False(Get<key2>("key2").pers);
    }

    [Fact]
    public void DoorsOpenWithAKeyAndCloseWhenItLeaves()
    {
        // A key in Door1 sets its sost, and parting clears it again; key2 in Door2 turns the gate
        // collider off and the AudioSource on.
        Run("", "touch key Door1");
        Assert.True(Get<Door1>("Door1").sost);
        Run("part key Door1", "touch key2 Door2", "");
        Assert.False(Get<Door1>("Door1").sost);
        Assert.False(Get<BoxCollider2D>("gate").enabled);
        Assert.True(Get<AudioSource>("Door2").enabled);
        // Once key2 leaves, the gate collider is back on and Door2's Animator holds sost false.
        Run("part key2 Door2", "");
        Assert.True(Get<BoxCollider2D>("gate").enabled);
        Assert.False(Get<Animator>("Door2").GetBool("sost"));
    }

    [Fact]
    public void LeverTogglesWithZWhileThePlayerIsInside()
    {
        var lever = Get<laver>("laver");
        // Z pressed outside the lever's area must leave sost false; only after the player's touch
        // does Z set it.
        Run("", "Z", "");
        Assert.False(lever.sost);
        Run("touch player laver", "Z");
        Assert.True(lever.sost && lever.GetComponent<AudioSource>().enabled);
        // One line later the Animator holds sost true and the AudioSource is disabled again.
        Run("");
        Assert.True(lever.GetComponent<Animator>().GetBool("sost"));
        Assert.False(lever.GetComponent<AudioSource>().enabled);
        Run("touch laverTrig laver", "touch player laverTrig");
        Assert.True(Get<laverTrig>("laverTrig").sost && Get<laverTrig>("laverTrig").voshol);
    }

    [Fact]
    public void LeverDrivesThePlatforms()
    {
        // After 5 waits, knopkaUP is at y 0, Niz is below 0 and Verh is past x 18, and these are
        // the baselines for the lever.
        Run("wait 5");
        Vector3 button = GameObject.Find("knopkaUP").transform.position, down = GameObject.Find("Niz").transform.position, up = GameObject.Find("Verh").transform.position;
        Assert.Equal(0, button.y);
        Assert.True(down.y < 0 && up.x > 18);
        // The lever with Z and 10 waits must lift knopkaUP above 1, raise Niz and move Verh left.
        Run("touch player laver", "Z", "wait 10");
        Assert.True(GameObject.Find("knopkaUP").transform.position.y > 1);
        Assert.True(GameObject.Find("Niz").transform.position.y > down.y);
        Assert.True(GameObject.Find("Verh").transform.position.x < up.x);
    }

    [Fact]
    public void HandSwingsAndPlatformDriftsUntilItIsHit()
    {
        Run("wait 10");
        // The hand's x follows 20 + 4 * PingPong(time * 0.5, 1) and the platform's x follows 26
        // minus its time: at time 3, PingPong(1.5, 1) is 0.5, so the hand sits at 22 and the
        // platform at 23.
        Assert.Equal(20 + 4 * Mathf.PingPong(Get<Timeline>("DevHand").time * 0.5f, 1), GameObject.Find("DevHand").transform.position.x, 3);
        Assert.Equal(26 - Get<Timeline>("SpawnPlatf").time, GameObject.Find("SpawnPlatf").transform.position.x, 3);
        // A killzone hit must drop the rider, disable both colliders and hide the first vklmesh
        // sprite, yet the platform still exists 30 waits later.
        Run("touch player SpawnPlatf", "touch SpawnPlatf killzone", "");
        Assert.Null(level.player.transform.parent);
        Assert.False(Get<BoxCollider2D>("SpawnPlatf").enabled || Get<PolygonCollider2D>("SpawnPlatf").enabled);
        Assert.False(Get<SpawnPlatf>("SpawnPlatf").vklmesh[0].GetComponent<SpriteRenderer>().enabled);
        Run("wait 30");
        Assert.True(GameObject.Find("SpawnPlatf"));
    }

    [Fact]
    public void PlatformOutOfTimeIsDestroyedWhenHit()
    {
        // With vnevremeni set, the same hit must instead leave no SpawnPlatf after 30 waits.
        Get<SpawnPlatf>("SpawnPlatf").vnevremeni = true;
        Run("", "touch SpawnPlatf killzone", "wait 30");
        Assert.Null(GameObject.Find("SpawnPlatf"));
    }

    [Fact]
    public void EnemyPatrolsTurnsAndDiesBouncingThePlayer()
    {
        var enemy = GameObject.Find("vragi");
        // After 5 waits, vragi has walked past x 30; the turn180 touch makes it walk back with
        // localScale.x -1.
        Run("wait 5");
        var walked = enemy.transform.position.x;
        Assert.True(walked > 30);
        Run("touch vragi turn180", "wait 5");
        Assert.True(enemy.transform.position.x < walked);
        Assert.Equal(-1, enemy.transform.localScale.x);
        // turn0 restores scale 1; the player's touch bounces the player up at speed 5, turns both
        // enemy colliders off and enables its AudioSource.
        Run("touch vragi turn0", "touch vragi player", "");
        Assert.Equal(1, enemy.transform.localScale.x);
        Assert.Equal(5, level.player.GetComponent<Rigidbody2D>().velocity.y);
        Assert.False(enemy.GetComponent<BoxCollider2D>().enabled || enemy.GetComponent<CircleCollider2D>().enabled);
        Assert.True(enemy.GetComponent<AudioSource>().enabled);
    }

    [Fact]
    public void OnlyEnemiesOutOfTimeAreDestroyedAndTheyDropTheirKeys()
    {
        // Touching the key makes the vragVne clone its parent.
        Run("", "touch key vragVne(Clone)", "");
        var marked = GameObject.Find("vragVne(Clone)");
        Assert.Equal(marked.transform, GameObject.Find("key").transform.parent);
        // After 40 waits, vragi still exists while the vragVne clone is destroyed, and the key
        // survives with no parent.
        Run("touch vragi player", "touch player vragVne(Clone)", "wait 40");
        Assert.True(GameObject.Find("vragi"));
        Assert.False(marked);
        Assert.Null(GameObject.Find("key").transform.parent);
    }

    [Fact]
    public void SpawnersSpawnEnemies()
    {
        // Eight waits must give two vrag clones, an effect clone and a sound clone, and playing
        // sparks.
        Run("wait 8");
        Assert.Equal(2, Count("vrag(Clone)"));
        Assert.True(GameObject.Find("effect(Clone)") && GameObject.Find("sound(Clone)"));
        Assert.True(Get<ParticleSystem>("sparks").isPlaying);
        var first = GameObject.Find("vragVne(Clone)");
        Assert.Equal(1, Count("vragVne(Clone)"));
        // The first vragVne clone is destroyed by destroyall, and a new one takes its place, so
        // the count is still 1 after 35 waits.
        Run("touch vragVne(Clone) destroyall", "wait 35");
        Assert.False(first);
        Assert.Equal(1, Count("vragVne(Clone)"));
    }

    [Fact]
    public void SpawnsWaitOnTheirClock()
    {
        // The second esc pauses the clocks, as in the pause test, so 60 waits give no vrag clone.
        Run("", "esc", "", "esc", "wait 60");
        Assert.Equal(0, Count("vrag(Clone)"));
    }

    [Fact]
    public void ProjectileFliesAndHidesOnAHitAndShowsOnASecond()
    {
        // obj[0] is taken before any line runs; a killzone hit must hide it and a vragi hit must
        // show it again.
        var ball = Get<yadro>("yadro").obj[0];
        Run("wait 5");
        Assert.True(GameObject.Find("yadro").transform.position.x < 46);
        Run("touch yadro killzone", "");
        Assert.False(ball.activeSelf);
        Run("touch yadro vragi", "");
        Assert.True(ball.activeSelf);
    }

    [Fact]
    public void ItemsShowPicturesAndGiveStars()
    {
        // Collecting all three items and reaching the portal shows pic1 to pic3, removes Iteam1
        // and records star_1, star_3 and completion for stars3.
        level = new Level("stars3");
        Run("", "touch player Iteam1", "touch player Iteam2", "touch player Iteam3", "touch player portal", "");
        Assert.True(GameObject.Find("pic1") && GameObject.Find("pic2") && GameObject.Find("pic3"));
        Assert.Null(GameObject.Find("Iteam1"));
        Assert.True(MadLevelProfile.GetLevelBoolean("stars3", "star_1") && MadLevelProfile.GetLevelBoolean("stars3", "star_3"));
        Assert.True(MadLevelProfile.IsCompleted("stars3"));
    }

    [Fact]
    public void OneItemGivesTheFirstStarAlone()
    {
        level = new Level("stars1");
        // In stars1, the single item Iteam2 must give star_1 but not star_2.
        Run("", "touch player Iteam2", "");
        Assert.True(MadLevelProfile.GetLevelBoolean("stars1", "star_1"));
        Assert.False(MadLevelProfile.GetLevelBoolean("stars1", "star_2"));
    }

    [Fact]
    public void SceneLoaderShowsAnAdThenLoadsTheScene()
    {
        // Output is captured before the run, so the ad message can be found; level2 loads 5 waits
        // after level1, and LoadScene's Unload has destroyed the player, which then tests false.
        var output = Capture();
        Run("", "touch player SceneLoader", "wait 3");
        Assert.Contains("an ad was shown", output.ToString());
        Assert.Equal("level1", SceneManager.GetActiveScene().name);
        Run("wait 5");
        Assert.Equal("level2", SceneManager.GetActiveScene().name);
        Assert.False(level.player);
    }

    [Theory]
    [InlineData("Q", "level0")]
    [InlineData("W", "level2")]
    public void QAndWSwitchLevels(string button, string scene)
    {
        // Q must load level0 and W must load level2.
        Run("", button);
        Assert.Equal(scene, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TutorialArrowShowsWhileThePlayerIsInside()
    {
        var arrow = Get<tutor>("tutor").arrow;
        // The arrow is shown while the player is inside tutor and hidden again after parting.
        Run("touch player tutor", "");
        Assert.True(arrow.activeSelf);
        Run("part player tutor", "");
        Assert.False(arrow.activeSelf);
    }

    [Fact]
    public void SpaceAndUpArrowMakeBlocksPassable()
    {
        // The empty line before each Space releases the key, so each Space line starts a new
        // press: the first turns Activ's collider off and the second turns it back on, and UpArrow
        // turns qwe's collider off.
        Run("", "Space");
        Assert.False(Get<BoxCollider2D>("Activ").enabled);
        Run("", "Space");
        Assert.True(Get<BoxCollider2D>("Activ").enabled);
        Run("UpArrow", "");
        Assert.False(Get<BoxCollider2D>("qwe").enabled);
    }

    [Fact]
    public void ContenerShowsPersqAndUiWithSostq()
    {
        var contener = Get<Contener>("Contener");
        Run("");
        Assert.False(contener.persq.activeSelf || contener.ui.activeSelf);
        // sostq is set directly, and one more line must show both persq and ui.
        contener.sostq = true;
        Run("");
        Assert.True(contener.persq.activeSelf && contener.ui.activeSelf);
    }

    [Fact]
    public void ShareSavesAPngAndSendsTheIntent()
    {
        var output = Capture();
        Run("", "share", "");
        Assert.Contains(Directory.GetFiles(Application.persistentDataPath, "*.png"), f => output.ToString().Contains("file://" + f));
        Assert.Contains("startActivity", output.ToString());
        Assert.Contains("image/jpeg", output.ToString());
    }

    [Fact]
    public void SpinningPartTurnsOnItsTimeAtItsParentsOrigin()
    {
        // The spinner's z angle must equal 90 times its Timeline time, to 2 places, with local y
        // kept at 0.
        Run("wait 10");
        var spinner = GameObject.Find("rotate").transform;
        Assert.Equal(90 * Get<Timeline>("rotate").time, spinner.rotation.eulerAngles.z, 2);
        Assert.Equal(0, spinner.localPosition.y);
    }
}
