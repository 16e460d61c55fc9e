using System;
using StandIn;
using Xunit;

// A script that throws is logged and skipped by the engine; in a test it fails the test.
public abstract class SceneTest : IDisposable
{
    public void Dispose()
    {
        Assert.Empty(Host.Errors);
    }
}
