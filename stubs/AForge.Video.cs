// Stand-in for AForge.Video: the new-frame event that the camera stand-in raises.
using System;
using System.Drawing;

namespace AForge.Video
{
    public delegate void NewFrameEventHandler(object sender, NewFrameEventArgs eventArgs);

    public class NewFrameEventArgs : EventArgs
    {
        public NewFrameEventArgs(Bitmap frame)
        {
            Frame = frame;
        }

        /// <summary>
        /// Valid only while the event is being handled.
        /// </summary>
        public Bitmap Frame { get; private set; }
    }
}
