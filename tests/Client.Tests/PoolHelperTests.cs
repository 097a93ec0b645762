/*
 * Checks that PoolHelper defers pushed objects. Nothing reaches the pool until a frame runs; then
 * objects past the limit go to the destroy callback, and Pop falls back to the factory once the
 * pool is empty.
 */
using System.Collections.Generic;
using Xunit;

namespace Client.Tests
{
    public class PoolHelperTests
    {
        [Fact]
        public void PushedObjectsMoveToThePoolNextFrameAndOverflowIsDestroyed()
        {
            EngineFixture.StartPlayer();
            EngineFixture.RunFrames(2);
            List<string> pushed = new List<string>();
            List<string> destroyed = new List<string>();
            // By position, the arguments are the callback for pooled objects, null, the factory,
            // the destroy callback and a limit of 1. With two pushes, "a" is pooled and "b"
            // destroyed.
            PoolHelper<string> pool = new PoolHelper<string>(pushed.Add, null, () => "new", destroyed.Add, 1);

            pool.Push("a");
            pool.Push("b");
            Assert.Empty(pushed);

            EngineFixture.RunFrames(1);

            Assert.Equal(new[] { "a" }, pushed);
            Assert.Equal(new[] { "b" }, destroyed);
            Assert.Equal("a", pool.Pop());
            Assert.Equal("new", pool.Pop());
        }
    }
}
