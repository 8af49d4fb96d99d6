/*
 * Carries a finished protocol byte buffer to subscribers as event data.
 */
using System;

namespace Evrator.Protocol.App
{
    public class BuffeArgs : EventArgs
    {
        public BuffeArgs(byte[] buffer)
        {
            this.Buffer = buffer;
        }

        public byte[] Buffer { get; set; }
    }
}
