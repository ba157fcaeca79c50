/*
 * Tests ParallelProcessor<int> with two workers over the items 1..count. Make enqueues the items
 * before Start and calls SetAllDataEnqueued from Started, which the tests rely on for Wait to
 * return once the queue is done. Run calls Wait inside a Task with a 20-second limit, so a hang
 * fails the test rather than blocking it. The cases cover full processing, counted errors,
 * cancellation and a failing Started handler.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace Common.Tests
{
    public class ParallelProcessorTests
    {
        static ParallelProcessor<int> Make(bool cancelOnError, Action<int> process, int count = 20)
        {
            var p = new ParallelProcessor<int> { ConcurrencyLevel = 2, CancelOnError = cancelOnError, Name = "t" };
            p.Process += (s, x) => process(x);
            p.EnqueueList(Enumerable.Range(1, count));
            p.Started += s => s.SetAllDataEnqueued();
            return p;
        }

        static void Run(ParallelProcessor<int> p)
        {
            p.Start();
            Assert.True(Task.Run(() => p.Wait()).Wait(20000), "Wait did not return");
        }

        [Fact]
        public void ProcessesEveryItem_ThenRaisesStoped()
        {
            int sum = 0, stoped = 0;
            var p = Make(true, x => Interlocked.Add(ref sum, x));
            p.Stoped += s => Interlocked.Increment(ref stoped);
            Run(p);
            // 1+2+…+20 = 210, so every item was processed exactly once.
            Assert.Equal(210, sum);
            Assert.Equal(1, stoped);
            Assert.True(p.IsStoped && p.IsIdle);
            Assert.Equal(0, p.ErrorCount);
        }

        [Fact]
        public void ProcessorErrors_AreCounted_WhenNotCancelling()
        {
            int done = 0;
            var p = Make(false, x =>
            {
                if (x % 2 == 0) throw new ParallelProcessorException("even " + x);
                Interlocked.Increment(ref done);
            });
            Run(p);
            // The 10 even items throw and are counted; the 10 odd ones complete.
            Assert.Equal(10, p.ErrorCount);
            Assert.Equal(10, done);
        }

        [Fact]
        public void Errors_CancelTheRest()
        {
            // A ParallelProcessorException with CancelOnError, and any other exception whatever
            // CancelOnError says, stop every worker and empty the queue.
            foreach (bool other in new[] { false, true })
            {
                int done = 0;
                var p = Make(!other, x =>
                {
                    // Item 3 fails halfway through the other worker's item, not as it takes the next.
                    Thread.Sleep(x == 3 ? 10 : 20);
                    if (x == 3) { if (other) throw new InvalidOperationException(); throw new ParallelProcessorException("3"); }
                    Interlocked.Increment(ref done);
                }, 200);
                Run(p);
                // A ParallelProcessorException counts as one error; another exception type counts
                // none.
                Assert.True(done < 20 && p.ErrorCount == (other ? 0 : 1) && p.IsStoped,
                    "processed " + done + ", errors " + p.ErrorCount + ", stoped " + p.IsStoped);
            }
        }

        [Fact]
        public void FailingStartedHandler_CancelsTheWaitingWorkers()
        {
            // Defaults and an empty queue; Run must still return within its time limit after
            // Started throws.
            var p = new ParallelProcessor<int>();
            p.Process += (s, x) => { };
            p.Started += s => { throw new InvalidOperationException(); };
            Run(p);
            Assert.True(p.IsStoped);
        }
    }
}
