/*
 * Carries one text value from an event raiser to its handlers.
 */
using System;

namespace EvtaTor.Lnet
{
    public class LnetEventArgs : EventArgs
    {
        /// <summary>
        /// Public field, not a property; stays null unless the raiser assigns it.
        /// </summary>
        public string eventDetails;
    }
}
