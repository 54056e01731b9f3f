using System;
using System.Threading.Tasks;
using FENTATIA.Common;
using Xunit;

namespace FENTATIA.Tests.Common
{
    public class RetryAndBase64Tests
    {
        [Fact]
        public async Task AsyncRetryRunsTheWorkAgainAfterAFailure()
        {
            var runs = 0;
            var result = await Retry.DoAsync(() => ++runs < 2 ? Task.FromException<int>(new InvalidOperationException()) : Task.FromResult(runs), TimeSpan.Zero);

            Assert.Equal(2, result);
            Assert.Equal(2, runs);
        }
    }
}
