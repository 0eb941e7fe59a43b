/*
 * Drives Form1 through three starts that share one settings folder, run in this order because each
 * later start reads what the earlier one left saved. The first start is fresh and checks the
 * camera list and the channel lists, then picks channels. The second reloads those picks and
 * checks the slider ranges. The third drops SIM2 to see what becomes of a channel that pointed at
 * it.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CameraControl.Tests
{
    public class StartTests
    {
        static readonly string[] Axes = { "Slide", "Pan", "Tilt", "Rotate" };

        [Fact]
        public void StartListsControllersAndCamerasAndCentresSliders()
        {
            using (Form1 form = Rig.Start("SIM1,SIM2", 2))
            {
                Assert.Equal(new[] { "Camera 1", "Camera 2" }, form.Get<ComboBox>("Cameras").Items.Cast<string>());
                Assert.Equal(0, form.Get<ComboBox>("Cameras").SelectedIndex);
                Assert.True(form.Get<Button>("EnableCamera").Enabled);
                string[] channels = { "Disabled", "SIM1 (128) (CH1)", "SIM1 (128) (CH2)", "SIM2 (128) (CH1)", "SIM2 (128) (CH2)" };
                foreach (string axis in Axes)
                    Assert.Equal(channels, form.Get<ComboBox>(axis + "Channel").Items.Cast<string>());
                Assert.All(Axes, a => Assert.Equal(0, form.Get<ComboBox>(a + "Channel").SelectedIndex));
                // Channels chosen now come back at the next start, with their motors' ranges.
                form.Get<ComboBox>("SlideChannel").SelectedIndex = 1;
                form.Get<ComboBox>("PanChannel").SelectedIndex = 4;
                form.Close();
            }
            using (Form1 form = Rig.Start("SIM1,SIM2", 2, fresh: false))
            {
                Assert.Equal(new[] { 1, 4, 0, 0 }, Axes.Select(a => form.Get<ComboBox>(a + "Channel").SelectedIndex));
                TrackBar slide = form.Get<TrackBar>("Slide"), pan = form.Get<TrackBar>("Pan"), tilt = form.Get<TrackBar>("Tilt");
                Assert.Equal(new[] { 0, 20000, 10000 }, new[] { slide.Minimum, slide.Maximum, slide.Value });
                Assert.Equal(new[] { 0, 10000, 5000 }, new[] { pan.Minimum, pan.Maximum, pan.Value });
                // Tilt has no channel, so its slider's range collapses to zero.
                Assert.Equal(new[] { 0, 0, 0 }, new[] { tilt.Minimum, tilt.Maximum, tilt.Value });
                Assert.Equal("10000", form.Get<TextBox>("SlidePos").Text);
                form.Close();
            }
            // A saved channel that no controller answers for any more leaves Disabled chosen.
            using (Form1 form = Rig.Start("SIM1", 2, fresh: false))
            {
                // Slide keeps index 1 (SIM1 CH1), while Pan's saved index 4 was SIM2 CH2, which
                // this start no longer lists.
                Assert.Equal(new[] { 1, 0, 0, 0 }, Axes.Select(a => form.Get<ComboBox>(a + "Channel").SelectedIndex));
                form.Close();
            }
        }
    }
}
