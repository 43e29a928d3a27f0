// Stand-in for the native component's connection points and for the COM runtime's part in events,
// neither of which exists here. An object keeps one connection point for each source interface;
// Advise keeps the sink and hands out a cookie, Unadvise drops it, and Raise calls the source
// interface on each sink still advised, as the component does when it fires an event.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace CreditCardComponent
{
    public abstract class StandInConnectionPoints : IConnectionPointContainer
    {
        private const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);

        private readonly Dictionary<Guid, ConnectionPoint> m_Points = new Dictionary<Guid, ConnectionPoint>();

        protected StandInConnectionPoints(params Type[] sourceInterfaces)
        {
            foreach (Type source in sourceInterfaces)
            {
                m_Points.Add(source.GUID, new ConnectionPoint());
            }
        }

        /// <summary>
        /// Raises an event of one of this object's source interfaces on every sink advised for it.
        /// </summary>
        public void Raise<TSource>(Action<TSource> call)
        {
            foreach (TSource sink in Sinks<TSource>())
            {
                call(sink);
            }
        }

        protected List<TSource> Sinks<TSource>()
        {
            return m_Points[typeof(TSource).GUID].Sinks.Values.Cast<TSource>().ToList();
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (!m_Points.TryGetValue(riid, out ConnectionPoint point))
            {
                throw new COMException("No connection point for " + riid, CONNECT_E_NOCONNECTION);
            }
            ppCP = point;
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw new NotImplementedException();
        }

        private sealed class ConnectionPoint : IConnectionPoint
        {
            internal readonly Dictionary<int, object> Sinks = new Dictionary<int, object>();

            private int m_LastCookie;

            public void Advise(object pUnkSink, out int pdwCookie)
            {
                pdwCookie = ++m_LastCookie;
                Sinks.Add(pdwCookie, pUnkSink);
            }

            public void Unadvise(int dwCookie)
            {
                Sinks.Remove(dwCookie);
            }

            public void GetConnectionInterface(out Guid pIID)
            {
                throw new NotImplementedException();
            }

            public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
            {
                throw new NotImplementedException();
            }

            public void EnumConnections(out IEnumConnections ppEnum)
            {
                throw new NotImplementedException();
            }
        }
    }

    /// <summary>
    /// The COM runtime's part when a handler is added to an object's events: it creates the event
    /// provider that the _Event interface names in its ComEventInterface attribute.
    /// </summary>
    public static class ComEvents
    {
        public static TEvents Attach<TEvents>(object comObject) where TEvents : class
        {
            Type provider = typeof(TEvents).GetCustomAttribute<ComEventInterfaceAttribute>().EventProvider;
            return (TEvents)Activator.CreateInstance(provider, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { comObject }, null);
        }
    }
}
