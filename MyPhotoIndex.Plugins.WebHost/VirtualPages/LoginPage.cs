/*
 * Serves the login page. LoadPage handles a posted form by passing userName and password to
 * Authentication.Authenticate, which sets the cookie. On success it redirects to the src query
 * value, but only when that value stays on the same scheme, host and port; otherwise it redirects
 * to "/". RenderPage writes a logo row and a centred post form whose field names are the ones
 * LoadPage reads. Any exception in LoadPage is caught and discarded.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using System.Web;
using System.Web.UI;
using System.Drawing.Imaging;
using System.Drawing;
using System.Reflection;
using MyPhotoIndex.Interfaces;
using System.Resources;
using MyPhotoIndex.Interfaces.Tagging;
using MyPhotoIndex.ImageBank;
using MyPhotoIndex.Utilities;
using MyPhotoIndex.Interfaces.Searching;
using System.Web.UI.WebControls;
using System.Linq.Expressions;

namespace MyPhotoIndex.Plugins.WebHost.VirtualPages
{
    public class LoginPage : VirtualPage
    {
        /// <summary>
        /// Returns a new blank page; no state is copied from this instance.
        /// </summary>
        public override VirtualPage Clone()
        {
            return new LoginPage();
        }

        public override void LoadPage()
        {
            // Any exception from authentication, URI parsing or the redirect is caught by the
            // empty catch below, and no redirect is made.
            try
            {
                // At least two form fields counts as a login attempt. The rendered form posts
                // three: userName, password and submit.
                if (FormVars.Count >= 2)
                {
                    string userName = FormVars["userName"];
                    string password = FormVars["password"];

                    bool success = Security.Authentication.Authenticate(Response, userName, password);

                    if (success)
                    {
                        // src names the page to return to after logging in. It is decoded here
                        // once more with HttpUtility.UrlDecode.
                        string redirectUrl = Request.QueryString["src"];
                        redirectUrl = HttpUtility.UrlDecode(redirectUrl);

                        // Only to an address of this host: anyone can write the link that carries src.
                        Uri redirectUri = new Uri(Request.Url, redirectUrl);
                        Response.Redirect(redirectUri.GetLeftPart(UriPartial.Authority) == Request.Url.GetLeftPart(UriPartial.Authority) ? redirectUri.AbsoluteUri : "/");
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The three-column table puts 50% cells on either side of a fixed 380px cell to centre the
        /// form. Empty cells in the other rows keep three columns in each row.
        /// </summary>
        public override void RenderPage(HtmlTextWriter writer)
        {
            //styles
            writer.AddAttribute(HtmlTextWriterAttribute.Rel, "stylesheet");
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "text/css");
            writer.AddAttribute(HtmlTextWriterAttribute.Href, "/skin/skin.css");
            writer.RenderBeginTag(HtmlTextWriterTag.Link);
            writer.RenderEndTag();

            writer.AddAttribute(HtmlTextWriterAttribute.Class, "loginPageMainTable");
            writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "100%");
            writer.RenderBeginTag(HtmlTextWriterTag.Table);

            //Logo
            writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "100px");
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "logoCell");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.RenderBeginTag(HtmlTextWriterTag.Span);
            // AddAttribute applies to the next RenderBeginTag, so the id "logo" lands on this div,
            // not on the enclosing span.
            writer.AddAttribute(HtmlTextWriterAttribute.Id, "logo");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            writer.RenderEndTag();
            writer.RenderEndTag();

            writer.RenderBeginTag(HtmlTextWriterTag.Span);
            writer.AddAttribute(HtmlTextWriterAttribute.Id, "logoText");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            // Write emits raw text, so the <br> is sent as markup.
            writer.Write("My Photo Index<br>");
            writer.AddAttribute(HtmlTextWriterAttribute.Id, "logoVersionString");
            writer.RenderBeginTag(HtmlTextWriterTag.Font);
            // This is the version of the entry assembly, the host application, not of this plugin.
            string versionString = System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString();
            writer.Write(versionString);
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderEndTag();

            writer.RenderEndTag();

            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.RenderEndTag();

            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.RenderEndTag();

            writer.RenderEndTag();

            //Login form
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);

            // Two 50% side cells around the fixed 380px form cell absorb the remaining width.
            writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "50%");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write("&nbsp;");
            writer.RenderEndTag();

            writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "380px");
            writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "300px");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            RenderLoginForm(writer);
            writer.RenderEndTag();

            writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "50%");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.Write("&nbsp;");
            writer.RenderEndTag();

            writer.RenderEndTag();

            writer.RenderBeginTag(HtmlTextWriterTag.Tr);

            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.RenderEndTag();

            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.RenderEndTag();

            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.RenderEndTag();

            writer.RenderEndTag();

            writer.RenderEndTag(); //table

            // The script sits after the table, so the input with id "userName" from
            // RenderInputField already exists when the script runs.
            writer.Write("<script type=\"text/javascript\" language=\"JavaScript\">");
            writer.Write("document.getElementById('userName').focus();");
            writer.Write("</script>");
        }

        private void RenderLoginForm(HtmlTextWriter writer)
        {
            writer.AddStyleAttribute(HtmlTextWriterStyle.VerticalAlign, "top");
            writer.AddStyleAttribute(HtmlTextWriterStyle.TextAlign, "center");
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "loginForm");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);

            writer.AddAttribute(HtmlTextWriterAttribute.Id, "loginForm");
            // With no action attribute, the form posts to the current URL, query string included,
            // so src reaches LoadPage.
            writer.AddAttribute("method", "post");
            writer.RenderBeginTag(HtmlTextWriterTag.Form);

            writer.RenderBeginTag(HtmlTextWriterTag.Table);

            writer.RenderBeginTag(HtmlTextWriterTag.Tr);

            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            // Tab indexes 1 and 2 put the user name before the password. A maxlength of 16 limits
            // both inputs in the browser.
            RenderInputField(writer, "userName", 1, 16, "User Name *", "", false);
            writer.RenderEndTag();

            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.RenderEndTag();

            writer.RenderEndTag();

            writer.RenderBeginTag(HtmlTextWriterTag.Tr);

            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            RenderInputField(writer, "password", 2, 16, "Password *", "", true);
            writer.RenderEndTag();

            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.RenderEndTag();

            writer.RenderEndTag();

            writer.RenderBeginTag(HtmlTextWriterTag.Tr);

            writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
            writer.AddStyleAttribute(HtmlTextWriterStyle.TextAlign, "right");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "submit");
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "button");
            // Because this input has a name, its value is posted too, which makes the third form
            // field.
            writer.AddAttribute(HtmlTextWriterAttribute.Name, "submit");
            writer.AddAttribute(HtmlTextWriterAttribute.Value, "Login");
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();

            writer.RenderEndTag();

            writer.RenderEndTag(); //tr

            writer.RenderEndTag(); //table

            writer.RenderEndTag(); //form

            writer.RenderEndTag(); //div
        }

        /// <summary>
        /// Writes a label, an input and an explanation div. The label's for attribute matches the
        /// input's id, and each field gets an empty error span with id fieldName + "Error", e.g.
        /// "passwordError". description and explain are written unencoded, and the explain div is
        /// written even when empty.
        /// </summary>
        private void RenderInputField(HtmlTextWriter writer, string fieldName, int tabIndex, int maxLength, string description, string explain, bool isPassword)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "field");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);

            writer.AddAttribute(HtmlTextWriterAttribute.For, fieldName);
            writer.RenderBeginTag(HtmlTextWriterTag.Label);
            writer.Write(description);
            writer.AddAttribute(HtmlTextWriterAttribute.Id, fieldName + "Error");
            writer.AddAttribute(HtmlTextWriterAttribute.Class, "error");
            writer.RenderBeginTag(HtmlTextWriterTag.Span);
            writer.RenderEndTag();
            writer.RenderEndTag();

            // isPassword switches only the input type, which masks what the user types; the posted
            // value is plain form data either way.
            writer.AddAttribute(HtmlTextWriterAttribute.Type, isPassword ? "password" : "text");
            writer.AddAttribute(HtmlTextWriterAttribute.Id, fieldName);
            writer.AddAttribute(HtmlTextWriterAttribute.Name, fieldName);
            writer.AddAttribute(HtmlTextWriterAttribute.Tabindex, tabIndex.ToString());
            writer.AddAttribute(HtmlTextWriterAttribute.Maxlength, maxLength.ToString());
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();

            writer.AddAttribute(HtmlTextWriterAttribute.Class, "explain");
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            writer.Write(explain);
            writer.RenderEndTag();

            writer.RenderEndTag(); //div
        }
    }
}
