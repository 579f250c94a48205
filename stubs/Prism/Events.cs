// Stand-in for Prism's event aggregator (Prism is not served here): only the members the tool
// manager calls. Subscribers with ThreadOption.UIThread are posted to the synchronization context
// of the thread that created the aggregator, or called at once where it has none.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Prism.Events
{
    public enum ThreadOption
    {
        PublisherThread,
        UIThread
    }

    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }

    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> _events = new Dictionary<Type, EventBase>();
        private readonly SynchronizationContext _uiContext = SynchronizationContext.Current;

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            lock (_events)
            {
                if (!_events.TryGetValue(typeof(TEventType), out var existing))
                {
                    existing = new TEventType { UIContext = _uiContext };
                    _events.Add(typeof(TEventType), existing);
                }
                return (TEventType)existing;
            }
        }
    }

    public abstract class EventBase
    {
        private readonly List<Tuple<Action<object>, ThreadOption>> _subscribers = new List<Tuple<Action<object>, ThreadOption>>();

        internal SynchronizationContext UIContext { get; set; }

        protected void AddSubscriber(Action<object> action, ThreadOption threadOption)
        {
            // This stub keeps subscribers by strong reference and cannot remove them, unlike
            // Prism, which holds them weakly by default and returns a token for unsubscribing.
            lock (_subscribers)
                _subscribers.Add(Tuple.Create(action, threadOption));
        }

        protected void PublishToSubscribers(object payload)
        {
            Tuple<Action<object>, ThreadOption>[] subscribers;
            lock (_subscribers)
                subscribers = _subscribers.ToArray();
            foreach (var subscriber in subscribers)
            {
                // Without a captured context, a UIThread subscriber is called on the publisher's
                // thread in this stub; Prism instead throws when it is subscribed.
                if (subscriber.Item2 == ThreadOption.UIThread && UIContext != null)
                    UIContext.Post(state => subscriber.Item1(state), payload);
                else
                    subscriber.Item1(payload);
            }
        }
    }

    public class PubSubEvent : EventBase
    {
        public void Subscribe(Action action, ThreadOption threadOption = ThreadOption.PublisherThread)
        {
            AddSubscriber(_ => action(), threadOption);
        }

        public void Publish()
        {
            PublishToSubscribers(null);
        }
    }

    public class PubSubEvent<TPayload> : EventBase
    {
        public void Subscribe(Action<TPayload> action, ThreadOption threadOption = ThreadOption.PublisherThread)
        {
            AddSubscriber(payload => action((TPayload)payload), threadOption);
        }

        public void Publish(TPayload payload)
        {
            PublishToSubscribers(payload);
        }
    }
}
