using System;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Factorizator.Tests
{
    public class FactorizatorTests
    {
        [Fact]
        public void Factorize_ListsEachNumberAndDivisor()
        {
            decimal[] fact, num;
            // The window clears Abort before each run.
            FactorizatorAlgorithm.Abort = false;
            FactorizatorAlgorithm.Factorize(12, out fact, out num);
            Assert.Equal(new decimal[] { 12, 6, 3, 1 }, num);
            Assert.Equal(new decimal[] { 2, 2, 3 }, fact);

            // Divides down to 1 with no prime left over.
            FactorizatorAlgorithm.Factorize(8, out fact, out num);
            Assert.Equal(new decimal[] { 8, 4, 2, 1 }, num);
            Assert.Equal(new decimal[] { 2, 2, 2 }, fact);

            FactorizatorAlgorithm.Factorize(-12, out fact, out num);
            Assert.Equal(new decimal[] { -12, -6, -3, -1 }, num);
            Assert.Equal(new decimal[] { 2, 2, 3 }, fact);
        }

        [Fact]
        public void Abort_StopsRunAndAddsLeftoverUnchecked()
        {
            // The largest prime that decimal holds: trial division would never reach its root.
            decimal prime = 79228162514264337593543950319m;
            decimal[] fact = null, num = null;
            // A cancel raised before the run reaches its loop still stops it.
            FactorizatorAlgorithm.Abort = true;
            var run = new Thread(() => FactorizatorAlgorithm.Factorize(prime, out fact, out num));
            run.IsBackground = true;
            run.Start();
            Assert.True(run.Join(TimeSpan.FromSeconds(10)), "Factorize lost a cancel raised before it started");
            Assert.Equal(new decimal[] { prime, 1 }, num);

            FactorizatorAlgorithm.Abort = false;
            run = new Thread(() => FactorizatorAlgorithm.Factorize(prime, out fact, out num));
            run.IsBackground = true;
            run.Start();
            // Let the run reach its loop, then raise Abort mid-run.
            Thread.Sleep(100);
            FactorizatorAlgorithm.Abort = true;
            Assert.True(run.Join(TimeSpan.FromSeconds(10)), "Factorize did not stop on Abort");
            Assert.Equal(new decimal[] { prime, 1 }, num);
            Assert.Equal(new decimal[] { prime }, fact);
        }

        [Fact]
        public void SecondString_ShowsZeroDivisorBlank()
        {
            Assert.Equal("", new DecimalPair(7, 0).SecondString);
            Assert.Equal("7", new DecimalPair(7, 7).SecondString);
        }
    }
}
