/*
 * Checks two shared helpers: that Retry.DoAsync runs failing asynchronous work again and returns
 * its later result, and that both FromBase64String extensions return plain words unchanged while
 * still decoding text from their own encoders.
 */
using System;
using System.Threading.Tasks;
using FENTATIA.Common;
using FENTATIA.Extensions;
using Xunit;

using IoStringExtensions = FENTATIA.IO.Extensions.StringExtensions;

namespace FENTATIA.Tests.Common
{
    public class RetryAndBase64Tests
    {
        [Fact]
        public async Task AsyncRetryRunsTheWorkAgainAfterAFailure()
        {
            var runs = 0;
            // The first call makes runs 1, which is below 2, so it faults; the retry makes runs 2
            // and returns it.
            var result = await Retry.DoAsync(() => ++runs < 2 ? Task.FromException<int>(new InvalidOperationException()) : Task.FromResult(runs), TimeSpan.Zero);

            Assert.Equal(2, result);
            Assert.Equal(2, runs);
        }

        [Fact]
        public void PlainWordsComeBackAsTheyAreAndEncodedTextIsDecoded()
        {
            // Each word is four or eight base64 letters long, so it would parse as base64, yet
            // both extensions must return it unchanged.
            foreach (var word in new[] { "abcd", "Room", "Entrance" })
            {
                Assert.Equal(word, word.FromBase64String());
                Assert.Equal(word, IoStringExtensions.FromBase64String(word));
            }

            // Each encoder is paired with its own decoder; the umlaut and the space must survive
            // the round trip.
            Assert.Equal("Küche 2", "Küche 2".ToBase64().FromBase64String());
            Assert.Equal("Küche 2", IoStringExtensions.FromBase64String(IoStringExtensions.ToBase64String("Küche 2")));
        }
    }
}
