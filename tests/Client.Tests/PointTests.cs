/*
 * Checks Point's value semantics: equality, the == and != operators and the hash follow the three
 * coordinates, including after a copy changes, and == with null is true only when both sides are
 * null. It also checks that the indexer and DistanceTo handle an index past the axes and ignore Z.
 */
using Xunit;

namespace Client.Tests
{
    public class PointTests
    {
        [Fact]
        public void EqualityAndHashFollowTheCoordinates()
        {
            Point a = new Point(3, 4, 1);
            Point b = new Point(a);
            int before = a.GetHashCode();

            Assert.True(a == b);
            Assert.True(a.Equals(b));

            // b.Z and a[2] set the same coordinate, so after both lines the points match again and
            // share a hash that differs from the first one.
            b.Z = 2;
            a[2] = 2;
            Assert.NotEqual(before, a.GetHashCode());
            Assert.Equal(b.GetHashCode(), a.GetHashCode());

            b[1] = 5;
            Assert.True(a != b);
            Assert.False(a.Equals(b));
            Assert.True((Point)null == null);
            Assert.False(a == null);
        }

        [Fact]
        public void IndexerOutsideAxesAndDistanceIgnoreZ()
        {
            Point a = new Point(1, 2, 9);
            // Index 3 is no axis: setting it is ignored and reading it gives 0.
            a[3] = 7;

            Assert.Equal(0, a[3]);
            // From the origin to (3, 4, 8) the distance is 5, the root of 9 + 16, with the 8 on Z
            // left out.
            Assert.Equal(5f, new Point(0, 0, 0).DistanceTo(new Point(3, 4, 8)));
        }
    }
}
