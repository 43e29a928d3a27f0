/*
 * Event providers named by the _Event interfaces, which turn handlers added to a COM object's
 * events into connection-point sinks. Adding a handler sets it on a new sink helper and advises
 * that sink on the connection point for the provider's source interface. Removing a handler finds
 * the earliest sink holding an equal delegate for that event and unadvises it by the cookie kept
 * on the sink. ConnectionPointSinks does this for all four providers, which differ only in sink
 * type, source interface and events. Disposing a provider unadvises all sinks still advised.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;
using DeviceBaseLib;

namespace CreditCardLib
{
    /// <summary>
    /// The sinks that one event provider has advised on a COM object's connection point for one
    /// source interface: one sink for each handler added, in the order they were added.
    /// </summary>
    internal sealed class ConnectionPointSinks<TSink> : IDisposable where TSink : class
    {
        /// <summary>
        /// The cast runs when the provider is constructed, so an object without
        /// IConnectionPointContainer fails there with InvalidCastException.
        /// </summary>
        private readonly IConnectionPointContainer m_ConnectionPointContainer;

        private readonly Type m_SourceInterface;

        /// <summary>
        /// The cookie is kept on each sink, and these accessors reach the cookie field of the
        /// provider's sink type.
        /// </summary>
        private readonly Func<TSink, int> m_GetCookie;

        private readonly Action<TSink, int> m_SetCookie;

        /// <summary>
        /// Holds one sink per handler added, for any event of the source interface, in advise
        /// order. It is also the lock for Advise, Unadvise and Dispose.
        /// </summary>
        private readonly List<TSink> m_aSinks = new List<TSink>();

        /// <summary>
        /// Null until the first Advise, which sets it before listing any sink. It is therefore
        /// non-null whenever the list holds a sink, which Unadvise and Dispose rely on.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        internal ConnectionPointSinks(object obj, Type sourceInterface, Func<TSink, int> getCookie, Action<TSink, int> setCookie)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)obj;
            m_SourceInterface = sourceInterface;
            m_GetCookie = getCookie;
            m_SetCookie = setCookie;
        }

        /// <summary>
        /// Finds the connection point on first use, advises the sink and keeps its cookie.
        /// </summary>
        internal void Advise(TSink sink)
        {
            lock (m_aSinks)
            {
                // Looked up once per provider; later handlers, for any event, reuse this
                // connection point.
                if (m_ConnectionPoint == null)
                {
                    Guid iid = m_SourceInterface.GUID;
                    m_ConnectionPointContainer.FindConnectionPoint(ref iid, out m_ConnectionPoint);
                }
                // The cookie is stored and the sink listed only after Advise returns, so a failed
                // Advise leaves nothing listed.
                m_ConnectionPoint.Advise(sink, out int cookie);
                m_SetCookie(sink, cookie);
                m_aSinks.Add(sink);
            }
        }

        /// <summary>
        /// Unadvises the first sink whose delegate is the handler; a handler never added, or null,
        /// finds none and nothing happens.
        /// </summary>
        internal void Unadvise<THandler>(THandler handler, Func<TSink, THandler> handlerOf) where THandler : Delegate
        {
            lock (m_aSinks)
            {
                // handlerOf reads one event's delegate field, so sinks advised for other events
                // hold null there and never match. Example: adding onProgress and then onComplete
                // lists two sinks, and removing onProgress matches index 0 and unadvises that
                // sink's cookie. A handler added twice is removed one sink at a time, earliest
                // first.
                int index = handler == null ? -1 : m_aSinks.FindIndex(sink => handler.Equals(handlerOf(sink)));
                if (index >= 0)
                {
                    // Unadvise runs before RemoveAt, so if it throws, the sink stays listed and
                    // can be tried again.
                    m_ConnectionPoint.Unadvise(m_GetCookie(m_aSinks[index]));
                    m_aSinks.RemoveAt(index);
                }
            }
        }

        public void Dispose()
        {
            lock (m_aSinks)
            {
                foreach (TSink sink in m_aSinks)
                {
                    // If one Unadvise throws, the loop stops: the sinks after it stay advised and
                    // the list is not cleared.
                    m_ConnectionPoint.Unadvise(m_GetCookie(sink));
                }
                // The connection point is kept, so handlers added after Dispose are advised on it
                // without a new lookup.
                m_aSinks.Clear();
            }
        }
    }

    internal sealed class _IGatewayEvents_EventProvider : _IGatewayEvents_Event, IDisposable
    {
        private readonly ConnectionPointSinks<_IGatewayEvents_SinkHelper> m_Sinks;

        public _IGatewayEvents_EventProvider(object obj)
        {
            // typeof(_IGatewayEvents) gives the IID of the connection point to find, and the
            // lambdas read and write the sink's m_dwCookie.
            m_Sinks = new ConnectionPointSinks<_IGatewayEvents_SinkHelper>(obj, typeof(_IGatewayEvents), sink => sink.m_dwCookie, (sink, cookie) => sink.m_dwCookie = cookie);
        }

        public event _IGatewayEvents_OnTransactionCompleteEventHandler OnTransactionComplete
        {
            // Each add advises a new sink, so a handler added twice has two sinks and needs two
            // removals.
            add { m_Sinks.Advise(new _IGatewayEvents_SinkHelper { m_OnTransactionCompleteDelegate = value }); }
            // Reading only this event's delegate field keeps the search from matching sinks of
            // OnProgressChange or OnOutpayment.
            remove { m_Sinks.Unadvise(value, sink => sink.m_OnTransactionCompleteDelegate); }
        }

        public event _IGatewayEvents_OnProgressChangeEventHandler OnProgressChange
        {
            add { m_Sinks.Advise(new _IGatewayEvents_SinkHelper { m_OnProgressChangeDelegate = value }); }
            remove { m_Sinks.Unadvise(value, sink => sink.m_OnProgressChangeDelegate); }
        }

        public event _IGatewayEvents_OnOutpaymentEventHandler OnOutpayment
        {
            add { m_Sinks.Advise(new _IGatewayEvents_SinkHelper { m_OnOutpaymentDelegate = value }); }
            remove { m_Sinks.Unadvise(value, sink => sink.m_OnOutpaymentDelegate); }
        }

        public void Dispose()
        {
            m_Sinks.Dispose();
        }
    }

    /// <summary>
    /// Same pattern for the four events of _ICreditCardEvents, on that interface's connection
    /// point.
    /// </summary>
    internal sealed class _ICreditCardEvents_EventProvider : _ICreditCardEvents_Event, IDisposable
    {
        private readonly ConnectionPointSinks<_ICreditCardEvents_SinkHelper> m_Sinks;

        public _ICreditCardEvents_EventProvider(object obj)
        {
            m_Sinks = new ConnectionPointSinks<_ICreditCardEvents_SinkHelper>(obj, typeof(_ICreditCardEvents), sink => sink.m_dwCookie, (sink, cookie) => sink.m_dwCookie = cookie);
        }

        public event _ICreditCardEvents_OnCardSwipedEventHandler OnCardSwiped
        {
            add { m_Sinks.Advise(new _ICreditCardEvents_SinkHelper { m_OnCardSwipedDelegate = value }); }
            remove { m_Sinks.Unadvise(value, sink => sink.m_OnCardSwipedDelegate); }
        }

        public event _ICreditCardEvents_OnTransactionBeginEventHandler OnTransactionBegin
        {
            add { m_Sinks.Advise(new _ICreditCardEvents_SinkHelper { m_OnTransactionBeginDelegate = value }); }
            remove { m_Sinks.Unadvise(value, sink => sink.m_OnTransactionBeginDelegate); }
        }

        public event _ICreditCardEvents_OnTransactionCompleteEventHandler OnTransactionComplete
        {
            add { m_Sinks.Advise(new _ICreditCardEvents_SinkHelper { m_OnTransactionCompleteDelegate = value }); }
            remove { m_Sinks.Unadvise(value, sink => sink.m_OnTransactionCompleteDelegate); }
        }

        public event _ICreditCardEvents_OnProgressChangeEventHandler OnProgressChange
        {
            add { m_Sinks.Advise(new _ICreditCardEvents_SinkHelper { m_OnProgressChangeDelegate = value }); }
            remove { m_Sinks.Unadvise(value, sink => sink.m_OnProgressChangeDelegate); }
        }

        public void Dispose()
        {
            m_Sinks.Dispose();
        }
    }

    /// <summary>
    /// Same pattern for _ISiteCashDeviceEvents from DeviceBaseLib. If the object has no connection
    /// point for it, the first add fails in FindConnectionPoint.
    /// </summary>
    internal sealed class _ISiteCashDeviceEvents_EventProvider : _ISiteCashDeviceEvents_Event, IDisposable
    {
        private readonly ConnectionPointSinks<_ISiteCashDeviceEvents_SinkHelper> m_Sinks;

        public _ISiteCashDeviceEvents_EventProvider(object obj)
        {
            m_Sinks = new ConnectionPointSinks<_ISiteCashDeviceEvents_SinkHelper>(obj, typeof(_ISiteCashDeviceEvents), sink => sink.m_dwCookie, (sink, cookie) => sink.m_dwCookie = cookie);
        }

        public event _ISiteCashDeviceEvents_OnStatusChangeEventHandler OnStatusChange
        {
            add { m_Sinks.Advise(new _ISiteCashDeviceEvents_SinkHelper { m_OnStatusChangeDelegate = value }); }
            remove { m_Sinks.Unadvise(value, sink => sink.m_OnStatusChangeDelegate); }
        }

        public event _ISiteCashDeviceEvents_OnNewSessionSettingsAvailableEventHandler OnNewSessionSettingsAvailable
        {
            add { m_Sinks.Advise(new _ISiteCashDeviceEvents_SinkHelper { m_OnNewSessionSettingsAvailableDelegate = value }); }
            remove { m_Sinks.Unadvise(value, sink => sink.m_OnNewSessionSettingsAvailableDelegate); }
        }

        public void Dispose()
        {
            m_Sinks.Dispose();
        }
    }

    /// <summary>
    /// Same pattern for the five _ISiteCashMonetaryDeviceEvents events. Its OnOutpayment is advised
    /// on this interface's connection point, separate from the gateway provider's OnOutpayment.
    /// </summary>
    internal sealed class _ISiteCashMonetaryDeviceEvents_EventProvider : _ISiteCashMonetaryDeviceEvents_Event, IDisposable
    {
        private readonly ConnectionPointSinks<_ISiteCashMonetaryDeviceEvents_SinkHelper> m_Sinks;

        public _ISiteCashMonetaryDeviceEvents_EventProvider(object obj)
        {
            m_Sinks = new ConnectionPointSinks<_ISiteCashMonetaryDeviceEvents_SinkHelper>(obj, typeof(_ISiteCashMonetaryDeviceEvents), sink => sink.m_dwCookie, (sink, cookie) => sink.m_dwCookie = cookie);
        }

        public event _ISiteCashMonetaryDeviceEvents_OnInpaymentEventHandler OnInpayment
        {
            add { m_Sinks.Advise(new _ISiteCashMonetaryDeviceEvents_SinkHelper { m_OnInpaymentDelegate = value }); }
            remove { m_Sinks.Unadvise(value, sink => sink.m_OnInpaymentDelegate); }
        }

        public event _ISiteCashMonetaryDeviceEvents_OnOutpaymentEventHandler OnOutpayment
        {
            add { m_Sinks.Advise(new _ISiteCashMonetaryDeviceEvents_SinkHelper { m_OnOutpaymentDelegate = value }); }
            remove { m_Sinks.Unadvise(value, sink => sink.m_OnOutpaymentDelegate); }
        }

        public event _ISiteCashMonetaryDeviceEvents_OnInpaymentFailedEventHandler OnInpaymentFailed
        {
            add { m_Sinks.Advise(new _ISiteCashMonetaryDeviceEvents_SinkHelper { m_OnInpaymentFailedDelegate = value }); }
            remove { m_Sinks.Unadvise(value, sink => sink.m_OnInpaymentFailedDelegate); }
        }

        public event _ISiteCashMonetaryDeviceEvents_OnPullMoneyChangeEventHandler OnPullMoneyChange
        {
            add { m_Sinks.Advise(new _ISiteCashMonetaryDeviceEvents_SinkHelper { m_OnPullMoneyChangeDelegate = value }); }
            remove { m_Sinks.Unadvise(value, sink => sink.m_OnPullMoneyChangeDelegate); }
        }

        public event _ISiteCashMonetaryDeviceEvents_OnBalanceChangedEventHandler OnBalanceChanged
        {
            add { m_Sinks.Advise(new _ISiteCashMonetaryDeviceEvents_SinkHelper { m_OnBalanceChangedDelegate = value }); }
            remove { m_Sinks.Unadvise(value, sink => sink.m_OnBalanceChangedDelegate); }
        }

        public void Dispose()
        {
            m_Sinks.Dispose();
        }
    }
}
