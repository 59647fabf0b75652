#pragma warning disable 1591

using System.Xml.Serialization;


/// <remarks/>
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://api.facebook.com/1.0/", IsNullable = false)]
public partial class photos_createAlbum_response
{

    /// <summary>
    /// Filled by XmlSerializer, whose root element must be in the namespace named in XmlRoot, or
    /// deserializing fails.
    /// </summary>
    private string aidField;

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
}

#pragma warning restore 1591
