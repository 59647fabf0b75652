/*
 * Holds the user name and expiration carried inside the encrypted login cookie. Its public
 * parameterless constructor and read/write properties let XmlSerializer write and read it.
 */
using System;

namespace MyPhotoIndex.Plugins.WebHost.Security
{
    [Serializable]
    public class AuthCookieValue
    {
        #region Private data

        private string m_userName;
        private DateTime m_expiration;

        #endregion

        #region Constructors

        public AuthCookieValue()
        {
        }

        #endregion

        #region Public properties

        public string UserName
        {
            get { return m_userName; }
            set { m_userName = value; }
        }

        public DateTime Expiration
        {
            get { return m_expiration; }
            set { m_expiration = value; }
        }

        #endregion
    }
}
