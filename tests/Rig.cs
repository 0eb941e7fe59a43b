using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CameraControl.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CameraControl.Tests
{
    /// <summary>
    /// Starts the real Form1 on the stand-ins, reads what the motors were told, and answers the
    /// dialogs that the program opens.
    /// </summary>
    static class Rig
    {
        static StringWriter told;
        static readonly string home = Path.Combine(Path.GetTempPath(), "CameraControl.Tests");

        static Rig()
        {
            // The settings go to a folder of the tests' own.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
        }

        /// <summary>
        /// Opens Form1 as a user's start would, with the stand-in ports and cameras given: with no
        /// saved settings when fresh, else with those that the last start saved.
        /// </summary>
        public static Form1 Start(string ports = "SIM1,SIM2", int cameras = 1, bool fresh = true)
        {
            if (fresh && Directory.Exists(home))
                Directory.Delete(home, true);
            Environment.SetEnvironmentVariable("ROBOCLAW_PORTS", ports);
            Environment.SetEnvironmentVariable("CAMERA_COUNT", cameras.ToString());
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Settings.Default.Reload();
            Form1 form = new Form1();
            form.Show();
            Application.DoEvents();
            told = new StringWriter();
            Console.SetOut(told);
            return form;
        }

        /// <summary>
        /// Chooses an axis's controller channel and types its row's speed and ramps.
        /// </summary>
        public static void Axis(this Form form, string axis, int channel, int speed = 0, int accel = 0, int deccel = 0)
        {
            form.Get<ComboBox>(axis + "Channel").SelectedIndex = channel;
            form.Get<NumericUpDown>(axis + "Speed").Value = speed;
            form.Get<NumericUpDown>(axis + "Accel").Value = accel;
            form.Get<NumericUpDown>(axis + "Deccel").Value = deccel;
        }

        /// <summary>
        /// Sets the sliders and adds a keyframe with the Add button.
        /// </summary>
        public static void AddKeyFrame(this Form form, int slide, int pan, int tilt = 0, int rotate = 0)
        {
            form.Get<TrackBar>("Slide").Value = slide;
            form.Get<TrackBar>("Pan").Value = pan;
            form.Get<TrackBar>("Tilt").Value = tilt;
            form.Get<TrackBar>("Rotate").Value = rotate;
            form.Get<Button>("AddKeyFrame").PerformClick();
        }

        public static T Get<T>(this Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        public static object Field(this object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        /// <summary>
        /// Raises a control's event as the user's gesture would (OnScroll, OnMouseDoubleClick, ...).
        /// </summary>
        public static void Raise(this Control control, string method, EventArgs e)
        {
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }

        /// <summary>
        /// The lines that the stand-in controllers printed since the last call.
        /// </summary>
        public static string[] Told()
        {
            string[] lines = told.ToString().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            told.GetStringBuilder().Clear();
            return lines;
        }

        /// <summary>
        /// Runs the UI until the condition holds; false when it has not within the time given.
        /// </summary>
        public static bool Until(Func<bool> condition, int milliseconds = 5000)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (!condition())
            {
                if (clock.ElapsedMilliseconds > milliseconds)
                    return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>
        /// Answers the next dialog that opens over the form: a timer started before the click finds it
        /// in Application.OpenForms and hands it to answer.
        /// </summary>
        public static void Answer(Form owner, Action<Form> answer)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != owner && f.Visible);
                if (dialog == null)
                    return;
                timer.Stop();
                answer(dialog);
            };
            timer.Start();
        }

        /// <summary>
        /// Types a file name into a file dialog and accepts it, or cancels it when fileName is null.
        /// </summary>
        public static void AnswerFile(Form owner, string fileName)
        {
            Answer(owner, dialog =>
            {
                if (fileName == null)
                {
                    dialog.CancelButton.PerformClick();
                    return;
                }
                ComboBox name = Controls(dialog).OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                name.Text = fileName;
                dialog.AcceptButton.PerformClick();
            });
        }

        /// <summary>
        /// What ffprobe reads of a video file, decoding every frame: width, height, frames read and
        /// duration, as "name=value" lines.
        /// </summary>
        public static string Probe(string file)
        {
            ProcessStartInfo start = new ProcessStartInfo("ffprobe", "-v error -count_frames -select_streams v:0 -show_entries stream=width,height,nb_read_frames:format=duration -of default=noprint_wrappers=1 \"" + file + "\"");
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            using (Process ffprobe = Process.Start(start))
            {
                string read = ffprobe.StandardOutput.ReadToEnd();
                ffprobe.WaitForExit();
                return read;
            }
        }

        static System.Collections.Generic.IEnumerable<Control> Controls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control inner in Controls(c))
                    yield return inner;
            }
        }
    }
}
