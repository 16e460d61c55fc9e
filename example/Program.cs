// The example: does the engine's part for the opening field (OutField_a_Scene) and plays it through
// the game's own scripts, printing what they show after each step.
using System;
using System.Linq;
using StandIn;
using UnityEngine;

public static class Program
{
    private static OpeningField field;

    public static void Main()
    {
        // A fixed seed makes any UnityEngine.Random use in the scripts repeat the same way on
        // every run.
        UnityEngine.Random.InitState(1);
        field = OpeningField.Build();
        Show("scene built and started");

        field.launcher.pushDown();
        field.launcher.pushUp();
        Show("launcher fired, force on the ball " + field.ball.GetComponent<Rigidbody2D>().appliedForce);

        // Three hits, one for each point of the 3 HP that OpeningField gives the enemy.
        for (int hit = 1; hit <= 3; hit++)
        {
            Host.Collide(field.ball, field.enemy);
            Show("enemy hit " + hit + ", its HP slider at " + field.enemyHealth.hpSlider.value);
        }
        Host.Run(0.4f);
        Show("enemy fell, " + Host.Objects("Coin(Clone)").Count() + " coins dropped");
        // 0.4 s plus 2.5 s makes 2.9 s, past the enemy's 2 s respawnTime, before its state is
        // read.
        Host.Run(2.5f);
        Show("enemy back: " + Host.IsActive(field.enemy) + ", HP slider at " + field.enemyHealth.hpSlider.value);

        Host.Collide(field.ball, field.item);
        Host.Frame();
        Show("apple hit");

        // First throws InvalidOperationException if the enemy dropped no coin. Only clones are
        // named Coin(Clone), so the scene's own Coin is never picked here.
        Host.Trigger(field.ball, Host.Objects("Coin(Clone)").First());
        Host.Frame();
        Show("dropped coin picked up");

        for (int hit = 1; hit <= 3; hit++) Host.Collide(field.ball, field.enemy);
        Host.Run(0.4f);
        Show("enemy fell again: a level passed");

        Host.Trigger(field.ball, Host.Objects("Coin(Clone)").First());
        Host.Frame();
        Show("dropped coin picked up at the new multiplier");

        for (int fall = 1; fall <= 3; fall++)
        {
            Host.Trigger(field.ball, field.destroyZone);
            // Each fall waits 1.2 s except the third, which waits 7 s before the last report.
            Host.Run(fall < 3 ? 1.2f : 7f);
            Show("ball lost into the Destroy zone (" + fall + ")");
        }
    }

    private static void Show(string step)
    {
        Console.WriteLine(step + ":");
        // getDestroyCount is static, so the lost-ball count is read from the class, not from the
        // ball.
        Console.WriteLine("  " + field.scoreLabel.text + "  " + field.levelLabel.text + "  " + field.bonusLabel.text
            + "  balls lost " + PlayerBallHealth.getDestroyCount() + "  scene '" + Host.ActiveScene + "'");
    }
}
