// Stand-in for AForge.Video.DirectShow's cameras: a device this machine lacks. CAMERA_COUNT says how
// many cameras there are (1 when unset); each draws 640x480 frames of its own, with its name and a
// frame number, on a thread of its own.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Drawing;
using System.Threading;

namespace AForge.Video.DirectShow
{
    public static class FilterCategory
    {
        public static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11d0-BD3B-00A0C911CE86");
    }

    public class FilterInfo
    {
        /// <summary>
        /// Takes the device name and builds the moniker from it, whereas AForge's FilterInfo takes
        /// a moniker string and reads the name from the device.
        /// </summary>
        public FilterInfo(string name)
        {
            Name = name;
            MonikerString = "@device:stand-in:" + name;
        }

        public string Name { get; private set; }
        public string MonikerString { get; private set; }
    }

    /// <summary>
    /// The devices of a category; this stand-in has only cameras.
    /// </summary>
    public class FilterInfoCollection : ReadOnlyCollection<FilterInfo>
    {
        public FilterInfoCollection(Guid category) : base(Cameras(category))
        {
        }

        static List<FilterInfo> Cameras(Guid category)
        {
            int count;
            if (!int.TryParse(Environment.GetEnvironmentVariable("CAMERA_COUNT"), out count))
                count = 1;
            List<FilterInfo> cameras = new List<FilterInfo>();
            for (int i = 1; category == FilterCategory.VideoInputDevice && i <= count; i++)
                cameras.Add(new FilterInfo("Camera " + i));
            return cameras;
        }
    }

    public class VideoCapabilities
    {
        internal VideoCapabilities(int width, int height)
        {
            FrameSize = new Size(width, height);
        }

        public Size FrameSize { get; private set; }
    }

    public class VideoCaptureDevice
    {
        const int FramesPerSecond = 30;
        readonly string name;
        Thread thread;
        volatile bool stopping;

        public VideoCaptureDevice(string deviceMoniker)
        {
            name = deviceMoniker.Substring(deviceMoniker.LastIndexOf(':') + 1);
            // Offers one fixed 640x480 capability, whereas AForge asks the device for the
            // capabilities it supports.
            VideoCapabilities = new[] { new VideoCapabilities(640, 480) };
        }

        public event NewFrameEventHandler NewFrame;

        public VideoCapabilities[] VideoCapabilities { get; private set; }

        /// <summary>
        /// The frame size to capture at; the first capability when not set.
        /// </summary>
        public VideoCapabilities VideoResolution { get; set; }

        public bool IsRunning
        {
            get { return thread != null && thread.IsAlive; }
        }

        public void Start()
        {
            if (IsRunning)
                return;
            stopping = false;
            thread = new Thread(Capture) { IsBackground = true, Name = name };
            thread.Start((VideoResolution ?? VideoCapabilities[0]).FrameSize);
        }

        public void SignalToStop()
        {
            stopping = true;
        }

        public void WaitForStop()
        {
            if (thread != null)
                thread.Join();
        }

        void Capture(object size)
        {
            Size frameSize = (Size)size;
            Stopwatch clock = Stopwatch.StartNew();
            using (Font font = new Font(FontFamily.GenericSansSerif, 28))
                for (int number = 1; !stopping; number++)
                {
                    using (Bitmap frame = new Bitmap(frameSize.Width, frameSize.Height))
                    {
                        using (Graphics g = Graphics.FromImage(frame))
                        {
                            g.Clear(Color.FromArgb(number * 4 % 256, 64, 255 - number * 4 % 256));
                            g.DrawString(name + "\nframe " + number, font, Brushes.White, 20, 20);
                        }
                        NewFrameEventHandler handler = NewFrame;
                        if (handler != null)
                            handler(this, new NewFrameEventArgs(frame));
                    }
                    int wait = (int)(number * 1000L / FramesPerSecond - clock.ElapsedMilliseconds);
                    if (wait > 0)
                        Thread.Sleep(wait);
                }
        }
    }
}
