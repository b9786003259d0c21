/*
 * Every test opens level 1 through LoadLevel in the constructor, so each starts from the base
 * class's reset statics and PlayerPrefs with that level loaded and its first frame run. The tests
 * then drive the scene with command strings and check what each hazard leaves behind: ball counts,
 * the laser ray's collider and scale, teleported positions and velocities, spring and trigger
 * effects, held bodies and the decoration's sprite.
 */
using UnityEngine;
using Xunit;

public class HazardTests : GameTest
{
    public HazardTests()
    {
        LoadLevel(1);
    }

    [Fact]
    public void SpikesTakeTheBallAway()
    {
        // A ball dropped onto the spike trigger is removed at once, and a particle clone is left
        // in its place.
        Play("tap 540 1000", "touch SpikeTrigger");
        Assert.Empty(Object.FindObjectsOfType<Ball>());
        Assert.NotNull(Find("BallSpikeParticle(Clone)"));
        // The solid spike removes a second ball too; its sound name turns up in Output because the
        // base class routes Console into that writer.
        Play("tap 540 1000", "touch SpikeSolid");

        Assert.Empty(Object.FindObjectsOfType<Ball>());
        Assert.Contains("CatSpike01", Output);
    }

    [Fact]
    public void LaserSwitchesItsRayOnItsTimers()
    {
        LaserRay ray = Find<LaserRay>("LaserRay");
        Assert.True(ray.Collider2D.enabled);
        Play("wait 0.3");
        // After 0.3 s the ray's height is expected to be partway through a change: below 1 but no
        // lower than 0.8.
        Assert.InRange(ray.transform.localScale.y, 0.8f, 0.99f);

        Play("wait 1.4");
        // By 1.7 s in, the ray is off: its collider is disabled and its height is 0.
        Assert.False(ray.Collider2D.enabled);
        Assert.Equal(0, ray.transform.localScale.y, 3);
        // While the ray is off, a ball touching it survives; one more second turns it back on, and
        // the next touch removes the ball.
        Play("tap 540 1000", "touch LaserRay");
        Assert.Single(Object.FindObjectsOfType<Ball>());
        Play("wait 1");
        Assert.True(ray.Collider2D.enabled);
        Play("touch LaserRay");
        Assert.Empty(Object.FindObjectsOfType<Ball>());
    }

    [Fact]
    public void LaserAppliesAnInspectorChangeAtOnce()
    {
        LaserRay ray = Find<LaserRay>("LaserRay");

        // The inspector change takes effect within the same command, with no wait in between.
        Play("inspect Laser IsEnabled false");
        Assert.False(ray.Collider2D.enabled);
        Assert.Equal(0, ray.transform.localScale.y);
        Play("inspect Laser IsEnabled true");

        Assert.True(ray.Collider2D.enabled);
        Assert.InRange(ray.transform.localScale.y, 0.95f, 1);
    }

    [Fact]
    public void TeleportSendsTheBallOutOfTheNextAlongItsUp()
    {
        Play("tap 540 1000");
        Rigidbody2D ball = NewestBall().GetComponent<Rigidbody2D>();
        // The ball is sent straight down at 4 so that the test can see which way it leaves the
        // exit.
        ball.velocity = new Vector2(0, -4);

        Play("touch TeleportIn");

        // The ball comes out near x 1 to 1.2 moving at 6 along +x with no vertical speed, so the
        // exit's up points along +x.
        Assert.InRange(ball.transform.position.x, 1f, 1.2f);
        Assert.Equal(6, ball.velocity.x, 1);
        Assert.Equal(0, ball.velocity.y, 0);
    }

    [Fact]
    public void TeleportIgnoresAnArrivalOnceAndAnExitSendsNothing()
    {
        Play("tap 540 1000", "touch TeleportLeft", "touch TeleportRight");
        Assert.Equal(2, NewestBall().transform.position.x, 1);
        // The touch on TeleportRight that follows the arrival is ignored; only this second touch
        // sends the ball back to x -2.
        Play("touch TeleportRight");
        Assert.Equal(-2, NewestBall().transform.position.x, 1);

        // The ball arrives at TeleportOut near x 1.1, the first Out touch is skipped as its
        // arrival, and the second moves nothing because Out sends nowhere.
        Play("touch TeleportIn", "touch TeleportOut", "touch TeleportOut");
        Assert.InRange(NewestBall().transform.position.x, 1f, 1.2f);
    }

    [Fact]
    public void SpringLaunchesAndTriggerHidesSetsGravityAndSinks()
    {
        Transform spring = Find("Spring").transform;
        Play("tap 540 1000", "touch Spring");
        // The spring gives the ball an upward speed of 8, dips below -1 within 0.1 s and is back
        // at -1 by 0.4 s.
        Assert.Equal(8, NewestBall().GetComponent<Rigidbody2D>().velocity.y, 0);
        Play("wait 0.1");
        Assert.True(spring.localPosition.y < -1);
        Play("wait 0.3");
        Assert.Equal(-1, spring.localPosition.y, 3);

        // Within 0.3 s the trigger removes Wall, sets gravity to -4 and slides itself to y -2.5.
        Play("touch Trigger", "wait 0.3");
        Assert.Null(Find("Wall"));
        Assert.Equal(-4, Physics2D.gravity.y);
        Assert.Equal(-2.5f, Find("Trigger").transform.localPosition.y, 3);
        Play("touch Trigger");
        // Exactly one ballHitTrigger line means the second touch does not fire the trigger again.
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(Output, "ballHitTrigger"));
        Play("press Restart");
        Assert.Equal(-9.81f, Physics2D.gravity.y);
    }

    [Fact]
    public void GravityBodiesWaitForACollision()
    {
        Rigidbody2D box = Find<Rigidbody2D>("Box");
        Rigidbody2D crate = Find<Rigidbody2D>("Crate");
        Play("wait 0.5");
        Assert.Equal(0, box.velocity.y);
        Assert.Equal(0, crate.velocity.y);

        Play("tap 540 1000", "touch Box", "touch Crate", "wait 1");

        // After one second of free fall at g 9.81, each body's vertical speed is about -9.81; the
        // box also carries the ball's push as x 1.
        Assert.Equal(-9.81f, box.velocity.y, 0);
        Assert.Equal(1, box.velocity.x, 0);
        Assert.Equal(-9.81f, crate.velocity.y, 0);
    }

    [Fact]
    public void DecorationSwapsItsSprite()
    {
        SpriteRenderer decoration = Find<SpriteRenderer>("Decoration");
        Sprite first = decoration.sprite;
        // The first swap comes within 2 s; the next waits 5 s, so it can't swap back meanwhile.
        decoration.GetComponent<RandomSprite>().Animation.Delay.Min = 5;
        decoration.GetComponent<RandomSprite>().Animation.Delay.Max = 5;

        Play("wait 2.1");

        Assert.NotSame(first, decoration.sprite);
    }
}
