/*
 * Flies missions through the console player and checks the player's movement, camera, weapons and
 * health, the enemies' states and shots, how tanks are dismantled, winning and failing, and the
 * pause dialog. Mission first starts at the menu, then loads a build index. Collisions are forced
 * with "collide A B" commands between named objects, so many tests first fire a weapon only to
 * have a clone to collide. PlayerAt moves the player to probe range-dependent behaviour, and
 * Facing turns an aim check into a cosine.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MissionTests : GameTest
{
    /// <summary>
    /// Gun and Rockets are holds that keep firing until a later release command, while Bomb and
    /// Missile are single clicks.
    /// </summary>
    const string Pause = "click 1230 30", Resume = "click 1100 450", Restart = "click 1100 520", Menu = "click 1100 590",
        Gun = "hold 1100 600", Rockets = "hold 1000 620", Bomb = "click 1170 460", Missile = "click 1040 460";

    /// <summary>
    /// This is read afresh on each use, so after a restart it follows the Player object of the
    /// newly loaded scene.
    /// </summary>
    static Helicopter_Weapon_Script Weapon => Script<Helicopter_Weapon_Script>("Player");
    /// <summary>
    /// Moves the player by writing its position directly, so range checks can be probed without
    /// flying.
    /// </summary>
    static Transform PlayerAt(float x, float y, float z) { Transform t = Find("Player").transform; t.position = new Vector3(x, y, z); return t; }
    /// <summary>
    /// Gives the cosine of the angle between the rotation's forward axis and the direction from one
    /// point to the other. Above 0.999 means within about 2.6 degrees; above 0.99 means within
    /// about 8.1.
    /// </summary>
    static float Facing(Quaternion rotation, Vector3 from, Vector3 to) => Vector3.Dot((rotation * Vector3.forward).normalized, (to - from).normalized);

    /// <summary>Puts a clone of each of the player's projectiles in the scene (the aircraft must carry bombs and missiles).</summary>
    static void Arm() => Run(Gun, "wait 0.2", Rockets, "wait 0.2", "release", Bomb, Missile);

    static void BombEveryTank()
    {
        // A bomb clone must exist before collide commands can name it. The same clone is then
        // collided with each tank in turn, and the frame waited lets the win register.
        Run(Bomb);
        foreach (string tank in new[] { "Tank_APC", "Tank_ML", "Tank_N1" }) Run("collide Bomb(Clone) " + tank);
        Run("wait 0");
    }

    [Fact]
    public void SlidersTurnAndMoveTheHelicopterTheAxisMovesItAndItClimbsNearTheGround()
    {
        Mission(1);
        Transform player = Find("Player").transform;
        // Holding the lower-right slider for a second pushes its value past 0.5 and yaws the
        // helicopter away from zero, to between 1 and 359 degrees.
        Run("hold 900 700", "wait 1", "release");
        Assert.True(Script<HelicopterControlScript>("Player").HSliderValue > 0.5f);
        Assert.InRange(player.rotation.eulerAngles.y, 1, 359);
        // Holding the upper-right point moves the helicopter more than five units forward along z
        // in a second.
        Run("hold 1200 100", "wait 1", "release");
        Assert.True(player.position.z > 5);
        float z = player.position.z;
        // The Vertical input axis also moves it forward by more than five more units and logs a
        // line starting with "vertical".
        Run("axis Vertical 1", "wait 1", "axis Vertical 0");
        Assert.True(player.position.z > z + 5 && Logged("vertical"));
        // Placed at height 20, it rises to about 25 within a second; precision 0 means within
        // about half a unit.
        PlayerAt(0, 20, 0);
        Run("wait 1");
        Assert.Equal(25, player.position.y, 0);
    }

    [Fact]
    public void TheCameraFollowsFromBehindAndAboveAndAShakeDiesAway()
    {
        Mission(1);
        // Three seconds after the player is put at (0, 40, 50), the camera is 10 behind on z, 4 to
        // 5 above, and looking at the player.
        PlayerAt(0, 40, 50);
        Run("wait 3");
        Transform camera = Find("MainCamera").transform;
        Assert.Equal(40, camera.position.z, 1);
        Assert.InRange(camera.position.y, 44, 45);
        Assert.True(Facing(camera.rotation, camera.position, new Vector3(0, 40, 50)) > 0.999f);
        var follow = Script<SmoothFollow>("MainCamera");
        // A shake of 0.1 reads 0.04 a second later and zero or less after another second, which a
        // steady fall of 0.06 per second would give.
        follow.Shake(0.1f);
        Run("wait 1");
        Assert.Equal(0.04f, follow.shake_intensity, 3);
        Run("wait 1");
        Assert.True(follow.shake_intensity <= 0);
    }

    [Fact]
    public void PauseResumesRestartsAndGoesToTheMenu()
    {
        Mission(2);
        // Pausing sets the state and stops time, and resuming restores both.
        Run(Pause);
        Assert.Equal((GameStates.PAUSED, 0f), (GamePlayGUI.gameState, Time.timeScale));
        Run(Resume, "wait 0");
        Assert.Equal((GameStates.PLAY, 1f), (GamePlayGUI.gameState, Time.timeScale));
        // Restart reloads the same build index, so scene 2 appears twice in the log: once from
        // Mission and once from the restart.
        Run(Pause, Restart);
        Assert.True(Logged("Loaded scene 2 Mission2") && Host.Logs.Count(l => l.StartsWith("Loaded scene 2")) == 2);
        Run("wait 0", Pause, Menu);
        Assert.Equal(0, Application.loadedLevel);
    }

    [Theory]
    [InlineData("Gunship", false, false)]
    [InlineData("BlackHawk", true, false)]
    [InlineData("Mi24", true, true)]
    public void WeaponButtonsFollowTheRank(string aircraft, bool bombs, bool missiles)
    {
        Mission(1, aircraft);
        Assert.True(Drew("GamePlay/MachineGun_Off") && Drew("GamePlay/Rockets_Off"));
        // Bomb buttons and the count "5" appear from BlackHawk up, and the missile button appears
        // only for Mi24.
        Assert.Equal(bombs, Drew("GamePlay/DropBombs_Off") && Wrote("5"));
        Assert.Equal(missiles, Drew("GamePlay/Missiles_Off"));
        // After one click each on the bomb and missile points, the bomb label drops to "4" only
        // where bombs are carried, and the missile count drops from 5 to 4 only where missiles
        // are.
        Run(Bomb, Missile, "wait 0");
        Assert.Equal(bombs, Wrote("4"));
        Assert.Equal(missiles ? 4 : 5, Weapon.GuidedMissileCount);
    }

    [Fact]
    public void GunAndRocketsFireWhileHeldRocketsFromRightThenLeft()
    {
        Mission(1);
        // Holding the gun for one second leaves 9 to 11 bullet clones, about ten a second.
        Run(Gun, "wait 1", "release", "wait 1");
        Assert.InRange(Clones("Bullet").Length, 9, 11);
        // With RocketPosRight set to 1, the half-second hold fires two rockets: the first at x 2
        // and the next at x -2, in the order Host.Active lists them.
        AppLevelData.RocketPosRight = 1;
        Run(Rockets, "wait 0.5", "release", "wait 1");
        Assert.Equal(new[] { 2f, -2f }, Clones("RocketProjectile").Select(r => r.transform.position.x));
    }

    [Fact]
    public void WeaponScriptFindsTargetsCountsDownToZeroAndOnlyEnemyHitsHurt()
    {
        Mission(1, "Tiger");
        // Tiger's mission has three targets, both counted and listed.
        Assert.Equal((3, 3), (Weapon.No_of_Targets, Weapon.TargetObjects.Length));
        // Six presses of each weapon empty both counts of five; the sixth press fires nothing,
        // leaving five clones of each.
        for (int i = 0; i < 6; i++) Run(Bomb, Missile);
        Assert.Equal((0, 0, 5, 5), (Weapon.DropBombsCount, Weapon.GuidedMissileCount, Clones("Bomb").Length, Clones("HomingMissilePrefab").Length));
        Quaternion aim = Clones("HomingMissilePrefab")[0].transform.rotation;
        // The first missile points from (0, 40, 0) toward (50, 0, 100).
        Assert.True(Facing(aim, new Vector3(0, 40, 0), new Vector3(50, 0, 100)) > 0.999f);
        Run("collide Bomb(Clone) Tank_APC");
        // A bomb hit on Tank_APC removes it from TargetObjects but leaves No_of_Targets at 3.
        Assert.Equal((3, 2), (Weapon.No_of_Targets, Weapon.TargetObjects.Length));

        // The player's own bullet and a tank touching the player leave health at 100. The three
        // enemy shots, each made as a clone, take 30 between them.
        Run(Gun, "wait 0.2", "release", "collide Bullet(Clone) Player", "collide Tank_N1 Player");
        Assert.Equal(100, Weapon.HealthValue);
        foreach (string shot in new[] { "EnemyMissile", "EnemyRocket", "EnemyBullet" })
        {
            Object.Instantiate(Host.Prefab(shot), Vector3.zero, Quaternion.identity);
            Run("collide " + shot + "(Clone) Player");
        }
        Assert.Equal(70, Weapon.HealthValue);
    }

    [Fact]
    public void WinningSavesTheLevelOnceUnlocksMi24AtThreeAndTheTapPaysOut()
    {
        Mission(3, "Mi24");
        BombEveryTank();
        // Winning mission 3 saves Level 4, unlocks Mi24 and shows the complete and tap images.
        Assert.Equal((4, 1), (PlayerPrefs.GetInt("Level"), PlayerPrefs.GetInt("Mi24")));
        Assert.True(Drew("GamePlay/MissionComplete") && Drew("GamePlay/TapToFinish"));
        // After the tap at 640 60, the saved dollar total equals AppLevelData.doller.
        Run("click 640 60", "wait 0");
        Assert.Equal(AppLevelData.doller, PlayerPrefs.GetInt("TotalDoller"));
        Assert.True(Drew("GamePlay/Accomplished_title"));
        // The dialog button at 1100 450 goes to the selection menu, build index 9.
        Run("click 1100 450");
        Assert.Equal(9, Application.loadedLevel);

        // Winning the lower mission 2 afterward still completes it but leaves Level at 4, so the
        // saved level is not lowered.
        Application.LoadLevel(2);
        Run("wait 0", "wait 0");
        BombEveryTank();
        Assert.True(Drew("GamePlay/MissionComplete"));
        Assert.Equal(4, PlayerPrefs.GetInt("Level"));
    }

    [Fact]
    public void NoHealthLeftStopsTimeAndShowsTheFailedDialog()
    {
        Mission(1);
        // Ten enemy missile hits empty a health of 100, so each takes 10. Time then stops, and the
        // failed state and dialog follow.
        for (int i = 0; i < 10; i++) Run("collide EnemyMissile(Clone) Player");
        Assert.Equal((0f, GameStates.FAILED), (Time.timeScale, GamePlayGUI.gameState));
        Assert.True(Drew("GamePlay/Failed_title"));
        Run(Restart, "wait 0");
        // Restart reloads build index 1 with time running and health full again.
        Assert.Equal((1, 1f, 100), (Application.loadedLevel, Time.timeScale, Weapon.HealthValue));
        for (int i = 0; i < 10; i++) Run("collide EnemyMissile(Clone) Player");
        Run(Menu);
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void SoldiersWaitRunFireAndDieOncePaid()
    {
        AppLevelData.EnemyCount = 0;
        Mission(1);
        var rifle = Script<SoldiersScript>("Marine_Troop_rifle");
        // Three seconds in, the rifle soldier is running and lies between z 200 and 250. Four
        // seconds later both soldiers fire, with the rifle playing Fire_standing.
        Run("wait 3");
        Assert.Equal(EnemyStates.RUN, rifle.enemyState);
        Assert.InRange(rifle.transform.position.z, 200, 250);
        Run("wait 4");
        Assert.Equal((EnemyStates.FIRE, "Fire_standing"), (rifle.enemyState, rifle.animation.playing));
        Assert.Equal(EnemyStates.FIRE, Script<SoldiersScript>("Marine_Troop_RocketGun").enemyState);
        // Firing has begun but no enemy bullet exists yet; four more seconds bring a rocket but
        // still no bullet.
        Assert.Empty(Clones("EnemyBullet"));
        Run("wait 4");
        Assert.NotEmpty(Clones("EnemyRocket"));
        Assert.Empty(Clones("EnemyBullet"));

        // With the player at (0, 40, 100), the bullets that appear within 10.5 seconds point at
        // it.
        PlayerAt(0, 40, 100);
        Run("wait 10.5");
        GameObject bullet = Clones("EnemyBullet")[0];
        Assert.True(Facing(bullet.transform.rotation, bullet.transform.position, new Vector3(0, 40, 100)) > 0.999f);

        int dollars = AppLevelData.doller;
        // Two bullet hits on the rifle soldier pay and start the fall only once: one Explosion and
        // +5 rather than +10. The body is gone five seconds later.
        Run(Gun, "wait 0.2", "release", "collide Bullet(Clone) Marine_Troop_rifle", "collide Bullet(Clone) Marine_Troop_rifle");
        Assert.Equal((dollars + 5, "Die_knocked_backward"), (AppLevelData.doller, rifle.animation.playing));
        Assert.Single(Clones("Explosion"));
        Run("wait 5");
        Assert.Null(Find("Marine_Troop_rifle"));
    }

    [Theory]
    [InlineData("Tank_APC", 14, 5)]
    [InlineData("Tank_ML", 20, 20)]
    [InlineData("Tank_N1", 14, 20)]
    public void TanksDismantleAtTheirBulletCountAndIgnoreLaterHits(string tank, int bullets, float removal)
    {
        Mission(1);
        Run(Gun, "wait 0.2", "release");
        int dollars = AppLevelData.doller;
        // Every hit but the last keeps the Enemy tag. For Tank_APC, 13 hits keep it, the 14th
        // dismantles it and a 15th changes nothing.
        for (int i = 1; i < bullets; i++) Run("collide Bullet(Clone) " + tank);
        Assert.Equal("Enemy", Find(tank).tag);
        Run("collide Bullet(Clone) " + tank, "collide Bullet(Clone) " + tank);
        // The middle item folds the Animator check into the tuple: it equals bullets only when a
        // child Animator has Destroy set. The dollar item shows that the +5 is paid once.
        Assert.Equal(("Finish", bullets, dollars + 5), (Find(tank).tag, Find(tank).GetComponentInChildren(typeof(Animator)) is Animator a && a.GetBool("Destroy") ? bullets : 0, AppLevelData.doller));
        Assert.Single(Clones("Explosion"));
        // Dismantling takes the tank off the player's target list, 3 becoming 2, and only Tank_ML
        // and Tank_N1 leave a Smoke clone.
        Assert.Equal(2, Script<Helicopter_Weapon_Script>("Player").TargetObjects.Length);
        Assert.Equal(tank != "Tank_APC", Find("Smoke(Clone)") != null);
        // Removal falls between 0.2 seconds before and 0.1 seconds after the removal time;
        // Tank_APC is still found at 4.8 seconds and gone by 5.1.
        Run("wait " + (removal - 0.2f));
        Assert.NotNull(Find(tank));
        Run("wait 0.3");
        Assert.Null(Find(tank));
    }

    [Theory]
    [InlineData("Tank_APC", "HomingMissilePrefab", 0)]
    [InlineData("Tank_ML", "Bomb", 0)]
    [InlineData("Tank_N1", "HomingMissilePrefab", 0)]
    [InlineData("Tank_APC", "RocketProjectile", 5)]
    [InlineData("Tank_ML", "RocketProjectile", 5)]
    [InlineData("Tank_N1", "RocketProjectile", 5)]
    public void TanksDismantleAtOnceByMissileOrBombAndAtSixCountingRockets(string tank, string shot, int bulletsFirst)
    {
        Mission(1, "Mi24");
        // Mi24 carries bombs and missiles, and Arm puts one clone of each projectile in the scene
        // for the collide commands.
        Arm();
        // A missile or bomb dismantles a tank at the first hit, while a rocket does so only after
        // five bullet hits, as the sixth hit.
        for (int i = 0; i < bulletsFirst; i++) Run("collide Bullet(Clone) " + tank);
        Assert.Equal("Enemy", Find(tank).tag);
        Run("collide " + shot + "(Clone) " + tank);
        Assert.Equal("Finish", Find(tank).tag);
    }

    [Fact]
    public void MissileTankFiresTwoMissilesRightThenLeftAtThePlayerEveryTenSeconds()
    {
        Mission(1);
        // Child 1 of Tank_ML is where its first missile appears.
        Vector3 right = Find("Tank_ML").transform.GetChild(1).position;
        // There is no missile by 9.9 seconds and one at child 1's x by 10.1. A second one, further
        // left, follows by 10.4 and points at the player at (0, 40, 0).
        Run("wait 9.9");
        // Tank_ML's missiles are told apart from Tank_N1's by an x below -50.
        GameObject[] MlMissiles() => Clones("EnemyMissile").Where(m => m.transform.position.x < -50).ToArray();
        Assert.Empty(MlMissiles());
        Run("wait 0.2");
        Assert.Equal(right.x, Assert.Single(MlMissiles()).transform.position.x, 3);
        Run("wait 0.3");
        GameObject left = MlMissiles()[1];
        Assert.True(left.transform.position.x < right.x);
        Assert.True(Facing(left.transform.rotation, left.transform.position, new Vector3(0, 40, 0)) > 0.999f);
        // The tank's own forward lies along (-60, 0, 100) within about 8 degrees.
        Assert.True(Facing(Find("Tank_ML").transform.rotation, new Vector3(0, 40, 0), new Vector3(-60, 40, 100)) > 0.99f);
        // With the player 300 back on z, ten more seconds bring no new missile, so the count stays
        // 2.
        PlayerAt(0, 40, -300);
        Run("wait 10");
        Assert.Equal(2, MlMissiles().Length);
    }

    [Fact]
    public void TankN1AimsAtThePlayerEveryFiveSecondsWithinRangeAndStopsWhenDismantled()
    {
        Mission(1);
        // Tank_N1's missiles are those with z above 149, and it has already fired one when the
        // mission starts.
        GameObject[] N1Missiles() => Clones("EnemyMissile").Where(m => m.transform.position.z > 149).ToArray();
        Assert.Single(N1Missiles());
        // With the player at (100, 40, 150), the next missile, five seconds on, points along +x;
        // at (300, 40, 150), five more seconds bring none.
        PlayerAt(100, 40, 150);
        Run("wait 5.1");
        GameObject missile = N1Missiles()[1];
        Vector3 aim = missile.transform.rotation * Vector3.forward;
        Assert.True(aim.x > 0.999f);
        PlayerAt(300, 40, 150);
        Run("wait 5");
        Assert.Equal(2, N1Missiles().Length);
        PlayerAt(0, 40, 0);
        // Colliding a chopper clone with the tank dismantles it. After that, six seconds bring no
        // missile, and its smoke sits 200 up in local space.
        Object.Instantiate(Host.Prefab("chopper01"), Vector3.zero, Quaternion.identity);
        Run("collide chopper01(Clone) Tank_N1", "wait 6");
        Assert.Equal(("Finish", 2), (Find("Tank_N1").tag, N1Missiles().Length));
        Assert.Equal(200, Find("Smoke(Clone)").transform.localPosition.y);
    }

    [Fact]
    public void EnemyGroupIsActiveOnlyWithinReachOfThePlayer()
    {
        Mission(1);
        GameObject group = Find("EnemyGroup3");
        // At z -100 the group is inactive, and at the origin it is active again after a frame.
        PlayerAt(0, 40, -100);
        Run("wait 0");
        Assert.False(group.activeSelf);
        PlayerAt(0, 40, 0);
        Run("wait 0");
        Assert.True(group.activeSelf);
    }

    [Fact]
    public void LightPulsesWithTime()
    {
        Mission(1);
        Run("wait 0.5");
        // The light's intensity follows 5 sin(5t), where t is Time.time.
        Assert.Equal(5 * Mathf.Sin(Time.time * 5), Find("Light").GetComponent<Light>().intensity, 4);
    }

    [Fact]
    public void OnlyTheChosenModelIsShown()
    {
        Mission(1, "Tiger");
        // Only the Tiger model exists when Tiger is chosen.
        Assert.Equal(new[] { "Tiger" }, new[] { "Gunship", "BlackHawk", "Mi24", "Tiger", "F16" }.Where(n => Find(n) != null));
    }
}
