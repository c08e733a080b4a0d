/*
 * Event data pairing a message with its inspection type; setters are assembly-internal.
 */
using System;

namespace eClient.Infrastructure
{
    public class MessageInspectorArgs : EventArgs
    {
        public MessageInspectionType MessageInspectionType { get; internal set; }
        public string Message { get; internal set; }
    }
}
