// Replacement for AForge.Video.FFMPEG's VideoFileWriter: it hands the frames, raw, to Debian's ffmpeg
// program, which writes the video file.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace AForge.Video.FFMPEG
{
    public enum VideoCodec
    {
        /// <summary>
        /// The one that ffmpeg picks for the file name's extension.
        /// </summary>
        Default,
    }

    /// <summary>
    /// Its calls may come from more than one thread.
    /// </summary>
    public class VideoFileWriter
    {
        readonly object gate = new object();
        Process ffmpeg;
        int width, height, frameRate;
        long written;
        byte[] last;

        public bool IsOpen
        {
            get { lock (gate) return ffmpeg != null; }
        }

        public void Open(string fileName, int width, int height, int frameRate, VideoCodec codec, int bitRate)
        {
            lock (gate)
            {
                ProcessStartInfo start = new ProcessStartInfo("ffmpeg", string.Format(
                    "-loglevel error -y -f rawvideo -pix_fmt bgr24 -s {0}x{1} -r {2} -i - -b:v {3} \"{4}\"",
                    width, height, frameRate, bitRate, fileName));
                start.UseShellExecute = false;
                start.RedirectStandardInput = true;
                ffmpeg = Process.Start(start);
                this.width = width;
                this.height = height;
                this.frameRate = frameRate;
                written = 0;
                last = null;
            }
        }

        /// <summary>
        /// The frame stands at its timestamp: the last frame is repeated up to it, and a frame whose
        /// place at the frame rate is already written is dropped.
        /// </summary>
        public void WriteVideoFrame(Bitmap frame, TimeSpan timestamp)
        {
            lock (gate)
            {
                if (ffmpeg == null)
                    throw new IOException("The video file is not open.");
                long index = (long)Math.Round(timestamp.TotalSeconds * frameRate);
                if (index < written)
                    return;
                byte[] pixels = Pixels(frame);
                for (; written < index; written++)
                    ffmpeg.StandardInput.BaseStream.Write(last ?? pixels, 0, pixels.Length);
                ffmpeg.StandardInput.BaseStream.Write(pixels, 0, pixels.Length);
                written++;
                last = pixels;
            }
        }

        public void Close()
        {
            lock (gate)
            {
                if (ffmpeg == null)
                    return;
                ffmpeg.StandardInput.Close();
                ffmpeg.WaitForExit();
                ffmpeg.Dispose();
                ffmpeg = null;
            }
        }

        byte[] Pixels(Bitmap frame)
        {
            int row = width * 3;
            byte[] pixels = new byte[row * height];
            BitmapData data = frame.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            try
            {
                for (int y = 0; y < height; y++)
                    Marshal.Copy(data.Scan0 + y * data.Stride, pixels, y * row, row);
            }
            finally
            {
                frame.UnlockBits(data);
            }
            return pixels;
        }
    }
}
