// Stand-in for the Bootloader library, which talks to the boards over USB. There is no USB
// device here: the plugged boards are read from a plain text file, named by the SELBEFEN_BOARDS
// environment variable (default: boards.txt beside the exe), one board a line:
//     bus:port, kind (PIC, SAM or APP), boot version, app version, id string, external flash (yes/no)
// The file is read again at every listing, so adding or removing a line plugs or unplugs a
// board. What each board's memory holds is kept in memory for the run. Jobs write in blocks and
// take a little time per block, as a board would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace Bootloader
{
    /// <summary>
    /// The part all three kinds of board share. Each object works on one location at a time.
    /// </summary>
    public class Bootloader
    {
        private const int BLOCK_SIZE = 128;
        private const int BLOCK_MS = 10;

        private class Board
        {
            public string kind, boot, app, id;
            public bool has_external, plugged, running;
            public Dictionary<uint, byte> memory = new Dictionary<uint, byte>();
            public Dictionary<uint, byte> external = new Dictionary<uint, byte>();
        }

        private static readonly Dictionary<uint, Board> boards_ = new Dictionary<uint, Board>();

        private readonly string kind_;
        private uint location_;
        private Board board_;
        private volatile bool stop_;
        private volatile int progress_;
        private string error_ = "";

        protected Bootloader(string kind)
        {
            kind_ = kind;
        }

        public static void GetPortBusFromLocation(uint location, out ushort port_bus, out ushort port)
        {
            port_bus = (ushort)(location >> 16);
            port = (ushort)(location & 0xFFFF);
        }

        public static uint GetLocationFromPortBus(ushort port_bus, ushort port)
        {
            return ((uint)port_bus << 16) | port;
        }

        /// <summary>
        /// Reads the board file again: new lines plug boards, missing lines unplug them. An
        /// unplugged board that ran its app is back in its bootloader when plugged again.
        /// </summary>
        private static void scan()
        {
            string path = Environment.GetEnvironmentVariable("SELBEFEN_BOARDS")
                ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "boards.txt");
            string[] lines = File.Exists(path) ? File.ReadAllLines(path) : new string[0];
            HashSet<uint> seen = new HashSet<uint>();
            foreach (string line in lines)
            {
                string[] f = line.Split(',').Select(s => s.Trim()).ToArray();
                string[] bus = f[0].Split(':');
                ushort port_bus, port;
                if (f.Length < 6 || bus.Length != 2 || !ushort.TryParse(bus[0], out port_bus) || !ushort.TryParse(bus[1], out port))
                    continue;
                uint location = GetLocationFromPortBus(port_bus, port);
                Board board;
                if (!boards_.TryGetValue(location, out board))
                {
                    board = new Board { kind = f[1].ToUpper(), boot = f[2], app = f[3], id = f[4], has_external = f[5].ToLower() == "yes" };
                    boards_[location] = board;
                }
                board.plugged = true;
                seen.Add(location);
            }
            foreach (KeyValuePair<uint, Board> b in boards_)
                if (!seen.Contains(b.Key))
                    b.Value.plugged = b.Value.running = false;
        }

        /// <summary>
        /// The locations of the plugged boards of this kind that are in their bootloader.
        /// </summary>
        public uint[] getLocations()
        {
            lock (boards_)
            {
                scan();
                return boards_.Where(b => b.Value.plugged && !b.Value.running && b.Value.kind == kind_).Select(b => b.Key).ToArray();
            }
        }

        /// <summary>
        /// Progress goes to a callback on the real library; 0 means none, and getProgress is
        /// polled instead. The stand-in only polls.
        /// </summary>
        public void setCallback(int callback)
        {
        }

        public void setLocation(uint location)
        {
            location_ = location;
        }

        public bool open()
        {
            lock (boards_)
            {
                scan();
                Board board;
                board_ = null;
                stop_ = false;
                progress_ = 0;
                error_ = "";
                if (boards_.TryGetValue(location_, out board) && board.plugged && !board.running && board.kind == kind_)
                    board_ = board;
                return board_ != null;
            }
        }

        public void close()
        {
            board_ = null;
        }

        public string getBootVersion() { return board_.boot; }
        public string getAppVersion() { return board_.app; }
        public string getIdString() { return board_.id; }
        public bool hasExternalFlash() { return board_.has_external; }
        public uint getExternalCrc32() { lock (boards_) return crc32(board_.external); }
        public int getProgress() { return progress_; }
        public string getError() { return error_; }

        /// <summary>
        /// A running job ends after its current block and fails with "Stopped by user".
        /// </summary>
        public void requestStop()
        {
            stop_ = true;
        }

        public bool eraseApp()
        {
            return erase(board_.memory) && setApp("");
        }

        public bool programApp(string filename)
        {
            return write(board_.memory, filename, true) && setApp(crc32(board_.memory).ToString("X8"));
        }

        public bool runApp()
        {
            board_.running = true;
            return true;
        }

        public bool eraseExternal()
        {
            return external() && erase(board_.external);
        }

        public bool programExternal(string filename)
        {
            return external() && write(board_.external, filename);
        }

        /// <summary>
        /// Compares every byte of the file's image with the external flash.
        /// </summary>
        public bool verifyExternal(string filename)
        {
            SortedDictionary<uint, byte> image = external() ? load(filename) : null;
            if (image == null)
                return false;
            KeyValuePair<uint, byte>[] cells = image.ToArray();
            return blocks(cells.Length, (start, count) =>
            {
                for (int i = start; i < start + count; i++)
                {
                    byte value;
                    if (!board_.external.TryGetValue(cells[i].Key, out value) || value != cells[i].Value)
                    {
                        error_ = string.Format("mismatch at 0x{0:X}", cells[i].Key);
                        return false;
                    }
                }
                return true;
            });
        }

        private bool external()
        {
            if (!board_.has_external)
                error_ = "no external flash";
            return board_.has_external;
        }

        private bool setApp(string app)
        {
            board_.app = app;
            return true;
        }

        private bool erase(Dictionary<uint, byte> target)
        {
            if (!blocks(10, (start, count) => true))
                return false;
            lock (boards_)
                target.Clear();
            return true;
        }

        /// <summary>
        /// Writes the file's image into target. With erase (the app memory), the board erases it
        /// and empties App once the file has loaded, so a job stopped part-way leaves App empty.
        /// </summary>
        private bool write(Dictionary<uint, byte> target, string filename, bool erase = false)
        {
            SortedDictionary<uint, byte> image = load(filename);
            if (image == null)
                return false;
            if (erase)
                lock (boards_)
                {
                    target.Clear();
                    board_.app = "";
                }
            KeyValuePair<uint, byte>[] cells = image.ToArray();
            return blocks(cells.Length, (start, count) =>
            {
                lock (boards_)
                    for (int i = start; i < start + count; i++)
                        target[cells[i].Key] = cells[i].Value;
                return true;
            });
        }

        /// <summary>
        /// Runs step over count items in blocks, a little time per block, updating the progress
        /// and stopping early when asked.
        /// </summary>
        private bool blocks(int count, Func<int, int, bool> step)
        {
            for (int done = 0; done < count; )
            {
                if (stop_)
                {
                    error_ = "Stopped by user";
                    return false;
                }
                int n = Math.Min(BLOCK_SIZE, count - done);
                if (!step(done, n))
                    return false;
                done += n;
                Thread.Sleep(BLOCK_MS);
                progress_ = (int)(100L * done / count);
            }
            progress_ = 100;
            return true;
        }

        /// <summary>
        /// Intel HEX for .hex and .mcs, with each record's checksum checked; the bytes as they
        /// are for anything else (.ehex, .zip). Null, with the reason in getError, when the file
        /// is missing or malformed.
        /// </summary>
        private SortedDictionary<uint, byte> load(string filename)
        {
            SortedDictionary<uint, byte> image = new SortedDictionary<uint, byte>();
            if (!File.Exists(filename))
            {
                error_ = "file not found";
                return null;
            }
            string ext = Path.GetExtension(filename).ToLower();
            if (ext != ".hex" && ext != ".mcs")
            {
                byte[] bytes = File.ReadAllBytes(filename);
                for (int i = 0; i < bytes.Length; i++)
                    image[(uint)i] = bytes[i];
                return image;
            }
            string[] lines = File.ReadAllLines(filename);
            uint upper = 0;
            for (int n = 0; n < lines.Length; n++)
            {
                string line = lines[n].Trim();
                if (line.Length == 0)
                    continue;
                byte[] rec;
                try
                {
                    if (line[0] != ':' || line.Length % 2 == 0)
                        throw new FormatException();
                    rec = Enumerable.Range(0, line.Length / 2).Select(i => Convert.ToByte(line.Substring(1 + 2 * i, 2), 16)).ToArray();
                }
                catch (FormatException)
                {
                    error_ = "malformed line " + (n + 1);
                    return null;
                }
                if (rec.Length < 5 || rec.Length != rec[0] + 5)
                {
                    error_ = "malformed line " + (n + 1);
                    return null;
                }
                if (rec.Aggregate(0, (sum, b) => sum + b) % 256 != 0)
                {
                    error_ = "bad checksum on line " + (n + 1);
                    return null;
                }
                uint address = (uint)(rec[1] << 8 | rec[2]);
                if (rec[3] == 0)
                    for (int i = 0; i < rec[0]; i++)
                        image[upper + address + (uint)i] = rec[4 + i];
                else if (rec[3] == 1)
                    return image;
                else if (rec[3] == 2)
                    upper = (uint)(rec[4] << 8 | rec[5]) << 4;
                else if (rec[3] == 4)
                    upper = (uint)(rec[4] << 8 | rec[5]) << 16;
            }
            error_ = "no end-of-file record";
            return null;
        }

        private static uint crc32(Dictionary<uint, byte> memory)
        {
            uint crc = 0xFFFFFFFF;
            foreach (KeyValuePair<uint, byte> cell in memory.OrderBy(c => c.Key))
            {
                crc ^= cell.Value;
                for (int k = 0; k < 8; k++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            return ~crc;
        }
    }

    /// <summary>PIC boards, some with an external flash.</summary>
    public class BootloaderUsb : Bootloader
    {
        public BootloaderUsb() : base("PIC") { }
    }

    /// <summary>SAM boards.</summary>
    public class BootloaderUsbSam : Bootloader
    {
        public BootloaderUsbSam() : base("SAM") { }
    }

    /// <summary>Boards with an app bootloader.</summary>
    public class BootloaderDisplay : Bootloader
    {
        public BootloaderDisplay(int index) : base("APP") { }
    }
}
