/*
 * Checks that a ProcessItem follows its check live: Title tracks Name, ProcessPercent tracks
 * Progress, and State reads Waiting at 0, Processing at 40, Complete at 100 and Waiting again at
 * 0.
 */
using Kingdee.K3.Setup.Fx;
using Xunit;

namespace Kingdee.K3.Setup.UI.Tests
{
    public class ProcessItemTests
    {
        /// <summary>
        /// An empty subclass suffices, since CheckEnvBase is abstract but declares no abstract
        /// members.
        /// </summary>
        class Check : CheckEnvBase
        {
        }

        [Fact]
        public void FollowsTheCheckItIsGiven()
        {
            var check = new Check { Name = "Disk" };
            var item = new ProcessItem(check);
            Assert.Equal("Disk", item.Title);
            Assert.Equal(ProcessState.Waiting, item.State);

            check.Name = "Database";
            check.Progress = 40;
            Assert.Equal("Database", item.Title);
            Assert.Equal(40, item.ProcessPercent);
            Assert.Equal(ProcessState.Processing, item.State);

            check.Progress = 100;
            Assert.Equal(ProcessState.Complete, item.State);

            check.Progress = 0;
            Assert.Equal(ProcessState.Waiting, item.State);
        }
    }
}
