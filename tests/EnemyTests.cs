/*
 * Checks enemy behaviour, enemy spawners and the player's attacks by placing the player, running
 * frames and reading the scripts' fields. Game time advances by Host.frameTime each frame, 0.02 s
 * unless a test changes it, so a frame count or a larger frameTime is how a test reaches a timer;
 * 25 frames of 10 s, for example, stand for 250 s. Spawner tests call SaveAndLoad midway and check
 * what carries across it.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : Game
{
    [Fact]
    public void Enemies_wander_chase_attack_show_their_name_and_pay_on_death()
    {
        NewGame();
        GameObject orc = Find("Orc(Clone)");
        Enemy_Script enemy = orc.GetComponent<Enemy_Script>();
        Place(150f, 0f, -120f);
        Host.Run(1);
        enemy.wanderTime = 10f;
        Vector3 at = orc.transform.position;
        Host.Run(1);
        // After wanderTime is set to 10, one 0.02 s frame moves the orc 0.04 units, a speed of 2
        // units a second.
        Assert.Equal(0.04f, Vector3.Distance(at, orc.transform.position), 3);
        Place(150f, 0f, -145f);
        at = orc.transform.position;
        Host.Run(1);
        Assert.True(enemy.move1.activeSelf);
        Assert.True(orc.transform.position.z > at.z);
        Place(150f, 0f, orc.transform.position.z + 1f);
        // 52 frames are 1.04 s with the player one unit ahead of the orc along z, after which the
        // orc's attack box is shown.
        Host.Run(52);
        Assert.True(enemy.attackBox.activeSelf);
        Touch(orc, Find("Main Camera").GetComponent<AttackScript>().weaponFrame[1]);
        Host.Run(1);
        Assert.Equal("Orc", Text("EnemyNameDisplay"));
        Place(0f, 0f, 0f);
        Host.Run(200);
        // Four seconds with the player at the origin reset the name display to a single space.
        Assert.Equal(" ", Text("EnemyNameDisplay"));
        Player.luck = 200;
        Inventory.item1 = 3;
        Kill(orc);
        Assert.Null(Find("Orc(Clone)"));
        // xp and gold are checked as ranges of three values; with luck 200 and quick slot 1 set to
        // 3, slot 0 receives an Ingot (9).
        Assert.InRange(Player.xp, 14, 16);
        Assert.InRange(Inventory.gold, 11, 13);
        Assert.Equal(9, Inventory.items[0]);
        Assert.Equal("Ingot", Inventory.itemsName[0]);
    }

    [Fact]
    public void Enemies_rangers_shoot_projectiles_that_vanish_on_a_hit_or_after_ten_seconds()
    {
        NewGame();
        Place(170f, 0f, -146f);
        Host.Run(26);
        GameObject shot = Find("Projectile(Clone)");
        float z = shot.transform.position.z;
        Host.Run(1);
        Assert.True(shot.transform.position.z > z);
        Touch(shot, Find("PLAYER"));
        Host.Run(1);
        // UnityEngine.Object's == counts a destroyed object as null, which Assert.Null, comparing
        // plain references, would not; the same holds for the later checks of this form.
        Assert.True(shot == null);
        Host.Run(26);
        Place(0f, 0f, 0f);
        Assert.NotNull(Find("Projectile(Clone)"));
        Host.frameTime = 0.5f;
        // 21 frames of 0.5 s make 10.5 s, past the projectile's ten-second life.
        Host.Run(21);
        Assert.Null(Find("Projectile(Clone)"));
    }

    [Fact]
    public void Enemies_take_weapon_damage_with_the_stat_of_its_kind_enchant_resist_or_weakness_and_critical_hits()
    {
        NewGame();
        Player.luck = 100;
        Player.strTime = 60f;
        Host.Run(1);
        GameObject orc = Find("Orc(Clone)");
        orc.GetComponent<Enemy_Script>().hp = 1000;
        AttackScript attack = Find("Main Camera").GetComponent<AttackScript>();
        Host.frameTime = 0.6f;
        Touch(orc, attack.steelSword[1]);
        Host.Run(1);
        // Loss per hit on 1000 hp: steel sword 10, steel axe 20, dark 4, light magic 48, and the
        // axe again with enchant 8 applied 80.
        Assert.Equal(990, orc.GetComponent<Enemy_Script>().hp);
        Touch(orc, attack.steelAxe[1]);
        Host.Run(1);
        Assert.Equal(970, orc.GetComponent<Enemy_Script>().hp);
        Touch(orc, attack.dark);
        Host.Run(1);
        Assert.Equal(966, orc.GetComponent<Enemy_Script>().hp);
        Touch(orc, attack.lightMagic);
        Host.Run(1);
        Assert.Equal(918, orc.GetComponent<Enemy_Script>().hp);
        Inventory.weaponEnch = 8;
        Host.Run(1);
        Touch(orc, attack.steelAxe[1]);
        Host.Run(1);
        Assert.Equal(838, orc.GetComponent<Enemy_Script>().hp);
    }

    [Fact]
    public void EnemySpawners_a_new_game_spawns_by_location_and_a_loaded_game_brings_back_the_saved_enemy()
    {
        NewGame();
        NPC_Runner runner = Find(" (1)").GetComponent<NPC_Runner>();
        Assert.Equal(6, runner.id);
        Assert.Equal("Orc(Clone)", runner.currentNPC.name);
        Assert.Equal(150f, runner.currentNPC.transform.position.x);
        runner.currentNPC.transform.position = new Vector3(155f, 0f, -140f);
        runner.currentNPC.GetComponent<Enemy_Script>().hp = 12;
        SaveAndLoad();
        // The runner is found again after the load; its enemy keeps the saved id, hp 12 and
        // position rather than spawning afresh at x 150.
        runner = Find(" (1)").GetComponent<NPC_Runner>();
        Assert.Equal(6, runner.id);
        Assert.Equal(12, runner.currentNPC.GetComponent<Enemy_Script>().hp);
        Assert.Equal(155f, runner.currentNPC.transform.position.x);
        Assert.Equal(-140f, runner.currentNPC.transform.position.z);
    }

    [Fact]
    public void EnemySpawners_a_dead_spawn_returns_after_300_seconds_away_counted_across_a_save()
    {
        NewGame();
        NPC_Runner runner = Find(" (2)").GetComponent<NPC_Runner>();
        Kill(runner.currentNPC);
        Host.frameTime = 10f;
        Host.Run(25);
        Assert.Equal(0, runner.id);
        Host.frameTime = 0.02f;
        SaveAndLoad();
        runner = Find(" (2)").GetComponent<NPC_Runner>();
        Assert.Null(runner.currentNPC);
        Host.frameTime = 10f;
        // The 250 s counted before the save plus 60 s after it make 310 s, past the 300 s wait, so
        // the spawn returns as id 1, a Rat; the 60 s alone would not reach it.
        Host.Run(6);
        Assert.Equal(1, runner.id);
        Assert.Equal("Rat(Clone)", runner.currentNPC.name);
    }

    [Fact]
    public void EnemySpawners_a_living_spawn_far_away_is_replaced_after_30_seconds_counted_across_a_save()
    {
        NewGame();
        Host.frameTime = 1f;
        Host.Run(25);
        Host.frameTime = 0.02f;
        SaveAndLoad();
        NPC_Runner runner = Find(" (1)").GetComponent<NPC_Runner>();
        GameObject loaded = runner.currentNPC;
        Host.frameTime = 1f;
        // 25 s before the save plus 20 s after it make 45 s, past 30 s, so the loaded orc is
        // destroyed and a new one is spawned.
        Host.Run(20);
        Assert.True(loaded == null);
        Assert.Equal("Orc(Clone)", runner.currentNPC.name);
    }

    [Fact]
    public void Fighting_four_attack_directions_animate_the_weapon_frames_cost_stamina_and_carry_the_enchant()
    {
        NewGame();
        AttackScript attack = Find("Main Camera").GetComponent<AttackScript>();
        Assert.Same(attack.steelAxe[0], attack.weaponFrame[0]);
        Assert.True(attack.steelAxe[0].activeSelf);
        string[] axes = { "AttackVertical", "AttackRight", "AttackLeft", "AttackStab" };
        int[] firstFrames = { 1, 4, 5, 2 };
        for (int i = 0; i < 4; i++)
        {
            int sp = Player.sp;
            Input.SetAxis(axes[i], 1f);
            Host.Run(1);
            // Axes keep their value until set again, unlike keys, which last one frame, so each
            // axis is reset after one frame to make a single attack.
            Input.SetAxis(axes[i], 0f);
            Assert.Equal(sp - 1, Player.sp);
            Assert.True(attack.steelAxe[firstFrames[i]].activeSelf);
            Assert.False(attack.steelAxe[0].activeSelf);
            // 31 more frames, 0.62 s, bring the axe back to frame 0.
            Host.Run(31);
            Assert.True(attack.steelAxe[0].activeSelf);
        }
        Inventory.weaponEnch = 7;
        Inventory.weaponEnchPt = 3;
        Host.Run(1);
        Assert.Equal(7, attack.steelAxe[5].GetComponent<WeaponStatScript>().ench);
        Assert.Equal(3, attack.steelAxe[5].GetComponent<WeaponStatScript>().enchPt);
        Assert.True(Inventory.lightningVis.activeSelf);
    }

    [Fact]
    public void Fighting_a_spell_costs_mana_and_flies_forward()
    {
        NewGame("Human", "Mage");
        int mp = Player.mp;
        Input.SetAxis("Spell1", 1f);
        Host.Run(1);
        Input.SetAxis("Spell1", 0f);
        Assert.Equal(mp - 1, Player.mp);
        GameObject spell = Find("Freeze(Clone)");
        float z = spell.transform.position.z;
        Host.Run(10);
        // Ten frames are 0.2 s, so the spell moving 1 unit along z flies 5 units a second.
        Assert.Equal(z + 1f, spell.transform.position.z, 3);
    }

    [Fact]
    public void Fighting_the_bow_shoots_an_arrow_then_waits_a_second()
    {
        NewGame("Human", "Archer");
        Input.SetAxis("AttackVertical", 1f);
        Host.Run(1);
        Input.SetAxis("AttackVertical", 0f);
        GameObject arrow = Find("Bow 1(Clone)");
        Touch(arrow, Find("Orc(Clone)"));
        Host.Run(1);
        Assert.True(arrow == null);
        Input.SetAxis("AttackVertical", 1f);
        Host.Run(1);
        Input.SetAxis("AttackVertical", 0f);
        // A second shot two frames after the first makes no arrow; after 50 more frames, 1 s, the
        // bow fires again.
        Assert.Null(Find("Bow 1(Clone)"));
        Host.Run(50);
        Input.SetAxis("AttackVertical", 1f);
        Host.Run(1);
        Assert.NotNull(Find("Bow 1(Clone)"));
    }
}
