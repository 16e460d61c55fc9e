/*
 * Exercises the ball launcher and the two flipper controllers. Each test builds its objects, sets
 * their public fields and input, and runs one Host.Frame before acting. It then sends button
 * calls, presses, triggers and timed runs, and checks the force, torque and sound counts that
 * build up on the bodies.
 */
using StandIn;
using UnityEngine;
using Xunit;

// Jobs 1 and 2: the launcher and the flippers.
public class ControlTests : SceneTest
{
    [Fact]
    public void LauncherPushesTheBallUpFromTheButtonOrThePadWithAnInputHeld()
    {
        Host.Reset();
        GameObject ball = Host.Create("PlayerBall", "Player");
        Rigidbody2D body = Host.Add<Rigidbody2D>(ball);
        AudioSource sound = Host.Add<AudioSource>(ball);
        // Input is attached to the ball because the later Press and Release calls target this same
        // object.
        OpeningField.Input(ball);
        PlayerBallController launcher = Host.Add<PlayerBallController>(ball);
        launcher.ball = ball;
        GameObject pad = Host.Create("Pad", "Controller_OnOff");
        GameObject wall = Host.Create("Wall");
        Host.Frame();

        // The button path pushes the ball once, straight up with (0, 2000).
        launcher.pushDown();
        launcher.pushUp();
        Assert.Equal(new Vector2(0, 2000), body.appliedForce);

        // With no input held, staying on the pad adds nothing, so y is still 2000.
        Host.Trigger(ball, pad, "Stay");
        Assert.Equal(2000, body.appliedForce.y);
        // Holding Action while on the pad adds a second push of 2000. Touching the wall, which
        // lacks the Controller_OnOff tag, adds nothing.
        Host.Press(ball, "Action");
        Host.Trigger(ball, pad, "Stay");
        Host.Trigger(ball, wall, "Stay");
        Host.Release(ball, "Action");
        // KB_Fire counts like Action. The three pushes give 3 × 2000 = 6000 in total and play the
        // sound 3 times.
        Host.Press(ball, "KB_Fire");
        Host.Trigger(ball, pad, "Stay");
        Assert.Equal(new Vector2(0, 6000), body.appliedForce);
        Assert.Equal(3, sound.playCount);
    }

    /// <summary>
    /// The left flipper is driven by the L_Flipper input and the right one by its button methods,
    /// then the two swap. This shows both paths turn a flipper.
    /// </summary>
    [Fact]
    public void FlippersTurnEachPhysicsStepWhileHeldAtAnyFrameRateAndStopOnRelease()
    {
        Host.Reset();
        GameObject controls = Host.Create("FlipperControls");
        OpeningField.Input(controls);
        Rigidbody2D left = Host.Add<Rigidbody2D>(Host.Create("Flipper_L"));
        Rigidbody2D right = Host.Add<Rigidbody2D>(Host.Create("Flipper_R"));
        Flipper_L_Conttoller l = Host.Add<Flipper_L_Conttoller>(controls);
        l.leftFlipper = left.gameObject;
        l.torqueForce = 100;
        Flipper_R_Conttoller r = Host.Add<Flipper_R_Conttoller>(controls);
        r.rightFlipper = right.gameObject;
        r.torqueForce = 100;
        // A frame with nothing held must leave both flippers with zero torque.
        Host.Frame();
        Assert.Equal(0, left.appliedTorque + right.appliedTorque);

        Host.Press(controls, "L_Flipper");
        r.RFlipperDown();
        // Holding for 0.2 s at torqueForce 100 must give 1000, which is 10 applications. The
        // released 0.2 s adds nothing.
        Host.Run(0.2f);
        Host.Release(controls, "L_Flipper");
        r.RFlipperUp();
        Host.Run(0.2f);
        Assert.Equal(1000, left.appliedTorque);
        Assert.Equal(-1000, right.appliedTorque);

        l.LFlipperDown();
        Host.Press(controls, "R_Flipper");
        // Frames are a quarter of the normal length here, yet the held 0.2 s still adds exactly
        // 1000 more. The torque therefore follows physics steps, not rendered frames.
        Host.Run(0.2f, Host.FrameTime / 4);
        l.LFlipperUp();
        Host.Release(controls, "R_Flipper");
        Host.Run(0.2f);
        Assert.Equal(2000, left.appliedTorque);
        Assert.Equal(-2000, right.appliedTorque);
    }
}
