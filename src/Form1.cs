/*
 * Drives up to four axes (slide, pan, tilt, rotate) through Roboclaw motor controllers from
 * keyframes, while previewing and optionally recording from a video capture device. Form1_Load
 * finds the cameras and controllers and fills the channel lists. Each channel list's indexes map
 * onto the roboclaws list, so moves, limit queries and status polls go through a channel's
 * SelectedIndex. Keyframes are taken from the sliders and numeric inputs, kept in actionlist,
 * shown through the bs binding source, and saved or loaded as XML. A BackgroundWorker runs a
 * sequence by reporting progress to the UI thread, where ActionMove sends each keyframe and
 * motor-buffer polls decide when to advance.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

using RoboclawClassLib;
using AForge.Video;
using AForge.Video.DirectShow;
using AForge.Video.FFMPEG;

namespace CameraControl
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Travel limits per axis, filled by SetMinMax from the controller's position constants;
        /// they stay 0 for a disabled channel, so that slider's range becomes 0 to 0.
        /// </summary>
        int SlideMin = 0;
        int SlideMax = 0;
        int PanMin = 0;
        int PanMax = 0;
        int TiltMin = 0;
        int TiltMax = 0;
        int RotateMin = 0;
        int RotateMax = 0;

        /// <summary>
        /// Holds each detected controller twice in a row, once per motor channel, so a channel-list
        /// index minus one indexes this list directly; an even index means motor 1 (CH1) and an odd
        /// one motor 2 (CH2).
        /// </summary>
        List<Roboclaw> roboclaws = new List<Roboclaw>();
        private FilterInfoCollection VideoCaptureDevices;
        private VideoCaptureDevice FinalVideo;
        /// <summary>
        /// Latest frame cloned on the capture thread; this is the bitmap written to the video file.
        /// </summary>
        private Bitmap video;
        private VideoFileWriter FileWriter = new VideoFileWriter();

        /// <summary>
        /// Runs the keyframe sequence; its progress reports are how the worker asks the UI thread
        /// to issue moves and poll the motors.
        /// </summary>
        public BackgroundWorker bw = new BackgroundWorker();
        /// <summary>
        /// Shared between bw_DoWork and bw_Update: the worker sets actionindex and raises
        /// actionactive, and the UI thread clears actionactive once every enabled axis is idle for
        /// that keyframe.
        /// </summary>
        private int actionindex;
        private bool actionactive;
        /// <summary>
        /// Set from the channel selections, including during loading, so bw_Update polls only axes
        /// that have a controller channel.
        /// </summary>
        private bool slideenabled = false;
        private bool panenabled = false;
        private bool tiltenabled = false;
        private bool rotateenabled = false;
        /// <summary>
        /// DateTime ticks taken at capture start; frame timestamps in the recording are measured
        /// from here.
        /// </summary>
        private long StartTick;

        /// <summary>
        /// One axis's move inside a keyframe; the unsigned ramp and speed values come from the
        /// numeric inputs and the signed pos from that axis's slider.
        /// </summary>
        public class subaction
        {
            public uint accel { get; set; }
            public uint speed { get; set; }
            public uint deccel { get; set; }
            public int pos { get; set; }
        }
        /// <summary>
        /// A keyframe: one subaction per axis, plus the Name the list box displays and an ID equal
        /// to the list position at the moment it was added.
        /// </summary>
        public class action
        {
            public int ID { get; set; }
            public String Name { get; set; }
            public subaction slideaction { get; set; }
            public subaction panaction { get; set; }
            public subaction tiltaction { get; set; }
            public subaction rotateaction { get; set; }
        }
        /// <summary>
        /// Load and save serialize List&lt;action&gt; directly, so this list and the XML files
        /// share one shape.
        /// </summary>
        private List<action> actionlist = new List<action>();
        private BindingSource bs = new BindingSource();

        /// <summary>
        /// True until Form1_Load finishes, so selection changes made while the lists are filled
        /// neither overwrite the saved settings nor move motors.
        /// </summary>
        private bool loading = true;

        /// <summary>
        /// Binds the list box to actionlist through bs and wires the worker's three events; the
        /// Stop buttons need cancellation and the sequencing needs progress reports.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            bs.DataSource = actionlist;
            actions.ValueMember = "ID";
            actions.DisplayMember = "Name";
            actions.DataSource = bs;
            bw.WorkerSupportsCancellation = true;
            bw.WorkerReportsProgress = true;
            bw.DoWork += new DoWorkEventHandler(bw_DoWork);
            bw.ProgressChanged += new ProgressChangedEventHandler(bw_Update);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_Completed);
        }

        /// <summary>
        /// Reads a channel's min and max position limits into the ref arguments; index is the
        /// channel list's SelectedIndex, and 0 or less (Disabled or nothing selected) leaves min
        /// and max untouched. For example index 3 becomes list index 2, which is even, so motor 1
        /// of the second detected controller is queried.
        /// </summary>
        private void SetMinMax(byte slider, int index, ref int min, ref int max)
        {
            uint accel = 0, speed = 0;
            double kp = 0, ki = 0, kd = 0;
        
            if (index <= 0)
                return;
            index--;
            if ((index & 0x01) == 0)
                roboclaws[index].GetM1PositionConstants(ref kp, ref ki, ref kd, ref accel, ref speed, ref min, ref max);
            else
                roboclaws[index].GetM2PositionConstants(ref kp, ref ki, ref kd, ref accel, ref speed, ref min, ref max);
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Camera names go into the Cameras list in device order, so a selected index also
            // indexes VideoCaptureDevices.
            VideoCaptureDevices = new FilterInfoCollection(FilterCategory.VideoInputDevice);
            foreach (FilterInfo VideoCaptureDevice in VideoCaptureDevices)
            {
                Cameras.Items.Add(VideoCaptureDevice.Name);

            }
            if (Cameras.Items.Count > 0)
            {
            // The saved camera index is used only if it is still in range; otherwise the first
            // camera is chosen.
            if (Cameras.Items.Count > Properties.Settings.Default.Cameras)
                Cameras.SelectedIndex = Properties.Settings.Default.Cameras;
            else
                Cameras.SelectedIndex = 0; //make dafault to first camera
            } else
            {
                // With no device, the placeholder is the only entry and the buttons that would
                // open a device are turned off.
                Cameras.Items.Add("No Cameras Found");
                EnableCamera.Enabled = false;
                Record.Enabled = false;
            }

            // "Disabled" sits at index 0 of every channel list; move, ismoving and SetMinMax treat
            // index 0 as no axis, which is what makes the minus-one mapping onto roboclaws work.
            SlideChannel.Items.Add("Disabled");
            PanChannel.Items.Add("Disabled");
            TiltChannel.Items.Add("Disabled");
            RotateChannel.Items.Add("Disabled");

            List<USBLib.USBDeviceInfo> PortList = SerialPort.GetDevices();
            byte addr;
            foreach (USBLib.USBDeviceInfo p in PortList)
            {
                // Every serial device is probed at each address from 0x80 through 0x87 at 115200
                // baud; a controller counts as present only if GetVersion succeeds.
                for (addr = 0x80; addr <= 0x87; addr++)
                {
                    if (p.DeviceID == "")
                        continue;

                    Roboclaw rc = new Roboclaw(p.DeviceID, 115200, addr);
                    rc.Open();
                    string version = "";
                    if (rc.GetVersion(ref version))
                    {
                        SlideChannel.Items.Add(p.DeviceID + " (" + addr + ") (CH1)");
                        SlideChannel.Items.Add(p.DeviceID + " (" + addr + ") (CH2)");
                        PanChannel.Items.Add(p.DeviceID + " (" + addr + ") (CH1)");
                        PanChannel.Items.Add(p.DeviceID + " (" + addr + ") (CH2)");
                        TiltChannel.Items.Add(p.DeviceID + " (" + addr + ") (CH1)");
                        TiltChannel.Items.Add(p.DeviceID + " (" + addr + ") (CH2)");
                        RotateChannel.Items.Add(p.DeviceID + " (" + addr + ") (CH1)");
                        RotateChannel.Items.Add(p.DeviceID + " (" + addr + ") (CH2)");

                        // Added twice so this list keeps pace with the two channel entries just
                        // added to each combo box.
                        roboclaws.Add(rc);
                        roboclaws.Add(rc);
                    }
                }
            }
            // Every list has at least the Disabled entry, so all four start on Disabled before the
            // saved choices are applied.
            if (SlideChannel.Items.Count > 0)
            {
                SlideChannel.SelectedIndex = 0;
                PanChannel.SelectedIndex = 0;
                TiltChannel.SelectedIndex = 0;
                RotateChannel.SelectedIndex = 0;
            }

            // A saved channel index is restored only if the list is long enough, so a controller
            // that is no longer found leaves that axis on Disabled.
            if (SlideChannel.Items.Count > Properties.Settings.Default.SlideChannel)
                SlideChannel.SelectedIndex = Properties.Settings.Default.SlideChannel;
            if (PanChannel.Items.Count > Properties.Settings.Default.PanChannel)
                PanChannel.SelectedIndex = Properties.Settings.Default.PanChannel;
            if (TiltChannel.Items.Count > Properties.Settings.Default.TiltChannel)
                TiltChannel.SelectedIndex = Properties.Settings.Default.TiltChannel;
            if (RotateChannel.Items.Count > Properties.Settings.Default.RotateChannel)
                RotateChannel.SelectedIndex = Properties.Settings.Default.RotateChannel;

            // The selection handlers returned early while loading, so the limits and slider ranges
            // are applied here explicitly.
            SetMinMax(0, SlideChannel.SelectedIndex, ref SlideMin, ref SlideMax);
            Slide.SetRange(SlideMin, SlideMax);
            SetMinMax(1, PanChannel.SelectedIndex, ref PanMin, ref PanMax);
            Pan.SetRange(PanMin, PanMax);
            SetMinMax(2, TiltChannel.SelectedIndex, ref TiltMin, ref TiltMax);
            Tilt.SetRange(TiltMin, TiltMax);
            SetMinMax(3, RotateChannel.SelectedIndex, ref RotateMin, ref RotateMax);
            Rotate.SetRange(RotateMin, RotateMax);
            
            // Each slider starts mid-range; for example, limits 200 and 1000 give (800 / 2) + 200
            // = 600. Setting Value fires ValueChanged, which fills the position box, but not
            // Scroll, so no motor moves.
            Slide.Value = ((Slide.Maximum - Slide.Minimum) / 2) + Slide.Minimum;
            Pan.Value = ((Pan.Maximum - Pan.Minimum) / 2) + Pan.Minimum;
            Tilt.Value = ((Tilt.Maximum - Tilt.Minimum) / 2) + Tilt.Minimum;
            Rotate.Value = ((Rotate.Maximum - Rotate.Minimum) / 2) + Rotate.Minimum;
            
            loading = false;
        }

        /// <summary>
        /// Toggles the preview: with no device it opens the selected camera and starts it;
        /// otherwise it stops the device, closes any open recording and clears the preview.
        /// </summary>
        private void EnableCamera_Click(object sender, EventArgs e)
        {
            if (FinalVideo == null)
            {
                // Cameras.SelectedIndex indexes VideoCaptureDevices because both lists were filled
                // in the same order.
                FinalVideo = new VideoCaptureDevice(VideoCaptureDevices[Cameras.SelectedIndex].MonikerString);
                FinalVideo.NewFrame +=
                    new NewFrameEventHandler(FinalVideo_NewFrame);
                StartTick = DateTime.Now.Ticks;
                FinalVideo.Start();
                EnableCamera.Text = "Disable";

            }
            else
            {
                if (FinalVideo.IsRunning)
                {
                    // WaitForStop blocks until capture stops, so the device is fully stopped
                    // before FinalVideo is cleared below.
                    FinalVideo.SignalToStop();
                    FinalVideo.WaitForStop();
                }
                if (FileWriter.IsOpen)
                    FileWriter.Close();
                FinalVideo = null;
                Camera.BackgroundImage = null;
                EnableCamera.Text = "Enable";
            }
        }

        /// <summary>
        /// Runs on the capture thread and keeps two separate clones: the preview bitmap is handed
        /// to the UI thread and later disposed there, while video is what the file writer uses.
        /// </summary>
        void FinalVideo_NewFrame(object sender, NewFrameEventArgs eventArgs)
        {
            if (this.video != null)
                this.video.Dispose();
            this.video = (Bitmap)eventArgs.Frame.Clone();
            Bitmap frame = (Bitmap)eventArgs.Frame.Clone();
            // The preview is set on the UI thread, and only while this camera is the active one.
            Camera.BeginInvoke((Action)(() =>
            {
                // A frame queued by a device that has since been replaced or stopped is dropped
                // rather than shown.
                if (sender != FinalVideo)
                {
                    frame.Dispose();
                    return;
                }
                // The old preview image is disposed only after the new one is in place, so the
                // picture box never holds a disposed bitmap.
                Image shown = Camera.BackgroundImage;
                Camera.BackgroundImage = frame;
                if (shown != null)
                    shown.Dispose();
            }));
            // Frames are written only while the Record button reads "Stop" and the file is open.
            if (Record.Text == "Stop" && FileWriter.IsOpen)
            {
                // DateTime ticks are 100 ns units, the same unit that TimeSpan(long) takes. A
                // frame 2 s after start gets 20,000,000 ticks, which is a 2 s timestamp.
                long CurrentTick = DateTime.Now.Ticks;
                long DeltaTick = CurrentTick - StartTick;
                FileWriter.WriteVideoFrame(video, new TimeSpan(DeltaTick));
            }
        }
        /// <summary>
        /// The enabled flag is set before the loading check, so it is right even for selections
        /// made during Form1_Load; the rest saves the choice and refreshes the slider's limits.
        /// </summary>
        private void SlideChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SlideChannel.SelectedIndex > 0)
                slideenabled = true;
            else
                slideenabled = false;
            
            if (loading)
                return;

            Properties.Settings.Default.SlideChannel = SlideChannel.SelectedIndex;
            Properties.Settings.Default.Save();
            SetMinMax(0, SlideChannel.SelectedIndex, ref SlideMin, ref SlideMax);
            Slide.SetRange(SlideMin, SlideMax);
        }

        /// <summary>
        /// Same steps as the slide handler, for the pan axis.
        /// </summary>
        private void PanChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (PanChannel.SelectedIndex > 0)
                panenabled = true;
            else
                panenabled = false;
            if (loading)
                return;
            
            Properties.Settings.Default.PanChannel = PanChannel.SelectedIndex;
            Properties.Settings.Default.Save();
            SetMinMax(1, PanChannel.SelectedIndex, ref PanMin, ref PanMax);
            Pan.SetRange(PanMin, PanMax);
        }

        /// <summary>
        /// Same steps as the slide handler, for the tilt axis.
        /// </summary>
        private void TiltChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (TiltChannel.SelectedIndex > 0)
                tiltenabled = true;
            else
                tiltenabled = false;
            if (loading)
                return;

            Properties.Settings.Default.TiltChannel = TiltChannel.SelectedIndex;
            Properties.Settings.Default.Save();
            SetMinMax(2, TiltChannel.SelectedIndex, ref TiltMin, ref TiltMax);
            Tilt.SetRange(TiltMin, TiltMax);
        }

        /// <summary>
        /// Same steps as the slide handler, for the rotate axis.
        /// </summary>
        private void RotateChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (RotateChannel.SelectedIndex > 0)
                rotateenabled = true;
            else
                rotateenabled = false;
            if (loading)
                return;

            Properties.Settings.Default.RotateChannel = RotateChannel.SelectedIndex;
            Properties.Settings.Default.Save();
            SetMinMax(3, RotateChannel.SelectedIndex, ref RotateMin, ref RotateMax);
            Rotate.SetRange(RotateMin, RotateMax);
        }

        /// <summary>
        /// Sends a position move to one motor. unit is a channel-list index, so 0 (Disabled) sends
        /// nothing and other values map onto roboclaws as in SetMinMax. The decimal inputs are cast
        /// to uint, and immediate is passed on as a byte: 1 from sliders and double-click, 0 from a
        /// running sequence.
        /// </summary>
        private void move(int unit, decimal accel, decimal speed, decimal deccel, int pos, int immediate)
        {
            if (unit <= 0)
                return;
            unit--;
            if ((unit & 0x01) == 0)
                roboclaws[unit].M1SpeedAccelDeccelPosition((uint)accel, (uint)speed, (uint)deccel, pos, (byte)immediate);
            else
                roboclaws[unit].M2SpeedAccelDeccelPosition((uint)accel, (uint)speed, (uint)deccel, pos, (byte)immediate);
        }

        /// <summary>
        /// Returns 0 when the channel's motor is idle and 1 otherwise, so results for several axes
        /// can be OR'd together; a disabled channel counts as idle.
        /// </summary>
        private int ismoving(int unit)
        {
            if (unit <= 0)
                return 0;
            unit--;
            byte m1 = 0, m2 = 0;
            // GetBuffers reports both motors at once; the parity of the list index picks the
            // reading for this channel, and a reading of 128 counts as idle.
            roboclaws[unit].GetBuffers(ref m1, ref m2);
            if ((unit & 0x01) == 0)
            {
                if (m1 == 128)
                    return 0;
               return 1;
            }
            else
            {
                if (m2 == 128)
                    return 0;
                return 1;
            }
        }

        /// <summary>
        /// Scroll fires only on user interaction, so dragging a slider moves that axis at once with
        /// its current speed and ramp inputs, while code that sets Value moves nothing.
        /// </summary>
        private void Slide_Scroll(object sender, EventArgs e)
        {
            if (loading)
                return;
            move(SlideChannel.SelectedIndex, SlideAccel.Value, SlideSpeed.Value, SlideDeccel.Value, Slide.Value,1);
            SlidePos.Text = Slide.Value.ToString();
        }

        private void Pan_Scroll(object sender, EventArgs e)
        {
            if (loading)
                return;
            move(PanChannel.SelectedIndex, PanAccel.Value, PanSpeed.Value, PanDeccel.Value, Pan.Value,1);
            PanPos.Text = Pan.Value.ToString();
        }

        private void Tilt_Scroll(object sender, EventArgs e)
        {
            if (loading)
                return;
            move(TiltChannel.SelectedIndex, TiltAccel.Value, TiltSpeed.Value, TiltDeccel.Value, Tilt.Value,1);
            TiltPos.Text = Tilt.Value.ToString();
        }

        private void Rotate_Scroll(object sender, EventArgs e)
        {
            if (loading)
                return;
            move(RotateChannel.SelectedIndex, RotateAccel.Value, RotateSpeed.Value, RotateDeccel.Value, Rotate.Value,1);
            RotatePos.Text = Rotate.Value.ToString();
        }

        /// <summary>
        /// Saves the camera choice without touching a running device, so the new choice takes
        /// effect on the next Enable or Record.
        /// </summary>
        private void Cameras_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loading)
                return;
            Properties.Settings.Default.Cameras = Cameras.SelectedIndex;
            Properties.Settings.Default.Save();
        }

    /// <summary>
    /// Homes only the slide axis by driving its motor backward at a quarter of its velocity
    /// constant QPPS; for example, QPPS 4000 gives speed -1000. It blocks on a message box until
    /// the user confirms, then commands a position move to the current slider value.
    /// </summary>
    private void Home_Click(object sender, EventArgs e)
        {
            int index = SlideChannel.SelectedIndex;
            if (index <= 0)
                return;
            uint QPPS = 0;
            double kp = 0, ki = 0, kd = 0;
            index--;
            if ((index & 0x01) == 0)
            {
                // The velocity constants are read only for QPPS; kp, ki and kd are not used
                // afterward.
                roboclaws[index].GetM1VelocityConstants(ref kp, ref ki, ref kd, ref QPPS);
                roboclaws[index].M1Speed(-(int)QPPS / 4);
                MessageBox.Show("Click OK when homing has completed");
                roboclaws[index].M1SpeedAccelDeccelPosition(0, 0, 0, Slide.Value,1);
            }
            else
            {
                roboclaws[index].GetM2VelocityConstants(ref kp, ref ki, ref kd, ref QPPS);
                roboclaws[index].M2Speed(-(int)QPPS / 4);
                MessageBox.Show("Click OK when homing has completed");
                roboclaws[index].M2SpeedAccelDeccelPosition(0, 0, 0, Slide.Value,1);
            }
        }

        /// <summary>
        /// Builds a keyframe from the current slider positions and numeric inputs of all four axes,
        /// whether or not their channels are enabled.
        /// </summary>
        private void AddKeyFrame_Click(object sender, EventArgs e)
        {
            action nkf = new action();
            nkf.slideaction = new subaction();
            nkf.slideaction.pos = Slide.Value;
            nkf.slideaction.speed = (uint)SlideSpeed.Value;
            nkf.slideaction.accel = (uint)SlideAccel.Value;
            nkf.slideaction.deccel = (uint)SlideDeccel.Value;

            nkf.panaction = new subaction();
            nkf.panaction.pos = Pan.Value;
            nkf.panaction.speed = (uint)PanSpeed.Value;
            nkf.panaction.accel = (uint)PanAccel.Value;
            nkf.panaction.deccel = (uint)PanDeccel.Value;

            nkf.tiltaction = new subaction();
            nkf.tiltaction.pos = Tilt.Value;
            nkf.tiltaction.speed = (uint)TiltSpeed.Value;
            nkf.tiltaction.accel = (uint)TiltAccel.Value;
            nkf.tiltaction.deccel = (uint)TiltDeccel.Value;

            nkf.rotateaction = new subaction();
            nkf.rotateaction.pos = Rotate.Value;
            nkf.rotateaction.speed = (uint)RotateSpeed.Value;
            nkf.rotateaction.accel = (uint)RotateAccel.Value;
            nkf.rotateaction.deccel = (uint)RotateDeccel.Value;

            nkf.Name = "Slide: "+nkf.slideaction.pos+" Pan: "+nkf.panaction.pos+" Tilt: "+nkf.tiltaction.pos+" Rotate: "+nkf.rotateaction.pos;
            // Inserts after the selected keyframe, or at the end when nothing is selected. With
            // three keyframes and the second selected (index 1), the new one goes to index 2.
            int index = actionlist.Count;
            if (actions.SelectedIndex >= 0)
                index = actions.SelectedIndex+1;
            if (index < 0)
                index = 0;
            nkf.ID = index;
            actionlist.Insert(index,nkf);
            // List<T> raises no change notifications, so the binding source must be reset for the
            // list box to show the insert; the new item is then selected.
            bs.ResetBindings(false);
            actions.SelectedIndex = index;
            DeleteSelected.Enabled = true;
        }

        /// <summary>
        /// Overwrites the selected keyframe in place with the current slider and input values and
        /// rebuilds its display name; its ID is kept.
        /// </summary>
        private void Update_Click(object sender, EventArgs e)
        {
            if (actions.SelectedIndex < 0)
                return;

            action nkf = actionlist[actions.SelectedIndex];

            nkf.slideaction.pos = Slide.Value;
            nkf.slideaction.speed = (uint)SlideSpeed.Value;
            nkf.slideaction.accel = (uint)SlideAccel.Value;
            nkf.slideaction.deccel = (uint)SlideDeccel.Value;

            nkf.panaction.pos = Pan.Value;
            nkf.panaction.speed = (uint)PanSpeed.Value;
            nkf.panaction.accel = (uint)PanAccel.Value;
            nkf.panaction.deccel = (uint)PanDeccel.Value;

            nkf.tiltaction.pos = Tilt.Value;
            nkf.tiltaction.speed = (uint)TiltSpeed.Value;
            nkf.tiltaction.accel = (uint)TiltAccel.Value;
            nkf.tiltaction.deccel = (uint)TiltDeccel.Value;

            nkf.rotateaction.pos = Rotate.Value;
            nkf.rotateaction.speed = (uint)RotateSpeed.Value;
            nkf.rotateaction.accel = (uint)RotateAccel.Value;
            nkf.rotateaction.deccel = (uint)RotateDeccel.Value;

            nkf.Name = "Slide: " + nkf.slideaction.pos + " Pan: " + nkf.panaction.pos + " Tilt: " + nkf.tiltaction.pos + " Rotate: " + nkf.rotateaction.pos;
            bs.ResetBindings(false);
        }

        /// <summary>
        /// Removes the selected keyframe, and turns the Delete button off once the list is empty.
        /// </summary>
        private void DeleteSelected_Click(object sender, EventArgs e)
        {
            if (actions.SelectedIndex >= 0)
                actionlist.RemoveAt(actions.SelectedIndex);
            if (actionlist.Count == 0)
                DeleteSelected.Enabled = false;
            bs.ResetBindings(false);
        }

        /// <summary>
        /// Replaces actionlist with the deserialized list. DTD processing is ignored and the
        /// resolver is cleared, so the reader fetches no external content.
        /// </summary>
        private void LoadSequence_Click(object sender, EventArgs e)
        {
            if (openFile.ShowDialog() == DialogResult.OK)
            {
                XmlSerializer serializer = new XmlSerializer(typeof(List<action>));

                XmlReaderSettings settings = new XmlReaderSettings();
                settings.DtdProcessing = DtdProcessing.Ignore;
                settings.XmlResolver = null;

                StreamReader reader = new StreamReader(openFile.FileName);
                XmlReader xmlReader = XmlReader.Create(reader, settings);

                // Use the Deserialize method to restore the object's state.
                actionlist = (List<action>)serializer.Deserialize(xmlReader);
                reader.Close();
                // The deserializer returns a new list object, so the binding source has to be
                // pointed at it; otherwise the old list would stay on screen.
                bs.DataSource = actionlist;
                bs.ResetBindings(false);
                DeleteSelected.Enabled = true;
            }
        }

        /// <summary>
        /// Writes the whole keyframe list as XML; File.Create replaces any existing file.
        /// </summary>
        private void SaveSequence_Click(object sender, EventArgs e)
        {
            if (saveFile.ShowDialog() == DialogResult.OK)
            {
                XmlSerializer serializer = new XmlSerializer(typeof(List<action>));

                FileStream fs = File.Create(saveFile.FileName);
                serializer.Serialize(fs, actionlist);
                fs.Close();
            }
        }

        /// <summary>
        /// Empties the list in place, so bs keeps the same data source and only needs a reset.
        /// </summary>
        private void Clear_Click(object sender, EventArgs e)
        {
            while(actionlist.Count != 0)
                actionlist.RemoveAt(0);
            bs.ResetBindings(false);
        }

        /// <summary>
        /// Selects keyframe index, loads its values into the controls and sends moves on every
        /// enabled channel. Travel per axis is measured from the previous keyframe, or from the
        /// keyframe itself when it is the first, which gives 0 travel.
        /// </summary>
        private void ActionMove(int index, int immediate)
        {
            actions.SelectedIndex = index;
            int checkindex = actions.SelectedIndex - 1;
            if (checkindex < 0)
                checkindex = 0;
            int lastslidepos = actionlist[checkindex].slideaction.pos;
            int lastpanpos = actionlist[checkindex].panaction.pos;
            int lasttiltpos = actionlist[checkindex].tiltaction.pos;
            int lastrotatepos = actionlist[checkindex].rotateaction.pos;
            // Distances are absolute values; direction comes only from the target positions sent
            // below.
            int slidemove = Math.Abs(actionlist[actions.SelectedIndex].slideaction.pos - lastslidepos);
            int speed = (int)actionlist[actions.SelectedIndex].slideaction.speed;
            int accel = (int)actionlist[actions.SelectedIndex].slideaction.accel;
            int deccel = (int)actionlist[actions.SelectedIndex].slideaction.deccel;
            int panmove = Math.Abs(actionlist[actions.SelectedIndex].panaction.pos - lastpanpos);
            int tiltmove = Math.Abs(actionlist[actions.SelectedIndex].tiltaction.pos - lasttiltpos);
            int rotatemove = Math.Abs(actionlist[actions.SelectedIndex].rotateaction.pos - lastrotatepos);

            SlideAccel.Value = actionlist[actions.SelectedIndex].slideaction.accel;
            SlideDeccel.Value = actionlist[actions.SelectedIndex].slideaction.deccel;
            SlideSpeed.Value = actionlist[actions.SelectedIndex].slideaction.speed;
            Slide.Value = actionlist[actions.SelectedIndex].slideaction.pos;

            // With sync on, each other axis gets the slide's speed and ramps, scaled by its travel
            // over the slide's travel. For example, if the slide moves 2000 at speed 1000 and
            // accel 500, and pan moves 500, pan speed is 1000 * 500 / 2000 = 250 and pan accel is
            // 125. Integer division truncates.
            if (syncmoves.Checked)
            {
                if (actions.SelectedIndex != 0 && slidemove != 0)
                {
                    PanAccel.Value = (accel * panmove) / slidemove;
                    PanDeccel.Value = (deccel * panmove) / slidemove;
                    PanSpeed.Value = (speed * panmove) / slidemove;
                    Pan.Value = actionlist[actions.SelectedIndex].panaction.pos;

                    TiltAccel.Value = (accel * tiltmove) / slidemove;
                    TiltDeccel.Value = (deccel * tiltmove) / slidemove;
                    TiltSpeed.Value = (speed * tiltmove) / slidemove;
                    Tilt.Value = actionlist[actions.SelectedIndex].tiltaction.pos;
                    
                    RotateAccel.Value = (accel * rotatemove) / slidemove;
                    RotateDeccel.Value = (deccel * rotatemove) / slidemove;
                    RotateSpeed.Value = (speed * rotatemove) / slidemove;
                    Rotate.Value = actionlist[actions.SelectedIndex].rotateaction.pos;
                }
                else
                {
                    // On the first keyframe, or when the slide stays put, there is no slide move
                    // to scale from, so the synced axes get 0 for speed and both ramps.
                    PanAccel.Value = 0;
                    PanDeccel.Value = 0;
                    PanSpeed.Value = 0;
                    Pan.Value = actionlist[actions.SelectedIndex].panaction.pos;

                    TiltAccel.Value = 0;
                    TiltDeccel.Value = 0;
                    TiltSpeed.Value = 0;
                    Tilt.Value = actionlist[actions.SelectedIndex].tiltaction.pos;

                    RotateAccel.Value = 0;
                    RotateDeccel.Value = 0;
                    RotateSpeed.Value = 0;
                    Rotate.Value = actionlist[actions.SelectedIndex].rotateaction.pos;
            }
            }
            else
            {
                // Without sync, each axis uses its own stored speed and ramps.
                PanAccel.Value = actionlist[actions.SelectedIndex].panaction.accel;
                PanDeccel.Value = actionlist[actions.SelectedIndex].panaction.deccel;
                PanSpeed.Value = actionlist[actions.SelectedIndex].panaction.speed;
                Pan.Value = actionlist[actions.SelectedIndex].panaction.pos;

                TiltAccel.Value = actionlist[actions.SelectedIndex].tiltaction.accel;
                TiltDeccel.Value = actionlist[actions.SelectedIndex].tiltaction.deccel;
                TiltSpeed.Value = actionlist[actions.SelectedIndex].tiltaction.speed;
                Tilt.Value = actionlist[actions.SelectedIndex].tiltaction.pos;

                RotateAccel.Value = actionlist[actions.SelectedIndex].rotateaction.accel;
                RotateDeccel.Value = actionlist[actions.SelectedIndex].rotateaction.deccel;
                RotateSpeed.Value = actionlist[actions.SelectedIndex].rotateaction.speed;
                Rotate.Value = actionlist[actions.SelectedIndex].rotateaction.pos;
            }
            
            // Setting the sliders above fires ValueChanged, not Scroll, so the moves are sent
            // here. They go only to channels that are not Disabled, using the values now in the
            // controls.
            if (SlideChannel.SelectedIndex > 0)
                move(SlideChannel.SelectedIndex, SlideAccel.Value, SlideSpeed.Value,
                SlideDeccel.Value, Slide.Value, immediate);
            if (PanChannel.SelectedIndex > 0)
                move(PanChannel.SelectedIndex, PanAccel.Value, PanSpeed.Value,
                PanDeccel.Value, Pan.Value, immediate);
            if (TiltChannel.SelectedIndex > 0)
                move(TiltChannel.SelectedIndex, TiltAccel.Value, TiltSpeed.Value,
                TiltDeccel.Value, Tilt.Value, immediate);
            if (RotateChannel.SelectedIndex > 0)
                move(RotateChannel.SelectedIndex, RotateAccel.Value, RotateSpeed.Value,
                RotateDeccel.Value, Rotate.Value, immediate);
        }

        /// <summary>
        /// Double-clicking a keyframe moves to it immediately, through the same path the sequence
        /// uses.
        /// </summary>
        private void actions_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (actions.SelectedIndex < 0)
                return;

            ActionMove(actions.SelectedIndex,1);
        }

        /// <summary>
        /// Cancels the sequence and stops capture and recording. On each open controller it then
        /// sets both motors' duty to 0 and closes the controller, and the handler sleeps one second
        /// before closing continues.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            bw.CancelAsync();

            if (FinalVideo != null)
            {
                if (FinalVideo.IsRunning == true)
                {
                    FinalVideo.SignalToStop();
                    FinalVideo.WaitForStop();
                }
                if (FileWriter.IsOpen)
                    FileWriter.Close();
            }

            foreach (Roboclaw rc in roboclaws)
            {
                if (rc.IsOpen())
                {
                    rc.M1Duty(0);
                    rc.M2Duty(0);
                    rc.Close();
                }
            }
            Thread.Sleep(1000);
        }
        /// <summary>
        /// Starts the sequence, or cancels it when the button reads Stop. Both buttons show Stop
        /// while the sequence runs, and bw_Completed restores their text.
        /// </summary>
        private void RunSequence_Click(object sender, EventArgs e)
        {
            if (RunSequence.Text != "Stop")
            {
                RunSequence.Text = "Stop";
                Record.Text = "Stop";
                bw.RunWorkerAsync();
            }
            else
            {
                bw.CancelAsync();
            }
        }

        /// <summary>
        /// Starts a recorded run: a running preview is stopped, the camera is reopened at its first
        /// listed resolution, and the file is opened at that frame size with 60 fps and a 5,000,000
        /// bit rate. The sequence worker then starts; clicking while the button reads Stop cancels
        /// it, and bw_Completed closes the file.
        /// </summary>
        private void Record_Click(object sender, EventArgs e)
        {
            if (Record.Text != "Stop")
            {
            if (saveVideo.ShowDialog() == DialogResult.OK)
            {
                // Here EnableCamera_Click takes its stop branch, which closes any open writer and
                // clears FinalVideo before the new device is created.
                if (FinalVideo != null)
                    EnableCamera_Click(sender, e);
                Record.Text = "Stop";
                RunSequence.Text = "Stop";
                FinalVideo = new VideoCaptureDevice(VideoCaptureDevices[Cameras.SelectedIndex].MonikerString);
                    FinalVideo.VideoResolution = FinalVideo.VideoCapabilities[0];
                    FinalVideo.NewFrame +=
                    new NewFrameEventHandler(FinalVideo_NewFrame);
                    FileWriter.Open(saveVideo.FileName, FinalVideo.VideoResolution.FrameSize.Width, FinalVideo.VideoResolution.FrameSize.Height, 60, VideoCodec.Default, 5*1000*1000);
                    StartTick = DateTime.Now.Ticks;
                    FinalVideo.Start();
                EnableCamera.Text = "Disable";


                    bw.RunWorkerAsync();
                }
            }
            else
            {
                bw.CancelAsync();
            }
        }
        /// <summary>
        /// Runs on the UI thread. State 0 asks for the current keyframe to be sent with immediate
        /// 0; any other state is a poll whose UserState carries the worker's keyframe index.
        /// </summary>
        private void bw_Update(object o, ProgressChangedEventArgs e)
        {
            int state = e.ProgressPercentage;
            if (state == 0)
            {
                ActionMove(actionindex, 0);
            }
            else
            {
                // Any enabled axis that reports 1 keeps moving at 1.
                int moving = 0;
                if (slideenabled == true)
                    moving = moving | ismoving(SlideChannel.SelectedIndex);
                if (panenabled == true)
                    moving = moving | ismoving(PanChannel.SelectedIndex);
                if (tiltenabled == true)
                    moving = moving | ismoving(TiltChannel.SelectedIndex);
                if (rotateenabled == true)
                    moving = moving | ismoving(RotateChannel.SelectedIndex);
                // Polls left over from the previous keyframe are ignored.
                // actionactive is cleared only when every enabled axis reports idle. The worker
                // then advances to the next keyframe.
                if (moving == 0 && (int)e.UserState == actionindex)
                    actionactive = false;
            }
        }
        /// <summary>
        /// Runs after the worker ends, whether it was cancelled or reached the end of the list. It
        /// stops capture and recording as disabling the camera does, then restores both button
        /// labels.
        /// </summary>
        private void bw_Completed(object sender, RunWorkerCompletedEventArgs e)
        {
            if (FinalVideo != null)
            {
                if (FinalVideo.IsRunning == true)
                {
                    FinalVideo.SignalToStop();
                    FinalVideo.WaitForStop();
                }
                if (FileWriter.IsOpen)
                    FileWriter.Close();
                FinalVideo = null;
                Camera.BackgroundImage = null;
                EnableCamera.Text = "Enable";
            }
            RunSequence.Text = "Run";
            Record.Text = "Record";
        }

        /// <summary>
        /// Runs on the worker thread and touches no controls. For each keyframe it asks the UI to
        /// send it, then polls every 10 ms until bw_Update clears actionactive, checking for
        /// cancellation on each pass; an empty list ends at once.
        /// </summary>
        public void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            for (int i = 0; i < actionlist.Count; i++)
            {
                actionindex = i;
                actionactive = true;
                // actionactive is raised before the move is requested, so the loop below waits
                // until a poll tagged with this index finds every enabled axis idle.
                bw.ReportProgress(0);
                do
                {
                    // Each poll is tagged with i so that bw_Update can match it against
                    // actionindex.
                    bw.ReportProgress(1, i);
                    if (bw.CancellationPending == true)
                        return;
                    Thread.Sleep(10);
                } while (actionactive == true);
            }
        }

        /// <summary>
        /// Keeps the read-only position box in step with the slider, including changes made by code
        /// such as ActionMove and the mid-range start.
        /// </summary>
        private void Slide_ValueChanged(object sender, EventArgs e)
        {
            SlidePos.Text = Slide.Value.ToString();
        }

        private void Pan_ValueChanged(object sender, EventArgs e)
        {
            PanPos.Text = Pan.Value.ToString();
        }

        private void Tilt_ValueChanged(object sender, EventArgs e)
        {
            TiltPos.Text = Tilt.Value.ToString();
        }

        private void Rotate_ValueChanged(object sender, EventArgs e)
        {
            RotatePos.Text = Rotate.Value.ToString();
        }

        /// <summary>
        /// While sync is on, the pan, tilt and rotate inputs are disabled because ActionMove
        /// overwrites them from the slide's values; unchecking re-enables them for manual entry.
        /// </summary>
        private void syncmoves_CheckedChanged(object sender, EventArgs e)
        {
            if (syncmoves.Checked == true)
            {
                PanSpeed.Enabled = false;
                PanAccel.Enabled = false;
                PanDeccel.Enabled = false;
                TiltSpeed.Enabled = false;
                TiltAccel.Enabled = false;
                TiltDeccel.Enabled = false;
                RotateSpeed.Enabled = false;
                RotateAccel.Enabled = false;
                RotateDeccel.Enabled = false;

            }
            else
            {
            PanSpeed.Enabled = true;
            PanAccel.Enabled = true;
            PanDeccel.Enabled = true;
            TiltSpeed.Enabled = true;
            TiltAccel.Enabled = true;
            TiltDeccel.Enabled = true;
            RotateSpeed.Enabled = true;
            RotateAccel.Enabled = true;
            RotateDeccel.Enabled = true;
        }
    }
    }
}
