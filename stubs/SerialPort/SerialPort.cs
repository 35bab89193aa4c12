// Stand-in for System.IO.Ports.SerialPort, which Mono cannot drive on this machine (it never
// raises DataReceived and cannot open a pty). Only the members LnetDevice calls are here.
// PortName is a tty path; Open opens it for reading and writing, a background reader raises
// DataReceived as bytes arrive, and Write throws IOException once the far end is gone, as
// with an unplugged adapter.
using System.Collections.Generic;
using System.Threading;
using Mono.Unix;
using Mono.Unix.Native;

namespace System.IO.Ports
{
    public delegate void SerialDataReceivedEventHandler(object sender, SerialDataReceivedEventArgs e);

    public class SerialDataReceivedEventArgs : EventArgs
    {
    }

    public class SerialPort : IDisposable
    {
        private readonly Queue<byte> received = new Queue<byte>();
        private UnixStream stream;
        private Thread reader;

        public event SerialDataReceivedEventHandler DataReceived;

        public string PortName { get; set; }

        /// <summary>
        /// Kept for the caller; a pty has no line speed.
        /// </summary>
        public int BaudRate { get; set; }

        public bool IsOpen { get { return stream != null; } }

        public int BytesToRead { get { lock (received) return received.Count; } }

        public void Open()
        {
            int fd = Syscall.open(PortName, OpenFlags.O_RDWR | OpenFlags.O_NOCTTY);
            if (fd < 0)
                throw new IOException("Cannot open " + PortName + ": " + Stdlib.GetLastError());
            stream = new UnixStream(fd, true);
            reader = new Thread(ReadLoop) { IsBackground = true };
            reader.Start(stream);
        }

        /// <summary>
        /// Polls so that a closed port ends its reader; a failed read means the far end is gone.
        /// </summary>
        private void ReadLoop(object state)
        {
            UnixStream own = (UnixStream)state;
            Pollfd[] poll = { new Pollfd { fd = own.Handle, events = PollEvents.POLLIN } };
            byte[] buffer = new byte[256];
            while (reader == Thread.CurrentThread)
            {
                if (Syscall.poll(poll, 100) <= 0)
                    continue;
                int count;
                try
                {
                    count = own.Read(buffer, 0, buffer.Length);
                }
                catch (Exception e) when (e is IOException || e is ObjectDisposedException)
                {
                    return;
                }
                if (count <= 0 || reader != Thread.CurrentThread)
                    return;
                lock (received)
                {
                    for (int i = 0; i < count; i++)
                        received.Enqueue(buffer[i]);
                }
                SerialDataReceivedEventHandler handler = DataReceived;
                if (handler != null)
                    handler(this, new SerialDataReceivedEventArgs());
            }
        }

        public int Read(byte[] buffer, int offset, int count)
        {
            lock (received)
            {
                int read = 0;
                while (read < count && received.Count > 0)
                    buffer[offset + read++] = received.Dequeue();
                return read;
            }
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            UnixStream own = stream;
            if (own == null)
                throw new InvalidOperationException("The port is closed.");
            own.Write(buffer, offset, count);
        }

        public void DiscardInBuffer()
        {
            lock (received) received.Clear();
        }

        /// <summary>
        /// Writes go out at once, so nothing waits to be discarded.
        /// </summary>
        public void DiscardOutBuffer()
        {
        }

        public void Close()
        {
            UnixStream own = stream;
            stream = null;
            reader = null;
            if (own != null)
                own.Close();
            DiscardInBuffer();
        }

        public void Dispose()
        {
            Close();
        }
    }
}
