/*
 * Carries a page change to handlers of PageNumberChangedEventHandler: the page now selected and
 * the page before it. Both values can also be set after construction.
 */
using System;
using System.Windows.Forms;

namespace MyPhotoIndex.Controls {
    public delegate void PageNumberChangedEventHandler(object sender, PageNumberChangedEventArgs e);

    public class PageNumberChangedEventArgs : EventArgs {
        private int m_pageNumber;
        private int m_pageNumberBefore;

        /// <summary>
        /// The new page comes first, then the previous one.
        /// </summary>
        public PageNumberChangedEventArgs(int pageNumber, int pageNumberBefore) {
            m_pageNumber = pageNumber;
            m_pageNumberBefore = pageNumberBefore;
        }

        public int PageNumber {
            get {
                return m_pageNumber;
            }
            set {
                m_pageNumber = value;
            }
        }

        public int PageNumberBefore {
            get {
                return m_pageNumberBefore;
            }
            set {
                m_pageNumberBefore = value;
            }
        }
    }
}
