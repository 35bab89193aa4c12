// Stand-in for the Linker2 USB adapter with one controller behind it (a device, which can't be
// had here). socat makes a pair of ptys: the program opens <temp>/linker2-pc, this serves
// <temp>/linker2-dev. While running it is listed in the plug-and-play list that the WMI
// stand-in reads; it is removed again on "quit" (unplugged). Usage: mono Linker2.exe [model]
// Standard input takes: set I V (the controller changes a value), pause / resume (the controller
// stops or goes on answering, the adapter stays plugged in), quit.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Mono.Unix;
using Mono.Unix.Native;

namespace Linker2
{
    internal static class Program
    {
        private static readonly short[] values = new short[256];
        private static readonly object sync = new object();
        private static int pages;
        private static int nextPage;
        private static bool paused;
        private static UnixStream device;

        private static int Main(string[] args)
        {
            string model = args.Length > 0 ? args[0] : "1";
            int highest = 0;
            foreach (string line in File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "models", model + ".txt")))
            {
                string[] fields = line.Split(' ');
                if (line.StartsWith("#") || fields.Length != 2)
                    continue;
                int index = int.Parse(fields[0]);
                values[index] = short.Parse(fields[1]);
                highest = Math.Max(highest, index);
            }
            pages = highest / 8 + 1;

            string temp = Path.GetTempPath();
            string pcEnd = Path.Combine(temp, "linker2-pc");
            string deviceEnd = Path.Combine(temp, "linker2-dev");
            string plugList = Path.Combine(temp, "Win32_SerialPort.txt");
            string entry = "USB\\VID_04D8&PID_F967\\LINKER2 " + pcEnd;
            File.Delete(pcEnd);
            File.Delete(deviceEnd);
            Process socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + pcEnd + " pty,raw,echo=0,link=" + deviceEnd) { UseShellExecute = false });
            while (!File.Exists(pcEnd) || !File.Exists(deviceEnd))
                Thread.Sleep(50);
            device = new UnixStream(Syscall.open(deviceEnd, OpenFlags.O_RDWR | OpenFlags.O_NOCTTY), true);
            new Thread(Serve) { IsBackground = true }.Start();
            File.AppendAllText(plugList, entry + Environment.NewLine);
            Console.WriteLine("Linker2 plugged in at " + pcEnd + ", model " + model + ", " + pages + " pages.");

            string command;
            while ((command = Console.ReadLine()) != null && command.Trim() != "quit")
            {
                string[] words = command.Trim().Split(' ');
                lock (sync)
                {
                    if (words[0] == "set" && words.Length == 3)
                        values[int.Parse(words[1])] = short.Parse(words[2]);
                    else if (words[0] == "pause" || words[0] == "resume")
                        paused = words[0] == "pause";
                    else
                        Console.WriteLine("Commands: set I V, pause, resume, quit");
                }
            }

            File.WriteAllLines(plugList, File.ReadAllLines(plugList).Where(line => line != entry));
            Syscall.kill(socat.Id, Signum.SIGTERM);
            socat.WaitForExit();
            Console.WriteLine("Linker2 unplugged.");
            return 0;
        }

        /// <summary>
        /// A poll (0x55 0x00) is answered with the next page; a write frame
        /// FB 00 00 00 idx lo hi 00 chk FE is stored and answered G, or N when its checksum is bad.
        /// </summary>
        private static void Serve()
        {
            byte[] buffer = new byte[64];
            byte[] frame = new byte[10];
            int framed = 0;
            int count;
            try
            {
                while ((count = device.Read(buffer, 0, buffer.Length)) > 0)
                {
                    lock (sync)
                    {
                        for (int i = 0; i < count && !paused; i++)
                        {
                            byte b = buffer[i];
                            if (framed == 0 && b == 0x55)
                                SendPage();
                            else if (framed > 0 || b == 0xfb)
                                frame[framed++] = b;
                            if (framed == 10)
                            {
                                framed = 0;
                                int sum = 0;
                                for (int k = 1; k <= 8; k++)
                                    sum += frame[k];
                                bool good = (sum & 0xff) == 0 && frame[9] == 0xfe;
                                if (good)
                                    values[frame[4]] = (short)(frame[5] | frame[6] << 8);
                                device.Write(new[] { (byte)(good ? 'G' : 'N') }, 0, 1);
                            }
                        }
                    }
                }
            }
            catch (IOException)
            {
                // socat and its ptys are gone: the adapter was unplugged.
            }
        }

        /// <summary>
        /// FB 00 00 page, 8 values low byte first, the two's complement of the low byte of the sum
        /// of bytes 4 to 19, FE.
        /// </summary>
        private static void SendPage()
        {
            byte[] page = new byte[22];
            page[0] = 0xfb;
            page[3] = (byte)nextPage;
            int sum = 0;
            for (int i = 0; i < 8; i++)
            {
                short value = values[nextPage * 8 + i];
                page[4 + i * 2] = (byte)value;
                page[5 + i * 2] = (byte)(value >> 8);
                sum += page[4 + i * 2] + page[5 + i * 2];
            }
            page[20] = (byte)(-sum & 0xff);
            page[21] = 0xfe;
            device.Write(page, 0, page.Length);
            nextPage = (nextPage + 1) % pages;
        }
    }
}
