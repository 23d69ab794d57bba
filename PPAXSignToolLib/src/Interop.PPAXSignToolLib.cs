#pragma warning disable 1591

namespace PPAXSignToolLib
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;


    /// <summary>Event Provider class for _DPPAXSignToolEvents</summary>
    internal sealed partial class _DPPAXSignToolEvents_EventProvider : _DPPAXSignToolEvents_Event, IDisposable
    {
        /// <summary>Implementation of the IConnectionPointContainer interface</summary>
        /// <seealso cref="IConnectionPointContainer"/>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>ArrayList of _DPPAXSignToolEvents_SinkHelper being managed </summary>
        /// <seealso cref="_DPPAXSignToolEvents_SinkHelper"/>
        private ArrayList m_aEventSinkHelpers;

        /// <summary>Connection point for _DPPAXSignToolEvents </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            // get the connection point from the connection point container
            Guid eventsInterfaceId = typeof(_DPPAXSignToolEvents).GUID;
            // Through COM interop, a failed lookup comes back as a COMException rather than a null
            // connection point.
            m_ConnectionPointContainer.FindConnectionPoint(ref eventsInterfaceId, out m_ConnectionPoint);

           // Sink helpers are added to and removed from this list, so it starts empty.
           m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>Constructor</summary>
        public _DPPAXSignToolEvents_EventProvider(object RCW)
        {
            // The cast throws InvalidCastException when the object passed in does not implement
            // IConnectionPointContainer.
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)RCW;
        }

        public void Dispose()
        {
            // Finalize performs the cleanup here, and suppressing finalization afterwards keeps
            // that cleanup from running again on the finalizer thread.
            Finalize();
            System.GC.SuppressFinalize(this);
        }
    }

}
#pragma warning restore 1591
