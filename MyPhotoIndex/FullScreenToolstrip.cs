using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;

using MyPhotoIndex.Interfaces.Plugins;
using MyPhotoIndex.Plugins;

namespace MyPhotoIndex
{
    /// <summary>
    /// Tool window over the full screen view (its owner): the slide show's effect, interval,
    /// start and stop, and the zoom of the picture with its percent.
    /// </summary>
    public partial class FullScreenToolstrip : Form
    {
        /// <summary>
        /// Index of SlideShowEffect_Reandom in the effect list; SlideShowEffect_None is at 0 and
        /// the effect plug-ins follow.
        /// </summary>
        private const int RANDOM_EFFECT_INDEX = 1;

        private Random m_random = new Random();

        public FullScreenToolstrip()
        {
            InitializeComponent();

            effectComboBox.Items.Add(MyPhotoIndex.Resources.Resources.SlideShowEffect_None);
            effectComboBox.Items.Add(MyPhotoIndex.Resources.Resources.SlideShowEffect_Reandom);
            foreach (ISlideShowEffectPlugin effect in Manager.GetPlugins<ISlideShowEffectPlugin>())
            {
                effectComboBox.Items.Add(effect);
            }
            effectComboBox.SelectedIndex = 0;
            intervalComboBox.SelectedItem = 5;

            ClientSize = toolStrip1.PreferredSize;
        }

        /// <summary>
        /// The effect the next picture comes in with: null for none, one of the loaded effects
        /// picked anew each time for random.
        /// </summary>
        public ISlideShowEffectPlugin Effect
        {
            get
            {
                if (effectComboBox.SelectedIndex == RANDOM_EFFECT_INDEX)
                {
                    ReadOnlyCollection<ISlideShowEffectPlugin> effects = Manager.GetPlugins<ISlideShowEffectPlugin>();
                    if (effects.Count == 0)
                    {
                        return null;
                    }
                    return effects[m_random.Next(effects.Count)];
                }
                return effectComboBox.SelectedItem as ISlideShowEffectPlugin;
            }
        }

        public int ImageZoomPercent
        {
            set { zoomLabel.Text = value + "%"; }
        }

        /// <summary>
        /// The slide show reached the last picture.
        /// </summary>
        public void SlideShowEnded()
        {
            slideShowButton.Checked = false;
        }

        private FullScreenForm FullScreen
        {
            get { return (FullScreenForm)Owner; }
        }

        private void slideShowButton_CheckedChanged(object sender, EventArgs e)
        {
            if (slideShowButton.Checked)
            {
                FullScreen.StartSlideShow((int)intervalComboBox.SelectedItem);
            }
            else
            {
                FullScreen.StopSlideShow();
            }
        }

        private void zoomInButton_Click(object sender, EventArgs e)
        {
            FullScreen.ZoomIn();
        }

        private void zoomOutButton_Click(object sender, EventArgs e)
        {
            FullScreen.ZoomOut();
        }

        private void fitScreenButton_Click(object sender, EventArgs e)
        {
            FullScreen.FitScreen();
        }

        private void actualSizeButton_Click(object sender, EventArgs e)
        {
            FullScreen.UseActualSize();
        }
    }
}
