/*
 * Drives the form through its camera and recording features, with two cameras or none and with
 * controllers on SIM1 and SIM2, and probes the video files it writes. Each test builds a form with
 * Rig.Start, reads private state through Field to check devices and frames, and closes the form
 * before disposing it. Rig.Until is asserted true for conditions that must come to hold, and is
 * given a condition of false with a time to act as a plain pause.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AForge.Video.DirectShow;
using AForge.Video.FFMPEG;
using RoboclawClassLib;
using Xunit;

namespace CameraControl.Tests
{
    public class CameraTests
    {
        /// <summary>
        /// Deletes and recreates the shared temp folder, so a probe can only find a take that the
        /// current test wrote.
        /// </summary>
        static string Folder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "CameraControl.Tests.Video");
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            Directory.CreateDirectory(folder);
            return folder;
        }

        static string[] Texts(Form1 form, params string[] buttons)
        {
            return buttons.Select(b => form.Get<Button>(b).Text).ToArray();
        }

        [Fact]
        public void NoCameraGreysEnableAndRecordAndTheChosenCameraIsRemembered()
        {
            // With zero cameras the list holds a single placeholder entry and both camera buttons
            // stay disabled.
            using (Form1 form = Rig.Start("", 0))
            {
                Assert.Equal(new[] { "No Cameras Found" }, form.Get<ComboBox>("Cameras").Items.Cast<string>());
                Assert.False(form.Get<Button>("EnableCamera").Enabled || form.Get<Button>("Record").Enabled);
                form.Close();
            }
            using (Form1 form = Rig.Start("", 2))
            {
                form.Get<ComboBox>("Cameras").SelectedIndex = 1;
                form.Close();
            }
            // Only this start passes fresh: false, and it must come up on index 1, the camera
            // picked before the previous form closed.
            using (Form1 form = Rig.Start("", 2, fresh: false))
            {
                Assert.Equal(1, form.Get<ComboBox>("Cameras").SelectedIndex);
                form.Close();
            }
        }

        [Fact]
        public void EnableShowsLiveFramesAndDisableStopsThem()
        {
            using (Form1 form = Rig.Start("", 2))
            {
                PictureBox camera = form.Get<PictureBox>("Camera");
                Button enable = form.Get<Button>("EnableCamera");
                Thread ui = Thread.CurrentThread;
                bool offUi = false;
                // Notes whether BackgroundImageChanged ever fires on a thread other than the
                // test's own, which is the form's UI thread.
                camera.BackgroundImageChanged += delegate { offUi |= Thread.CurrentThread != ui; };
                enable.PerformClick();
                Assert.Equal("Disable", enable.Text);
                Image first = null;
                Bitmap written = null;
                // Waits for a first shown frame and a first copy in the video field, then for both
                // of them to be replaced by later ones.
                Assert.True(Rig.Until(() => (first = camera.BackgroundImage) != null && (written = (Bitmap)form.Field("video")) != null));
                Assert.True(Rig.Until(() => camera.BackgroundImage != first && form.Field("video") != written));
                // Frames are shown on the UI thread, and each copy of a frame is released once the
                // next one takes its place.
                Assert.False(offUi);
                // Reading Width on a disposed GDI+ image throws ArgumentException, which is how
                // these two lines see that the replaced frames were released.
                Assert.Throws<ArgumentException>(() => first.Width);
                Assert.Throws<ArgumentException>(() => written.Width);
                // 640x480 is the only capability that the camera stub offers.
                Assert.Equal(new Size(640, 480), camera.BackgroundImage.Size);
                enable.PerformClick();
                Assert.Equal("Enable", enable.Text);
                // The 200 ms pause gives any frame already on its way time to arrive, and the
                // picture must still end up empty.
                Rig.Until(() => false, 200);
                Assert.Null(camera.BackgroundImage);
                form.Close();
            }
        }

        [Fact]
        public void RecordWritesTheCameraWhileTheSequenceRunsAndStopEndsBoth()
        {
            string folder = Folder();
            using (Form1 form = Rig.Start())
            {
                // The slide starts at 0 in the controller stub, so at speed 1000 each 1000-count
                // move takes 1000/1000 = 1 s.
                form.Axis("Slide", 1, speed: 1000);
                form.AddKeyFrame(1000, 0);
                form.AddKeyFrame(2000, 0);
                Button record = form.Get<Button>("Record");
                form.Get<Button>("EnableCamera").PerformClick();
                // Kept so the test can see that Record stopped this preview device instead of
                // leaving it running.
                VideoCaptureDevice preview = (VideoCaptureDevice)form.Field("FinalVideo");
                // The name is given without an extension, and the take is then looked for as
                // take1.avi.
                Rig.AnswerFile(form, Path.Combine(folder, "take1"));
                record.PerformClick();
                Assert.Equal(new[] { "Stop", "Stop", "Disable" }, Texts(form, "Record", "RunSequence", "EnableCamera"));
                Assert.False(preview.IsRunning);
                // Record goes back to its own label once the sequence ends, and by then the other
                // two buttons are back and the camera field is cleared.
                Assert.True(Rig.Until(() => record.Text == "Record", 10000));
                Assert.Equal(new[] { "Record", "Run", "Enable" }, Texts(form, "Record", "RunSequence", "EnableCamera"));
                Assert.Null(form.Field("FinalVideo"));
                string probe = Rig.Probe(Path.Combine(folder, "take1.avi"));
                Assert.StartsWith("width=640\nheight=480\n", probe);
                // The duration is the text after the probe's last '=', parsed with the invariant
                // culture so that its decimal point reads the same on any locale.
                double duration = double.Parse(probe.Split('=').Last(), CultureInfo.InvariantCulture);
                // The slide's two moves take a second each.
                Assert.InRange(duration, 1.9, 2.8);

                // Stop during the first keyframe's move.
                Rig.AnswerFile(form, Path.Combine(folder, "take2"));
                record.PerformClick();
                Rig.Until(() => false, 500);
                // Stopped half a second into a 1 s move, the file must still be complete enough to
                // probe.
                record.PerformClick();
                Assert.True(Rig.Until(() => record.Text == "Record"));
                Assert.Equal(new[] { "Record", "Run", "Enable" }, Texts(form, "Record", "RunSequence", "EnableCamera"));
                Assert.StartsWith("width=640\nheight=480\n", Rig.Probe(Path.Combine(folder, "take2.avi")));

                // Disable during a recording finishes the file. The sequence goes on, with the
                // preview back if asked for, until Stop.
                Rig.AnswerFile(form, Path.Combine(folder, "take4"));
                record.PerformClick();
                Rig.Until(() => false, 500);
                Button enable = form.Get<Button>("EnableCamera");
                // Disabling the camera in mid-recording must close the writer at once, before the
                // sequence ends.
                enable.PerformClick();
                Assert.False(((VideoFileWriter)form.Field("FileWriter")).IsOpen);
                Assert.StartsWith("width=640\nheight=480\n", Rig.Probe(Path.Combine(folder, "take4.avi")));
                // Enabling again brings the preview back while the sequence is still running, and
                // Record then stops both.
                enable.PerformClick();
                Rig.Until(() => false, 300);
                Assert.True(((VideoCaptureDevice)form.Field("FinalVideo")).IsRunning);
                record.PerformClick();
                Assert.True(Rig.Until(() => record.Text == "Record"));
                form.Close();
            }
        }

        [Fact]
        public void CloseStopsEveryMotorAndClosesControllersCameraAndFile()
        {
            string folder = Folder();
            using (Form1 form = Rig.Start())
            {
                // At speed 100 the move to 1000 takes 10 s, so the slide is still moving when the
                // form closes half a second in.
                form.Axis("Slide", 1, speed: 100);
                form.AddKeyFrame(1000, 0);
                Rig.AnswerFile(form, Path.Combine(folder, "take3"));
                form.Get<Button>("Record").PerformClick();
                Rig.Until(() => false, 500);
                VideoCaptureDevice camera = (VideoCaptureDevice)form.Field("FinalVideo");
                VideoFileWriter writer = (VideoFileWriter)form.Field("FileWriter");
                List<Roboclaw> controllers = (List<Roboclaw>)form.Field("roboclaws");
                // Discards the lines gathered so far, so the next call sees only what closing the
                // form sends.
                Rig.Told();
                form.Close();
                // Closing sends Duty 0 to both motors of each controller, in port order and then
                // motor order; the controller stub runs Duty 0 as speed 0, which stops the motor.
                Assert.Equal(new[] { "SIM1 (128) M1 Duty 0", "SIM1 (128) M2 Duty 0", "SIM2 (128) M1 Duty 0", "SIM2 (128) M2 Duty 0" }, Rig.Told());
                Assert.All(controllers, c => Assert.False(c.IsOpen()));
                Assert.False(camera.IsRunning || writer.IsOpen);
                // The recording that closing cut short must still be a readable 640x480 file.
                Assert.StartsWith("width=640\nheight=480\n", Rig.Probe(Path.Combine(folder, "take3.avi")));
            }
        }
    }
}
