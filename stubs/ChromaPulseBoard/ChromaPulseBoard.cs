// Stand-in for a ChromaPulse lighting control board (LCB) with its stepper gateway, a device these
// machines lack. It listens on TCP port 3828 of the address it is given (127.0.0.1 here) and answers
// the frames ChromaPulseLib sends: an 8-character command, a 4-digit byte count of the whole frame,
// then the payload.
//   "SFireStN" (strobe N, 1 to 4): 16 outputs of "00ddd00www" (delay, dwell); the board keeps them
//              and answers with the frame it now holds.
//   "Versions": answers "Versions0028", a label and the 4-digit firmware version at characters 23-26.
//   "SndCmd32": one stepper command ("X"/"Y"/"B" select, "<n>S" slew, "0=" zero, "<n>G" go to,
//              "-1?" position, "4!" reset, "I" idle, "<n>T", "<n>H", "<n>!"); each answer ends "\r\n*".
// A board made with Answers = false takes the frames and never answers.
// Run alone: mono ChromaPulseBoard.exe [address ...] (one board an address, until Enter).
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ChromaPulseBoard
{
    public class Board : IDisposable
    {
        public const int Port = 3828;

        readonly TcpListener m_listener;
        readonly List<TcpClient> m_clients = new List<TcpClient>();
        readonly object m_lock = new object();

        /// <summary>Per strobe (0 to 3), the delays and dwells of the 16 outputs last sent.</summary>
        public readonly int[][] Delays = new int[4][];
        public readonly int[][] Dwells = new int[4][];
        /// <summary>The strobe of the last lighting frame, -1 before one came.</summary>
        public int LastStrobe = -1;
        public int FramesReceived;

        public uint Version = 105;
        public bool Answers = true;

        /// <summary>Stepper motors by their code ("X", "Y"): position and travel.</summary>
        public readonly Dictionary<string, Motor> Motors = new Dictionary<string, Motor>();
        public string SelectedMotor = "X";
        public readonly List<string> StepperCommands = new List<string>();

        public class Motor
        {
            public int Position;
            public int Range = 10000;
            public int Slew;
            public int Current;
            public int Limit;
            public int Step;
        }

        public Board(IPAddress address)
        {
            for (int i = 0; i < 4; i++)
            {
                Delays[i] = new int[16];
                Dwells[i] = new int[16];
            }
            Motors["X"] = new Motor();
            Motors["Y"] = new Motor();
            m_listener = new TcpListener(address, Port);
            m_listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            m_listener.Start();
            new Thread(AcceptLoop) { IsBackground = true, Name = "ChromaPulseBoard" }.Start();
        }

        void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    TcpClient client = m_listener.AcceptTcpClient();
                    lock (m_lock) m_clients.Add(client);
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        void Serve(TcpClient client)
        {
            try
            {
                NetworkStream stream = client.GetStream();
                while (true)
                {
                    string header = ReadText(stream, 12);
                    if (header == null) return;
                    string payload = ReadText(stream, int.Parse(header.Substring(8, 4)) - 12);
                    if (payload == null) return;
                    string reply;
                    lock (m_lock) reply = Answer(header.Substring(0, 8), payload);
                    if (Answers && reply != null)
                    {
                        byte[] bytes = Encoding.ASCII.GetBytes(reply);
                        stream.Write(bytes, 0, bytes.Length);
                    }
                }
            }
            catch (Exception) { }
            finally { client.Close(); }
        }

        static string ReadText(NetworkStream stream, int length)
        {
            byte[] buffer = new byte[length];
            int got = 0;
            while (got < length)
            {
                int n = stream.Read(buffer, got, length - got);
                if (n <= 0) return null;
                got += n;
            }
            return Encoding.ASCII.GetString(buffer);
        }

        string Answer(string command, string payload)
        {
            if (command.StartsWith("SFireSt"))
            {
                int strobe = command[7] - '1';
                var sb = new StringBuilder(command + "0172");
                for (int i = 0; i < 16; i++)
                {
                    Delays[strobe][i] = int.Parse(payload.Substring(i * 10, 5));
                    Dwells[strobe][i] = int.Parse(payload.Substring(i * 10 + 5, 5));
                    sb.AppendFormat("{0:D5}{1:D5}", Delays[strobe][i], Dwells[strobe][i]);
                }
                LastStrobe = strobe;
                FramesReceived++;
                return sb.ToString();
            }
            if (command == "Versions")
                return string.Format("Versions0028ChromaPulse{0:D4}\r", Version);
            if (command == "SndCmd32")
                return Stepper(payload) + "\r\n*";
            return null;
        }

        string Stepper(string cmd)
        {
            StepperCommands.Add(cmd);
            if (cmd == "X" || cmd == "Y" || cmd == "B")
            {
                SelectedMotor = cmd == "B" ? "X" : cmd;
                return cmd;
            }
            if (cmd == "I") return "0";
            if (cmd == "4!") return "Dana Sample stepper controller";
            Motor motor = Motors[SelectedMotor];
            if (cmd == "0=") { motor.Position = 0; return ""; }
            if (cmd == "-1?") return SelectedMotor + ",0," + motor.Position;
            int value = int.Parse(cmd.Substring(0, cmd.Length - 1));
            switch (cmd[cmd.Length - 1])
            {
                // A slew runs the motor to the limit switch in its direction.
                case 'S': motor.Slew = value; motor.Position = value < 0 ? 0 : motor.Range; break;
                case 'G': motor.Position = Math.Max(0, Math.Min(motor.Range, value)); break;
                case 'T': motor.Limit = value; break;
                case 'H': motor.Current = value; break;
                case '!': motor.Step = value; break;
            }
            return "";
        }

        public void Dispose()
        {
            m_listener.Stop();
            lock (m_lock)
            {
                foreach (TcpClient client in m_clients) client.Close();
            }
        }

        // One board on each address given (a lane's LCB1 to LCB4), 127.0.0.1 when none is.
        static void Main(string[] args)
        {
            var boards = new List<Board>();
            foreach (string arg in args.Length > 0 ? args : new[] { "127.0.0.1" })
            {
                boards.Add(new Board(IPAddress.Parse(arg)));
                Console.WriteLine("Lighting control board on {0}:{1}", arg, Port);
            }
            Console.WriteLine("Enter ends them.");
            Console.ReadLine();
            foreach (Board board in boards) board.Dispose();
        }
    }
}
