// Stand-in for the Roboclaw motor controllers and their library (RoboclawClassLib, USBLib): a device
// this machine lacks. ROBOCLAW_PORTS lists the serial port names, comma-separated (none when unset);
// each port has one controller answering at address 128, whose two motors move over time within
// their range. Each motion command received prints one line on standard output.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace USBLib
{
    public class USBDeviceInfo
    {
        public string DeviceID { get; set; }
    }
}

namespace RoboclawClassLib
{
    public static class SerialPort
    {
        public static List<USBLib.USBDeviceInfo> GetDevices()
        {
            List<USBLib.USBDeviceInfo> devices = new List<USBLib.USBDeviceInfo>();
            foreach (string port in Ports())
                devices.Add(new USBLib.USBDeviceInfo { DeviceID = port });
            return devices;
        }

        internal static List<string> Ports()
        {
            List<string> ports = new List<string>();
            foreach (string port in (Environment.GetEnvironmentVariable("ROBOCLAW_PORTS") ?? "").Split(','))
                if (port.Trim() != "")
                    ports.Add(port.Trim());
            return ports;
        }
    }

    public class Roboclaw
    {
        readonly string port;
        readonly byte address;
        bool open;
        // M1 and M2: position range and QPPS.
        readonly Motor m1 = new Motor(0, 20000, 4000);
        readonly Motor m2 = new Motor(0, 10000, 2000);

        public Roboclaw(string port, int baud, byte address)
        {
            this.port = port;
            this.address = address;
        }

        public bool Open()
        {
            open = SerialPort.Ports().Contains(port);
            return open;
        }

        public bool IsOpen()
        {
            return open;
        }

        public void Close()
        {
            open = false;
        }

        /// <summary>
        /// Only the controller at address 128 on an open port answers.
        /// </summary>
        bool Answers()
        {
            return open && address == 128;
        }

        public bool GetVersion(ref string version)
        {
            if (!Answers())
                return false;
            version = "Roboclaw stand-in on " + port;
            return true;
        }

        public bool GetM1PositionConstants(ref double kp, ref double ki, ref double kd, ref uint accel, ref uint speed, ref int min, ref int max)
        {
            return m1.Range(Answers(), ref min, ref max);
        }

        public bool GetM2PositionConstants(ref double kp, ref double ki, ref double kd, ref uint accel, ref uint speed, ref int min, ref int max)
        {
            return m2.Range(Answers(), ref min, ref max);
        }

        public bool GetM1VelocityConstants(ref double kp, ref double ki, ref double kd, ref uint qpps)
        {
            return m1.Qpps(Answers(), ref qpps);
        }

        public bool GetM2VelocityConstants(ref double kp, ref double ki, ref double kd, ref uint qpps)
        {
            return m2.Qpps(Answers(), ref qpps);
        }

        public bool M1SpeedAccelDeccelPosition(uint accel, uint speed, uint deccel, int position, byte buffer)
        {
            return Tell("M1", "SpeedAccelDeccelPosition accel=" + accel + " speed=" + speed + " deccel=" + deccel + " position=" + position + " buffer=" + buffer)
                && m1.MoveTo(position, speed, buffer != 0);
        }

        public bool M2SpeedAccelDeccelPosition(uint accel, uint speed, uint deccel, int position, byte buffer)
        {
            return Tell("M2", "SpeedAccelDeccelPosition accel=" + accel + " speed=" + speed + " deccel=" + deccel + " position=" + position + " buffer=" + buffer)
                && m2.MoveTo(position, speed, buffer != 0);
        }

        public bool M1Speed(int speed)
        {
            return Tell("M1", "Speed " + speed) && m1.Run(speed);
        }

        public bool M2Speed(int speed)
        {
            return Tell("M2", "Speed " + speed) && m2.Run(speed);
        }

        /// <summary>
        /// Duty is -32767 to 32767 of full power, taken here as that share of the QPPS; 0 stops.
        /// </summary>
        public bool M1Duty(int duty)
        {
            return Tell("M1", "Duty " + duty) && m1.Run(m1.FullSpeed * duty / 32767.0);
        }

        public bool M2Duty(int duty)
        {
            return Tell("M2", "Duty " + duty) && m2.Run(m2.FullSpeed * duty / 32767.0);
        }

        public bool GetBuffers(ref byte m1buffer, ref byte m2buffer)
        {
            if (!Answers())
                return false;
            m1buffer = m1.Buffer();
            m2buffer = m2.Buffer();
            return true;
        }

        bool Tell(string motor, string command)
        {
            if (!Answers())
                return false;
            Console.WriteLine(port + " (" + address + ") " + motor + " " + command);
            return true;
        }

        /// <summary>
        /// One motor, reckoned from the time that has passed: either a position move (with moves
        /// queued behind it) or a run at a fixed speed. The end stops keep it within its range.
        /// </summary>
        class Motor
        {
            readonly int min, max;
            public readonly uint FullSpeed;
            readonly Stopwatch clock = Stopwatch.StartNew();
            double position, velocity, reckoned;
            int[] running; // target and speed of the move under way
            readonly Queue<int[]> queued = new Queue<int[]>();

            public Motor(int min, int max, uint qpps)
            {
                this.min = min;
                this.max = max;
                FullSpeed = qpps;
            }

            public bool Range(bool answers, ref int min, ref int max)
            {
                if (answers)
                {
                    min = this.min;
                    max = this.max;
                }
                return answers;
            }

            public bool Qpps(bool answers, ref uint qpps)
            {
                if (answers)
                    qpps = FullSpeed;
                return answers;
            }

            void Reckon()
            {
                double now = clock.Elapsed.TotalSeconds, time = now - reckoned;
                reckoned = now;
                position = Math.Min(max, Math.Max(min, position + velocity * time));
                while (running != null)
                {
                    double distance = running[0] - position, needed = Math.Abs(distance) / running[1];
                    if (needed > time)
                    {
                        position += Math.Sign(distance) * running[1] * time;
                        return;
                    }
                    time -= needed;
                    position = running[0];
                    running = queued.Count > 0 ? queued.Dequeue() : null;
                }
            }

            public bool MoveTo(int target, uint speed, bool now)
            {
                Reckon();
                velocity = 0;
                int[] move = { Math.Min(max, Math.Max(min, target)), (int)(speed == 0 ? FullSpeed : speed) };
                if (now)
                    queued.Clear();
                if (now || running == null)
                    running = move;
                else
                    queued.Enqueue(move);
                return true;
            }

            public bool Run(double speed)
            {
                Reckon();
                running = null;
                queued.Clear();
                velocity = speed;
                return true;
            }

            /// <summary>
            /// 128 when idle with nothing queued, else the number of moves queued behind the one
            /// under way.
            /// </summary>
            public byte Buffer()
            {
                Reckon();
                if (running == null && velocity == 0)
                    return 128;
                return (byte)queued.Count;
            }
        }
    }
}
