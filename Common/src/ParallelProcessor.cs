using System;
using System.Collections.Generic;
using System.Threading;

namespace Common
{
    /// <summary>
    /// 并行处理器
    /// 
    /// 使用方法：
    /// 
    ///     ParallelProcessor<Task> preProcessor = new ParallelProcessor<Task>();
    ///     preProcessor.ConcurrencyLevel = 2;      // parallel processing thread count
    ///     preProcessor.CancelOnError = true;     // on error, cancel all processing
    ///     preProcessor.Process += _preProcessor_Process;    // start processing
    ///     preProcessor.Started += _processor_Started;     // started (after fed all data, schedule to finish)
    ///     
    ///     preProcessor.Start();          // start parallel processor
    ///     preProcessor.EnqueueList(tasks);          // enqueue all data
    ///     preProcessor.SetAllDataEnqueued();      // set all data enqueued flag, to end parallel processing
    ///     preProcessor.Wait();        // main thread wait for parallel processing done. 
    ///     
    ///     
    ///     //------Event Handler
    ///     void _preProcessor_Process(ParallelProcessor<Task> sender, Task data)
    ///     {
    ///         // get item from queue, and process
    ///         data.Action();
    ///     }
    ///     
    ///     void _processor_Started(ParallelProcessor<Task> sender)
    ///     {
    ///         // start enqueue list
    ///         _preProcessor.EnqueueList(tasks);
    ///         
    ///          // wait untill all task is done
    ///         _preProcessor.SetAllDataEnqueued();
    ///     }
    /// </summary>
    public class ParallelProcessor<T>
    {
        public delegate void ProcessEventHandler(ParallelProcessor<T> sender, T data);
        public delegate void StartedEventHandler(ParallelProcessor<T> sender);
        public delegate void StopedEventHandler(ParallelProcessor<T> sender);

        private int maxQueueLength;

        private Queue<T> queue;

        private List<Thread> threads;
        private Thread mainThread;  // thread for StartedEventHandler
        
        private int concurrencyLevel = 1;
        public int ConcurrencyLevel
        {
            get { return concurrencyLevel; }
            set { concurrencyLevel = value; }
        }

        private bool cancelOnError = true;
        public string Name { get; set; }

        public bool CancelOnError
        {
            get { return cancelOnError; }
            set { cancelOnError = value; }
        }

        /// <summary>
        /// Error count which throw ParallelProcessorException
        /// </summary>
        public int ErrorCount
        {
            get { return errorCount; }
            set { errorCount = value; }
        }
        private int errorCount;
        
        private bool isAllDataEnqueued;
        /// <summary>
        /// maxQueueLenth only sets the queue's initial capacity. The queue still grows past it, and
        /// Enqueue never blocks.
        /// </summary>
        public ParallelProcessor(int maxQueueLenth = 100)
        {
            this.maxQueueLength = maxQueueLenth;
            this.queue = new Queue<T>(this.maxQueueLength);
        }
        private int _activeThreadCount;
        /// <summary>
        /// True once every thread counted by Start has finished. It is also true before Start runs,
        /// because the count starts at zero.
        /// </summary>
        public bool IsStoped
        {
            get
            {
                return _activeThreadCount <= 0;
            }
        }
        private int busyThreadCount;

        /// <summary>
        /// return if the processor is idle
        /// </summary>
        public bool IsIdle
        {
            get
            {
                // Idle does not mean stopped. Workers keep polling an empty queue until
                // SetAllDataEnqueued is called.
                return this.queue.Count == 0 && busyThreadCount == 0;
            }
        }

        /// <summary>
        /// Retrieve item from queue, and process.
        /// 
        /// NOTES: If throw ParallelProcessorException, the error is counted and logged, and processing is cancelled if CancelOnError is set.
        /// </summary>
        public event ProcessEventHandler Process;

        /// <summary>
        /// Fired if the parallel thread already started.
        /// NOTES: This is a time consume thread. It can avoid from blocking main thread.
        /// </summary>
        public event StartedEventHandler Started;

        /// <summary>
        /// Fired after the parallel thread antaomacal finished.
        /// </summary>
        public event StopedEventHandler Stoped;

        /// <summary>
        /// Enqueue the data, and start processing
        /// </summary>
        /// <param name="data"></param>
        public void Enqueue(T data)
        {
            lock (queue)
            {
                this.queue.Enqueue(data);
            }
        }

        /// <summary>
        /// Enqueue a list
        /// </summary>
        /// <param name="list"></param>
        public void EnqueueList(IEnumerable<T> list)
        {
            foreach (T item in list)
                Enqueue(item);
        }

        /// <summary>
        /// If all data are enqueued, because the parallel thread will be stoped, if the queue is empty.
        /// </summary>
        public void SetAllDataEnqueued()
        {
            this.isAllDataEnqueued = true;
        }

        /// <summary>
        /// Clear data in queue, but not stop executing existing task
        /// </summary>
        public void Clear()
        {
            lock (queue)
            {
                this.queue.Clear();
            }
        }

        /// <summary>
        /// Start parallel processing
        /// </summary>
        public void Start()
        {
            // Each run needs its own SetAllDataEnqueued call before workers can exit. The error
            // count also restarts from zero here.
            this.isAllDataEnqueued = false;

            errorCount = 0;

            // The Started thread is created only when a handler is attached. It counts as active,
            // so Stoped waits for it too.
            if (Started != null)
            {
                // used to fired Started event handler
                this.mainThread = new Thread(_started);
                mainThread.Name = Name + "(Thread Main)";
                // The count is raised before the thread starts, so that thread's decrement can
                // never come before its increment.
                lock (queue)
                {
                    _activeThreadCount++;
                }
            }

            // Cancel and Wait read this list, so Start must have run before either is called.
            this.threads = new List<Thread>(this.concurrencyLevel);
            for (int i = 0; i < this.concurrencyLevel; i++)
            {
                this.threads.Add(new Thread(_process));
                this.threads[i].Name = Name + "(Thread" + i.ToString() + ")";
                lock (queue)
                {
                    _activeThreadCount++;
                }
                threads[i].Start();
            }
            // Started runs once every worker is counted, so the count cannot reach zero early.
            if (Started != null) this.mainThread.Start();
        }

        /// <summary>
        /// Cancel all parallel processing
        /// </summary>
        public void Cancel()
        {
            lock (queue)
            {
                this.queue.Clear();
            }

            foreach (Thread th in threads)
            {
                // A worker that cancels is not aborted: aborting itself would end Cancel here.
                if (th != Thread.CurrentThread) th.Abort();
            }
        }

        /// <summary>
        /// Wait until all task are done. Invoke in main thread
        /// </summary>
        public void Wait()
        {
            if (mainThread != null)
            {
                // Returns only after the Started thread and every worker end. Workers end only
                // after SetAllDataEnqueued with an empty queue, or after a cancel.
                this.mainThread.Join();
            }

            for (int i = 0; i < this.threads.Count; i++)
            {
                this.threads[i].Join();
            }
        }

        /// <summary>
        /// Running parallel processor thread.
        /// </summary>
        private void _process()
        {
            try
            {
                // A worker leaves only when no more data is expected and the queue is empty, or
                // when processing is cancelled.
                while (!isAllDataEnqueued || queue.Count > 0)
                {
                    T item = default(T);

                    try
                    {
                        lock (queue)
                        {
                            // An empty queue is detected by the exception Dequeue throws. The
                            // Count check above is made outside the lock and can be stale once
                            // another worker has dequeued.
                            item = queue.Dequeue();
                        }
                    }
                    catch(InvalidOperationException)
                    {
                        continue;   // nothing in queue, continue get from queue
                    }

                    lock (queue)
                    {
                        // Changed under the queue lock because IsIdle reads it.
                        busyThreadCount++;
                    }

                    try
                    {
                        // Only ParallelProcessorException is counted here. Any other exception
                        // leaves the loop and cancels all processing, whatever CancelOnError says.
                        Process(this, item);
                    }
                    catch (ParallelProcessorException ex)
                    {
                        Interlocked.Increment(ref this.errorCount);
                        Logs.Error(new Exception(Thread.CurrentThread.Name + ": " + ex.Message));

                        if (CancelOnError)
                        {
                            // Cancel empties the queue and aborts every other worker; this one
                            // leaves by the break.
                            Cancel();
                            break;
                        }
                    }
                    finally
                    {
                        lock (queue)
                        {
                            busyThreadCount--;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logs.Error(new Exception(Thread.CurrentThread.Name + ": " + ex.Message, ex));
                Cancel();
            }
            finally
            {
                bool last;
                lock (queue)
                {
                    last = --_activeThreadCount <= 0;
                }

                // Stoped is raised on whichever thread finishes last, never on the thread that
                // called Start. Windows Forms handlers must marshal back to the UI thread.
                if (last && Stoped != null)
                {
                    Stoped(this);
                }
            }
        }

        /// <summary>
        /// If enqueued all data, invoke.
        /// </summary>
        private void _started()
        {
            try
            {
                // Runs on its own thread, so the handler can feed the queue and call
                // SetAllDataEnqueued without blocking the caller of Start.
                this.Started(this);
            }
            catch (Exception ex)
            {
                Logs.Error(new Exception(Thread.CurrentThread.Name + " aborted.", ex));
                // If the handler fails before SetAllDataEnqueued, the workers would poll forever,
                // so the queue is emptied and closed here and they end by themselves.
                lock (queue)
                {
                    this.queue.Clear();
                }
                this.isAllDataEnqueued = true;
            }
            finally
            {
                bool last;
                lock (queue)
                {
                    last = --_activeThreadCount <= 0;
                }

                if (last && Stoped != null)
                {
                    Stoped(this);
                }
            }
        }
    }
}
