/*
 * Checks the gameplay scripts through the same commands the example accepts. Each test starts
 * fresh. The constructor clears isAttack, a static field that outlives scenes, then opens the
 * menu, requests GamePlay and runs two frames. The first frame performs the pending load and the
 * second runs the new scripts' first Update.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class GamePlayTests : SceneTests
{
    public GamePlayTests()
    {
        GlobalConstant.isAttack = false;
        Program.Start();
        Application.LoadLevel("GamePlay");
        Run("frames 2");
    }

    static bool Running(string name)
    {
        return GameObject.Find(name).GetComponent<Animator>().GetBool("isRun");
    }

    [Fact]
    public void EnemyGoesToARandomPointAndChasesThePlayerOnlyWhenKickedInAnAttack()
    {
        var enemy = GameObject.Find("Enemy");
        var agent = enemy.GetComponent<NavMeshAgent>();
        // This is the destination chosen in the opening frames. One more frame must choose another
        // point within 20 units of the enemy, whose position the agent never changes.
        var first = agent.destination;
        Run("frames 1");
        Assert.NotEqual(first, agent.destination);
        Assert.InRange((agent.destination - enemy.transform.position).magnitude, 0.01f, 20f);
        Run("NavmeshController.OnTriggerEnter Foot");
        Assert.False(enemy.GetComponent<Animator>().GetBool("isAttack"));
        // Only with isAttack set does the kick send the enemy to the player's position, attacking
        // rather than running.
        Run("GlobalConstant.isAttack true", "NavmeshController.OnTriggerEnter Foot");
        Assert.Equal(GameObject.Find("Player").transform.position, agent.destination);
        Assert.True(enemy.GetComponent<Animator>().GetBool("isAttack") && !Running("Enemy"));
    }

    [Theory]
    [InlineData("runOnFire")]
    [InlineData("policeManActive")]
    public void EnabledBystandersInsideTheRadiusRunAndTheFlagIsCleared(string flag)
    {
        // Bystander2, 20 units out, has its script disabled, and Bystander3 at 50 units is outside
        // the radius.
        GameObject.Find("Bystander2").GetComponent<AICharacterControl>().enabled = false;
        Run("GlobalConstant." + flag + " true");
        Assert.True(Running("Bystander1"));
        Assert.False(Running("Bystander2") || Running("Bystander3"));
        Assert.False((bool)typeof(GlobalConstant).GetField(flag).GetValue(null));
    }

    [Fact]
    public void HeadTurnsToItsTargetEveryFrame()
    {
        // The head is at (5, 0, -5), so this puts the player straight along +z, and forward should
        // become (0, 0, 1).
        GameObject.Find("Player").transform.position = new Vector3(5, 0, 5);
        Run("frames 1");
        Assert.True((GameObject.Find("Head").transform.forward - Vector3.forward).magnitude < 0.01f);
    }

    [Fact]
    public void MoverGoesBackAndForthBetweenMinusFourAndFour()
    {
        var mover = GameObject.Find("Mover").transform;
        // At 1/60 s per frame, 45 frames are 0.75 s and the next 85 are about 1.42 s more.
        Run("frames 45");
        Assert.InRange(mover.position.x, 3.5f, 4.1f);
        Run("frames 85");
        Assert.InRange(mover.position.x, -4.1f, -3f);
    }
}
