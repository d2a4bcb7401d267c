/*
 * Checks the Main1 zombie through its wait before the game starts, its patrol and turns, missile
 * damage and death, and contact damage to the player. The helpers reach the zombie through
 * Program.zombie and read only the x velocity of its Rigidbody2D. Touch delivers trigger callbacks
 * with SendMessage and a contact built from a tag, so hits are simulated without any physical
 * overlap. Tests set static fields on CS_StartLevel1 and globalCS directly before they act.
 */
using UnityEngine;
using Xunit;

public class ZombieTests : SceneTest
{
    static Transform Zombie
    {
        get { return Program.zombie.transform; }
    }

    static float Speed
    {
        get { return Program.zombie.GetComponent<Rigidbody2D>().velocity.x; }
    }

    static void Touch(string message, string tag)
    {
        // SendMessage calls the named method on the zombie's components, passing
        // Program.Contact(tag) as the argument.
        Program.zombie.SendMessage(message, Program.Contact(tag));
    }

    [Fact]
    public void StandsStillUntilTheGameStarts()
    {
        Load("Main1");
        Engine.Run(0.5f);
        Assert.Equal(0, Zombie.position.x);

        // Setting gGameState to 100 directly is expected to leave no animation logged.
        globalCS.gGameState = 100;
        Engine.Run(0.1f);
        Assert.Equal(0, Count("Zombie: animation"));
    }

    [Fact]
    public void PatrolsAndTurnsAtTheWallAndTheLedge()
    {
        Load("Main1");
        Click("PlayGame");
        Assert.Equal(1, Count("Zombie: animation ZombiePatrol"));
        // After PlayGame the zombie should move right at a speed between 5.01 and 5.5.
        Assert.InRange(Speed, 5.01f, 5.5f);

        // The wall's side is at x 5.5, so the zombie turns short of it.
        Engine.Run(1.5f);
        // A negative x scale means the zombie has flipped to face left.
        Assert.True(Zombie.localScale.x < 0);
        Assert.InRange(Zombie.position.x, 0, 4.7f);

        // The floor ends at x -8, so the zombie turns back before it.
        Engine.Run(2.5f);
        Assert.True(Zombie.localScale.x > 0);
        Assert.InRange(Zombie.position.x, -7.6f, -2);
    }

    [Fact]
    public void MissilesHurtAndTheLastOneKillsPayingOnce()
    {
        Load("Main1");
        Click("PlayGame");
        float speed = Speed;
        CS_StartLevel1.gPlayerScore = 0;
        // The enemy count is seeded at 3 so the single decrement on death shows as 2.
        CS_StartLevel1.globalEnemyCount = 3;

        for (int hit = 1; hit < 5; hit++)
        {
            Touch("OnTriggerEnter2D", "Missle");
        }
        Engine.Run(0.1f);
        // Four hits each play sound 0 and spawn a HurtEffect, but the hurt animation starts once
        // and the zombie stops.
        Assert.Equal((4, 4, 1), (Count("Zombie: sound 0"), Count("Instantiate HurtEffect"), Count("Zombie: animation ZombieHurt")));
        Assert.Equal(0, Speed);

        Engine.Run(0.5f);
        // After 0.5 s the zombie patrols again, faster than before.
        Assert.True(Speed > speed);
        Assert.Equal(2, Count("Zombie: animation ZombiePatrol"));

        Touch("OnTriggerEnter2D", "Missle");
        Touch("OnTriggerEnter2D", "Missle");
        // The fifth hit kills the zombie, and the sixth adds no score and does not decrement the
        // count again.
        Assert.Equal((5, 2), (CS_StartLevel1.gPlayerScore, CS_StartLevel1.globalEnemyCount));
        Assert.Equal((1, 1), (Count("Zombie: sound 1"), Count("Instantiate Flower")));
        Assert.Equal(2, Count("Instantiate PuffEffect"));

        Engine.Run(0.4f);
        // Unity's bool conversion on the object is true while it exists, so destruction is
        // expected between 0.4 s and 0.6 s after death.
        Assert.True(Program.zombie);
        Engine.Run(0.2f);
        Assert.False(Program.zombie);
        Assert.Equal(1, Count("Destroy Zombie"));
    }

    [Fact]
    public void PlayerContactDrainsHealthUntilLeft()
    {
        Load("Main1");
        Click("PlayGame");
        CS_StartLevel1.gPlayerCurrentHealth = 100;

        Touch("OnTriggerEnter2D", "Player");
        // First contact takes 2 health at once, plays exactly one of sounds 3 to 5, and spawns two
        // FightingEfx.
        Assert.Equal(98, CS_StartLevel1.gPlayerCurrentHealth);
        Assert.Equal((1, 1, 2), (Count("Zombie: sound 2"), Count("Zombie: sound 3") + Count("Zombie: sound 4") + Count("Zombie: sound 5"), Count("Instantiate FightingEfx")));

        Engine.Run(0.1f);
        Assert.Equal(97, CS_StartLevel1.gPlayerCurrentHealth);
        Assert.Equal(1, Count("Zombie: animation ZombieAttacking"));
        Assert.Equal(0, Speed);

        Touch("OnTriggerExit2D", "Player");
        Engine.Run(0.1f);
        // Leaving stops the drain at 97, and both effects are destroyed.
        Assert.Equal(97, CS_StartLevel1.gPlayerCurrentHealth);
        Assert.Equal(2, Count("Destroy FightingEfx"));

        // The log is cleared so that the counts below reflect only the Enemy contact, which should
        // cause no damage or sound.
        ClearLog();
        Touch("OnTriggerEnter2D", "Enemy");
        Engine.Run(0.1f);
        Assert.Equal(97, CS_StartLevel1.gPlayerCurrentHealth);
        Assert.Equal(0, Count("Zombie: sound"));
    }
}
