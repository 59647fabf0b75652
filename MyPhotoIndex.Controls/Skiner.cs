/*
 * Holds fixed colours for gradient backgrounds and tree view nodes, reached through one shared
 * instance. Each property returns the same named colour on every call.
 */
using System.Drawing;

namespace MyPhotoIndex.Controls {
    class Skiner {

        /// <summary>
        /// Created once when the type is initialised; Default always returns this same instance.
        /// </summary>
        static Skiner m_instance = new Skiner();

        public static Skiner Default {
            get {
                return m_instance;
            }
        }

        public Color BackColorGradiantColor1 {
            get {
                return Color.LightSteelBlue;
            }
        }

        public Color BackColorGradiantColor2 {
            get {
                return Color.LightCyan;
            }
        }

        public Color TreeViewSelectedColor {
            get {
                return Color.Yellow;
            }
        }

        public Color TreeViewChildColor {
            get {
                return Color.Linen;
            }
        }
    }
}
