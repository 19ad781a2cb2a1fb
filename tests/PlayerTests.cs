/*
 * Checks the player's own behaviour in MainGame: starting position and HUD, movement and turning,
 * levelling and timed effects, damage and death, weather by position, and the day and night cycle.
 * Tests set positions or fields directly, advance frames with Host.Run, and read transforms, flags
 * and texts. Host.frameTime is raised where a test needs many seconds to pass in a few frames.
 * Values traced below, such as the sun's 0.01 step per frame, are the ones these asserts imply.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : Game
{
    [Fact]
    public void PlayerStartAndHud_shows_the_saved_character_and_a_fall_returns_to_the_start_point()
    {
        NewGame("Dwarf", "Barbarian");
        // A Dwarf Barbarian starts at z -212.235; the camera's eye height of 0.5 is the one for
        // this race.
        Assert.Equal(-212.235f, Player.transform.position.z, 3);
        Assert.Equal("Aria", Text("NameText"));
        Assert.Equal("Dwarf", Text("RaceText"));
        Assert.Equal(0.5f, Find("Main Camera").transform.localPosition.y);
        Assert.Equal("16", Text("HpText"));
        Assert.Equal("11", Text("MpText"));
        // Both bars are expected at 5 units per point: 16 hp gives 80, and 11 sp gives 55.
        Assert.Equal(80f, Find("HpBar").GetComponent<RectTransform>().sizeDelta.x);
        Assert.Equal(55f, Find("MaxSpBar").GetComponent<RectTransform>().sizeDelta.x);
        // Falling below the world at y -91 returns the player to the start point at z -60.5 within
        // one frame.
        Place(0f, -91f, 0f);
        Host.Run(1);
        Assert.Equal(-60.5f, Player.transform.position.z);
    }

    [Fact]
    public void PlayerStartAndHud_a_tall_race_sees_from_higher_up()
    {
        NewGame("Frostmere");
        Assert.Equal("Frostmere", Text("RaceText"));
        // Frostmere has its camera at 1.1, higher than a Dwarf's 0.5.
        Assert.Equal(1.1f, Find("Main Camera").transform.localPosition.y);
    }

    [Fact]
    public void Walking_moves_and_turns_the_player_with_the_walk_animation_and_compass()
    {
        NewGame();
        float z = Player.transform.position.z;
        Input.SetAxis("Vertical", 1f);
        Host.Run(10);
        // Full forward input for 10 frames moves 1 unit along z, which is 0.1 per frame; this is
        // the rate that the bed in Quest10 halves.
        Assert.Equal(z + 1f, Player.transform.position.z, 3);
        Assert.True(Find("PlayerModel").GetComponent<Animator>().GetBool("isMoving"));
        Input.SetAxis("Vertical", 0f);
        Input.SetAxis("Horizontal", 1f);
        Host.Run(10);
        // Turning alone does not count as moving, so isMoving is false; 10 frames of turning give
        // 14 degrees, and the compass needle's z rotation follows the same angle.
        Assert.False(Find("PlayerModel").GetComponent<Animator>().GetBool("isMoving"));
        Assert.Equal(14f, Player.transform.eulerAngles.y, 2);
        Assert.Equal(14f, Find("CompassNeedle").transform.localRotation.eulerAngles.z, 2);
    }

    [Fact]
    public void LevellingRegenerationStrengthPotion()
    {
        NewGame();
        // 53 xp against the 50 needed for level 2 leaves 3 xp after the level-up; str and maxHp
        // gains are checked as ranges because they can vary.
        Player.xp = 53;
        Host.Run(1);
        Assert.Equal(2, Player.lv);
        Assert.Equal(3, Player.xp);
        Assert.InRange(Player.str, 3, 4);
        Assert.InRange(Player.maxHp, 13, 14);
        Player.hp = 5;
        // mp of 50 is above the maximum, so one frame must bring it down to maxMp; strTime 1 gives
        // a strength boost of 5.
        Player.mp = 50;
        Player.strTime = 1f;
        Host.Run(1);
        Assert.Equal(Player.maxMp, Player.mp);
        Assert.Equal(5, Player.strBoost);
        // 15 frames of 0.5 s give 7.5 s, enough to regenerate one hp (5 to 6) and for the 1 s
        // strength boost to run out to 0.
        Host.frameTime = 0.5f;
        Host.Run(15);
        Assert.Equal(6, Player.hp);
        Assert.Equal(0, Player.strBoost);
    }

    [Fact]
    public void TakingDamageAndDying_enemy_attacks_hurt_through_defense_with_a_moment_of_safety()
    {
        NewGame();
        GameObject orcAttack = Find("Orc(Clone)").GetComponent<Enemy_Script>().attackBox;
        Touch(Find("PLAYER"), orcAttack);
        Assert.Equal(8, Player.hp);
        // A second blow right after the first does no damage; 26 frames later the moment of safety
        // is over, and a blow at hp 4 sends the player to the MainMenu within 2 frames.
        Touch(Find("PLAYER"), orcAttack);
        Assert.Equal(8, Player.hp);
        Host.Run(26);
        Player.hp = 4;
        Touch(Find("PLAYER"), orcAttack);
        Host.Run(2);
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void TakingDamageAndDying_damage_is_never_below_one()
    {
        NewGame();
        Touch(Find("PLAYER"), Find("Rat(Clone)").GetComponent<Enemy_Script>().attackBox);
        // The rat's blow is expected to leave hp at 11, the one-point minimum that gives the test
        // its name.
        Assert.Equal(11, Player.hp);
    }

    [Fact]
    public void Weather_snows_north_with_a_blizzard_far_north_or_high_and_none_underground()
    {
        NewGame();
        // North at z 100 brings snow without a blizzard; far north at z 800, or high up at y 25
        // even in the south, brings the blizzard and wind audio; underground at y -20 turns
        // everything off.
        Place(0f, 0f, 100f);
        Host.Run(1);
        Assert.True(Player.snowSystem.activeSelf);
        Assert.False(Player.blizzard.activeSelf);
        Place(0f, 0f, 800f);
        Host.Run(1);
        Assert.True(Player.blizzard.activeSelf);
        Assert.True(Find("WindAudio").GetComponent<AudioSource>().isPlaying);
        Place(0f, 25f, -100f);
        Host.Run(1);
        Assert.True(Player.blizzard.activeSelf);
        Place(0f, -20f, -100f);
        Host.Run(1);
        Assert.False(Player.snowSystem.activeSelf);
        Assert.False(Player.blizzard.activeSelf);
        Assert.False(Find("WindAudio").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void Weather_rains_by_chance_in_the_south_after_200_seconds_until_400()
    {
        NewGame();
        Place(0f, 0f, -100f);
        Host.Run(1);
        Assert.False(Player.rain.activeSelf);
        // Rain starts only by chance, so the loop keeps crossing the 200 s mark, up to 40 times,
        // until it starts; setting weatherTime to 400 first closes any earlier rain window.
        for (int i = 0; i < 40 && !Player.rain.activeSelf; i++)
        {
            Player.weatherTime = 400f;
            Host.Run(1);
            Player.weatherTime = 200f;
            Host.Run(1);
        }
        Assert.True(Player.rain.activeSelf);
        Assert.True(Find("RainAudio").GetComponent<AudioSource>().isPlaying);
        Player.weatherTime = 400f;
        Host.Run(1);
        Assert.False(Player.rain.activeSelf);
        Assert.False(Find("RainAudio").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void DayAndNight_the_sun_turns_night_falls_after_180_and_day_returns_after_358()
    {
        NewGame();
        DayNightCycle day = Find("SUN").GetComponent<DayNightCycle>();
        // The saved 30 has advanced by 0.02 during NewGame's frames, so the sun moves 0.01 per
        // frame.
        Assert.Equal(30.02f, day.timeRot, 3);
        Assert.True(day.light.activeSelf);
        Assert.Equal("Day Water", day.water.GetComponent<MeshRenderer>().material.name);
        // 179.995 plus one 0.01 step is past 180, so night falls: the light turns off and the
        // water switches to its night material.
        day.timeRot = 179.995f;
        Host.Run(1);
        Assert.False(day.light.activeSelf);
        Assert.Equal("Night Water", day.water.GetComponent<MeshRenderer>().material.name);
        // Two steps give 358.015, which wraps to 0.015 and brings back daylight.
        day.timeRot = 357.995f;
        Host.Run(2);
        Assert.True(day.light.activeSelf);
        Assert.Equal(0.015f, day.timeRot, 3);
        Assert.Equal("Normal Sky", RenderSettings.skybox.name);
        // The skybox depends on the player's x position: at 3000 it is the fire sky, and at -3000
        // it is the ice sky.
        Place(3000f, 0f, 0f);
        Host.Run(1);
        Assert.Equal("Fire Sky", RenderSettings.skybox.name);
        Place(-3000f, 0f, 0f);
        Host.Run(1);
        Assert.Equal("Ice Sky", RenderSettings.skybox.name);
        day.timeRot = 100f;
        // Exit saves the sun's current angle.
        Player.Exit();
        Assert.Equal(100f, PlayerPrefs.GetFloat("timeRot"));
    }
}
