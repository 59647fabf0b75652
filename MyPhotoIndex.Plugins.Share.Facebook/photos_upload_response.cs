using System;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml.Serialization;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://api.facebook.com/1.0/", IsNullable = false)]
public partial class photos_upload_response
{

    private string pidField;

    private string aidField;

    private string ownerField;

    private string srcField;

    private string src_bigField;

    private string src_smallField;

    private string linkField;

    private string captionField;

    private string createdField;

    /// <remarks/>
    public string pid
    {
        get
        {
            return this.pidField;
        }
        set
        {
            this.pidField = value;
        }
    }

    /// <remarks/>
    public string aid
    {
        get
        {
            return this.aidField;
        }
        set
        {
            this.aidField = value;
        }
    }

    /// <remarks/>
    public string owner
    {
        get
        {
            return this.ownerField;
        }
        set
        {
            this.ownerField = value;
        }
    }

    /// <remarks/>
    public string src
    {
        get
        {
            return this.srcField;
        }
        set
        {
            this.srcField = value;
        }
    }

    /// <remarks/>
    public string src_big
    {
        get
        {
            return this.src_bigField;
        }
        set
        {
            this.src_bigField = value;
        }
    }

    /// <remarks/>
    public string src_small
    {
        get
        {
            return this.src_smallField;
        }
        set
        {
            this.src_smallField = value;
        }
    }

    /// <remarks/>
    public string link
    {
        get
        {
            return this.linkField;
        }
        set
        {
            this.linkField = value;
        }
    }

    /// <remarks/>
    public string caption
    {
        get
        {
            return this.captionField;
        }
        set
        {
            this.captionField = value;
        }
    }

    /// <remarks/>
    public string created
    {
        get
        {
            return this.createdField;
        }
        set
        {
            this.createdField = value;
        }
    }
}
