/*
 * Checks that DiskInfo.Validated follows both FreeSpace and RequestSpace as they change, holding
 * while the request fits the free space.
 */
using Xunit;

namespace Kingdee.K3.Setup.UI.Tests
{
    public class DiskInfoTests
    {
        [Fact]
        public void ValidatedWhileRequestFitsFreeSpace()
        {
            // Equal values pass, so the bound is inclusive: a request of 100 fits 100 free, 101
            // does not.
            var disk = new DiskInfo { FreeSpace = 100, RequestSpace = 100 };
            Assert.True(disk.Validated);

            disk.RequestSpace = 101;
            Assert.False(disk.Validated);

            disk.FreeSpace = 200;
            Assert.True(disk.Validated);

            disk.FreeSpace = 50;
            Assert.False(disk.Validated);

            disk.RequestSpace = 10;
            Assert.True(disk.Validated);
        }
    }
}
