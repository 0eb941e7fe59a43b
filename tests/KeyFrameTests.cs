/*
 * Checks the keyframe list: how adding, updating, deleting and clearing change the entries in the
 * actions list box, and that a saved sequence file loads back to the same entries. Entries are
 * compared as the list box displays them, through GetItemText, so the form's own formatting is
 * what gets tested.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CameraControl.Tests
{
    public class KeyFrameTests
    {
        static string[] Names(Form1 form)
        {
            ListBox actions = form.Get<ListBox>("actions");
            return actions.Items.Cast<object>().Select(actions.GetItemText).ToArray();
        }

        [Fact]
        public void AddUpdateDeleteAndClearEditTheKeyFrames()
        {
            using (Form1 form = Rig.Start())
            {
                foreach (string axis in new[] { "Slide", "Pan", "Tilt", "Rotate" })
                    form.Axis(axis, 1, speed: 10, accel: 20, deccel: 30);
                ListBox actions = form.Get<ListBox>("actions");
                form.AddKeyFrame(100, 200, 300, 400);
                form.AddKeyFrame(500, 600, 700, 800);
                // With entry 0 selected, the next keyframe goes in right after it, at index 1,
                // instead of at the end.
                actions.SelectedIndex = 0;
                form.Axis("Pan", 1, speed: 11, accel: 21, deccel: 31);
                form.AddKeyFrame(1, 2, 3, 4);
                Assert.Equal(new[] { "Slide: 100 Pan: 200 Tilt: 300 Rotate: 400", "Slide: 1 Pan: 2 Tilt: 3 Rotate: 4", "Slide: 500 Pan: 600 Tilt: 700 Rotate: 800" }, Names(form));
                Form1.action added = ((System.Collections.Generic.List<Form1.action>)form.Field("actionlist"))[1];
                // The inserted keyframe keeps each axis's speed, accel and deccel as they stood
                // when it was added: 10, 20 and 30 for the slide, and the pan's newer 11, 21 and
                // 31.
                Assert.Equal(new uint[] { 10, 20, 30, 11, 21, 31 }, new[] { added.slideaction.speed, added.slideaction.accel, added.slideaction.deccel, added.panaction.speed, added.panaction.accel, added.panaction.deccel });
                Assert.True(form.Get<Button>("DeleteSelected").Enabled);

                actions.SelectedIndex = 2;
                form.Get<TrackBar>("Tilt").Value = 9;
                // Update writes all four sliders into the selected entry, not only the one that
                // changed: entry 2 was 500/600/700/800 and becomes 1/2/9/4, the values of the last
                // keyframe added with Tilt set to 9.
                form.Get<Button>("UpdateBtn").PerformClick();
                Assert.Equal("Slide: 1 Pan: 2 Tilt: 9 Rotate: 4", Names(form)[2]);

                actions.SelectedIndex = 0;
                form.Get<Button>("DeleteSelected").PerformClick();
                Assert.Equal(new[] { "Slide: 1 Pan: 2 Tilt: 3 Rotate: 4", "Slide: 1 Pan: 2 Tilt: 9 Rotate: 4" }, Names(form));

                form.Get<Button>("Clear").PerformClick();
                Assert.Empty(Names(form));
                form.Close();
            }
        }

        [Fact]
        public void SaveWritesACtlFileThatLoadBringsBack()
        {
            string folder = Path.Combine(Path.GetTempPath(), "CameraControl.Tests.Sequence");
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            Directory.CreateDirectory(folder);
            string[] saved;
            using (Form1 form = Rig.Start())
            {
                form.Axis("Slide", 1, speed: 10);
                form.AddKeyFrame(100, 0);
                form.AddKeyFrame(200, 0);
                saved = Names(form);
                Rig.AnswerFile(form, Path.Combine(folder, "seq"));
                form.Get<Button>("SaveSequence").PerformClick();
                form.Close();
            }
            string file = Path.Combine(folder, "seq.ctl");
            // The saved file is XML whose root element is ArrayOfAction.
            Assert.Contains("<ArrayOfAction", File.ReadAllText(file));

            using (Form1 form = Rig.Start())
            {
                // With no file given, Load must leave the empty list as it is.
                Rig.AnswerFile(form, null);
                form.Get<Button>("LoadSequence").PerformClick();
                Assert.Empty(Names(form));
                Rig.AnswerFile(form, file);
                form.Get<Button>("LoadSequence").PerformClick();
                Assert.Equal(saved, Names(form));
                // Delete is enabled once a loaded sequence fills the list.
                Assert.True(form.Get<Button>("DeleteSelected").Enabled);
                form.Close();
            }
        }
    }
}
