/*
 * Checks how the form drives the motors, through the lines the Roboclaw stub prints for each
 * command: port, address, motor and command. The expected lines map the channels to controllers
 * and motors: 1 and 2 are M1 and M2 on SIM1, 3 and 4 are M1 and M2 on SIM2, and 0 sends nothing.
 * Rig.Told is called to drain the lines before a step, so an assertion sees only that step's
 * commands. Jog, home and go-to send with buffer=1, while running the sequence sends with
 * buffer=0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace CameraControl.Tests
{
    public class MotionTests
    {
        [Fact]
        public void ChosenChannelGivesItsRangeAndJogMovesOnlyThatMotorAtOnce()
        {
            using (Form1 form = Rig.Start())
            {
                TrackBar tilt = form.Get<TrackBar>("Tilt");
                // Channel 3 is M1 on SIM2, whose range in the stub is 0 to 20000, and after
                // channel 0 the slider still spans that range.
                form.Axis("Tilt", 3);
                Assert.Equal(new[] { 0, 20000 }, new[] { tilt.Minimum, tilt.Maximum });
                form.Axis("Tilt", 0);
                Assert.Equal(new[] { 0, 20000 }, new[] { tilt.Minimum, tilt.Maximum });
                tilt.Value = 300;
                tilt.Raise("OnScroll", EventArgs.Empty);
                // On channel 0 a scroll sends no command.
                Assert.Empty(Rig.Told());

                // Channel 4 is M2 on SIM2, with a range of 0 to 10000, and the jog carries this
                // axis's own speed, accel and deccel.
                form.Axis("Tilt", 4, speed: 700, accel: 800, deccel: 900);
                Assert.Equal(new[] { 0, 10000 }, new[] { tilt.Minimum, tilt.Maximum });
                tilt.Value = 1234;
                tilt.Raise("OnScroll", EventArgs.Empty);
                Assert.Equal(new[] { "SIM2 (128) M2 SpeedAccelDeccelPosition accel=800 speed=700 deccel=900 position=1234 buffer=1" }, Rig.Told());
                Assert.Equal("1234", form.Get<TextBox>("TiltPos").Text);
                form.Close();
            }
        }

        [Fact]
        public void HomeRunsTheSlideBackUntilOkThenReturnsToTheSlider()
        {
            using (Form1 form = Rig.Start())
            {
                // CH1 is M1 (QPPS 4000), CH2 is M2 (QPPS 2000).
                foreach (int channel in new[] { 1, 2 })
                {
                    string motor = "SIM1 (128) M" + channel;
                    form.Axis("Slide", channel);
                    form.Get<TrackBar>("Slide").Value = 1500;
                    string[] whileOpen = null;
                    Rig.Answer(form, box =>
                    {
                        whileOpen = Rig.Told();
                        box.AcceptButton.PerformClick();
                    });
                    form.Get<Button>("Home").PerformClick();
                    // While the message box is open, Home has sent only a backward run at a
                    // quarter of the motor's QPPS: 4000/4 = 1000 for M1 and 2000/4 = 500 for M2.
                    Assert.Equal(new[] { motor + " Speed " + (channel == 1 ? -1000 : -500) }, whileOpen);
                    // Once the box is accepted, the motor goes back to the slider's 1500 with zero
                    // accel, speed and deccel; the stub runs a speed of 0 at full QPPS.
                    Assert.Equal(new[] { motor + " SpeedAccelDeccelPosition accel=0 speed=0 deccel=0 position=1500 buffer=1" }, Rig.Told());
                }
                form.Close();
            }
        }

        [Fact]
        public void GoToKeyFrameMovesEveryEnabledAxisAndSyncScalesToTheSlide()
        {
            using (Form1 form = Rig.Start())
            {
                form.Axis("Slide", 1, speed: 1000, accel: 3000, deccel: 4000);
                form.Axis("Pan", 2, speed: 111, accel: 222, deccel: 333);
                form.Axis("Tilt", 3, speed: 444, accel: 555, deccel: 666);
                form.AddKeyFrame(0, 0);
                form.AddKeyFrame(2000, 500, 1000);
                Rig.Told();
                ListBox actions = form.Get<ListBox>("actions");
                // A double click goes to the selected keyframe, here the last one added, with one
                // move for each axis that has a channel, in slide, pan, tilt order; Rotate has no
                // channel and gets none.
                actions.Raise("OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 10, 20, 0));
                Assert.Equal(new[]
                {
                    "SIM1 (128) M1 SpeedAccelDeccelPosition accel=3000 speed=1000 deccel=4000 position=2000 buffer=1",
                    "SIM1 (128) M2 SpeedAccelDeccelPosition accel=222 speed=111 deccel=333 position=500 buffer=1",
                    "SIM2 (128) M1 SpeedAccelDeccelPosition accel=555 speed=444 deccel=666 position=1000 buffer=1",
                }, Rig.Told());

                form.Get<CheckBox>("syncmoves").Checked = true;
                // With sync on, the samples checked here show each non-slide axis's own speed,
                // accel and deccel controls disabled.
                Assert.False(form.Get<NumericUpDown>("PanSpeed").Enabled || form.Get<NumericUpDown>("TiltAccel").Enabled || form.Get<NumericUpDown>("RotateDeccel").Enabled);
                actions.Raise("OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 10, 20, 0));
                // The slide moves 0 to 2000 at 1000, which takes 2 s. Pan's 500 counts then give
                // speed 500/2 = 250 and tilt's 1000 give 500, and accel and deccel follow the
                // slide's ratios of 3 and 4 to its speed: 750 and 1000 for pan, 1500 and 2000 for
                // tilt.
                Assert.Equal(new[]
                {
                    "SIM1 (128) M1 SpeedAccelDeccelPosition accel=3000 speed=1000 deccel=4000 position=2000 buffer=1",
                    "SIM1 (128) M2 SpeedAccelDeccelPosition accel=750 speed=250 deccel=1000 position=500 buffer=1",
                    "SIM2 (128) M1 SpeedAccelDeccelPosition accel=1500 speed=500 deccel=2000 position=1000 buffer=1",
                }, Rig.Told());
                // The first keyframe, and one whose slide stays where the previous one left it, have
                // no slide move to scale from: the synced axes get 0.
                actions.SelectedIndex = 0;
                actions.Raise("OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 10, 20, 0));
                Assert.Equal("SIM1 (128) M2 SpeedAccelDeccelPosition accel=0 speed=0 deccel=0 position=0 buffer=1", Rig.Told()[1]);
                // Inserted after the selected first keyframe, this one keeps the slide at 0, the
                // same as the keyframe before it.
                form.AddKeyFrame(0, 800);
                actions.Raise("OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 10, 20, 0));
                Assert.Equal("SIM1 (128) M2 SpeedAccelDeccelPosition accel=0 speed=0 deccel=0 position=800 buffer=1", Rig.Told()[1]);
                form.Close();
            }
        }

        [Fact]
        public void RunSendsEachKeyFrameBufferedOnlyOnceEveryAxisIsIdleAndStopCancels()
        {
            using (Form1 form = Rig.Start())
            {
                // The slide needs 0.1 s for each keyframe, the pan 0.3 s.
                form.Axis("Slide", 1, speed: 4000);
                form.Axis("Pan", 2, speed: 1000);
                form.AddKeyFrame(400, 300);
                form.AddKeyFrame(800, 600);
                form.AddKeyFrame(1200, 900);
                Rig.Told();
                Button run = form.Get<Button>("RunSequence");
                run.PerformClick();
                Assert.Equal(new[] { "Stop", "Stop" }, new[] { run.Text, form.Get<Button>("Record").Text });
                List<long> times = new List<long>();
                List<string> sent = new List<string>();
                Stopwatch clock = Stopwatch.StartNew();
                Assert.True(Rig.Until(() =>
                {
                    foreach (string line in Rig.Told())
                    {
                        times.Add(clock.ElapsedMilliseconds);
                        sent.Add(line);
                    }
                    return run.Text == "Run";
                }));
                // All six lines carry buffer=0 and each axis's own speed, with accel and deccel
                // left at 0.
                IEnumerable<string> keyFrames = new[] { 400, 300, 800, 600, 1200, 900 }.Select((p, i) =>
                    "SIM1 (128) M" + (i % 2 + 1) + " SpeedAccelDeccelPosition accel=0 speed=" + (i % 2 == 0 ? 4000 : 1000) + " deccel=0 position=" + p + " buffer=0");
                Assert.Equal(keyFrames, sent);
                Assert.True(times[2] - times[0] >= 280 && times[4] - times[2] >= 280, string.Join(" ", times));

                // Polls slower than the worker's 10 ms, as over a slow serial link, queue up: the
                // ones left over from a keyframe must not end the next one.
                ProgressChangedEventHandler slowPoll = (s, e) => Thread.Sleep(15);
                form.bw.ProgressChanged += slowPoll;
                sent.Clear();
                run.PerformClick();
                Assert.True(Rig.Until(() =>
                {
                    sent.AddRange(Rig.Told());
                    return run.Text == "Run";
                }, 10000));
                // Even with polls backed up, the run must send the same six lines, none of them
                // repeated or early.
                Assert.Equal(keyFrames, sent);
                form.bw.ProgressChanged -= slowPoll;

                // Stop during the first keyframe's move: no other keyframe is sent.
                form.Get<Button>("Clear").PerformClick();
                // At speed 100 the slide needs 10 s for its first move, so Stop comes well before
                // the second keyframe could be due.
                form.Axis("Slide", 1, speed: 100);
                form.AddKeyFrame(1000, 900);
                form.AddKeyFrame(0, 0);
                run.PerformClick();
                Assert.True(Rig.Until(() => Rig.Told().Length > 0));
                run.PerformClick();
                Assert.True(Rig.Until(() => run.Text == "Run"));
                // The 300 ms pause gives time for any further keyframe to show up before the check
                // that none did.
                Rig.Until(() => false, 300);
                Assert.Empty(Rig.Told());
                form.Close();
            }
        }
    }
}
