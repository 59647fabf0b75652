/*
 * Video player control: start and stop playback, place it by Rectangle, and attach a
 * caller-defined Tag.
 */
using System.Windows.Forms;
using System.Drawing;

namespace MyPhotoIndex.Interfaces.Imaging
{
    public interface IVideoPlayer
    {
        void Play();
        void Stop();

        Rectangle Position 
        {
            get;
            set;
        }
        object Tag { get; set;}
    }
}
