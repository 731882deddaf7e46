using System;
using System.Collections;
using System.Threading;

namespace RENBEMEX.RALNEBEX.BcastReceiver
{
	/// <summary>
	/// AutoQueue class for enqueuing objects in a background process.
	/// </summary>
	public class AutoQueue
	{
		/// <summary>
		/// Delegate for enqueuing.
		/// </summary>
		/// <param name="sender">Object of the sender class.</param>
		/// <param name="data">Object of the data that is enqueued.</param>
		public delegate void AutoQueueEnqueued(object sender,object data);

		/// <summary>
		/// Event creation for the call back events.
		/// </summary>
		public event AutoQueueEnqueued Enqueued;
		
		private Queue m_InQueue = Queue.Synchronized(new Queue());
		/// <summary>
		/// An AutoResetEvent set with no waiter stays signalled, so an Enqueue before the drainer
		/// first waits is not lost.
		/// </summary>
		private AutoResetEvent m_QueueEmpty = new AutoResetEvent(false);
		private Thread m_InQDrainer;
		protected string m_Name;

		/// <summary>
		/// Constructor for AutoQueue class
		/// </summary>
		/// <param name="name"></param>
		public AutoQueue(string name)
		{
			Name = name;
			// A background thread, so the drain loop, which runs until Stop, does not keep the process alive.
			m_InQDrainer =  new Thread(new ThreadStart(startInQDraining));
			m_InQDrainer.IsBackground = true;
		}

		/// <summary>
		/// Starts threads draining from Queue
		/// </summary>
		public void Start()
		{
			// Call once; a thread cannot be started twice.
			m_InQDrainer.Name = Name;
			m_InQDrainer.Start();
		}

		private volatile bool m_Stopped;
		/// <summary>
		/// Ends the drain loop once its current pass is done; items still queued are not delivered.
		/// </summary>
		public void Stop()
		{
			m_Stopped = true;
			m_QueueEmpty.Set();
		}

		/// <summary>
		/// Centralized Method to enqueue objects for AutoQueue. This notifies
		/// an event so, the drainer can take out the object from Queue
		/// </summary>
		/// <param name="o"></param>
		public void Enqueue(object o)
		{
			// With no Enqueued handler the item is discarded, though the drainer is still woken.
			if(Enqueued != null)
                lock (m_Lock) { m_InQueue.Enqueue(o); }
			m_QueueEmpty.Set();
		}

		/// <summary>
		/// Name of AutoQueue instance
		/// </summary>
		public string Name
		{
			get{return m_Name;}
			set{m_Name = value;}
		}

		/// <summary>
		/// Number of objects in Queue
		/// </summary>
		public int Count
		{
			get
			{
				if(m_InQueue != null)
					return m_InQueue.Count;
				else
					return 0;
			}
		}

        private object m_Lock = new object();
		/// <summary>
		/// Queue object Drainer
		/// </summary>
		private void startInQDraining()
		{
			Notifier.Notify(Thread.CurrentThread.Name+ " ThreadId : " + m_InQDrainer.ManagedThreadId);
			try
			{
				int count = 0;
				while(!m_Stopped)
				{
                    lock(m_Lock)
						count = m_InQueue.Count;
					// Count is a snapshot: with 3 items queued, exactly 3 are delivered this pass;
					// a 4th arriving meanwhile waits for the next pass.
					if(count == 0)
						m_QueueEmpty.WaitOne(); 
					for(int i =0; i < count; i++)
					{
						object o = null;
                        lock (m_Lock)
							o = m_InQueue.Dequeue();
						try
						{
							// Handlers run on the drainer thread, one item at a time; a handler
							// exception is reported and the next item is still delivered.
							Enqueued(this, o);
						}
						catch(Exception x)
						{
                            Notifier.Notify(x.Message);
						}
					}
					// A Set arriving during the pass is cleared here, but the next pass reads
					// Count before waiting, so no item is stranded.
					m_QueueEmpty.Reset();
				}
			}
			catch(Exception x)
			{
				// Any exception reaching here ends the drainer for good; later items are never
				// delivered.
				Notifier.Notify(x.Message);
			}
		}
	}
}
