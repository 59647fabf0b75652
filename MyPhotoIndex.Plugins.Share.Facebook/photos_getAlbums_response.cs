#pragma warning disable 1591

using System.Xml.Serialization;


/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://api.facebook.com/1.0/", IsNullable=false)]
public partial class photos_getAlbums_response {
    
    private photos_getAlbums_responseAlbum[] albumField;
    
    private string listField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("album")]
    public photos_getAlbums_responseAlbum[] album {
        get {
            return this.albumField;
        }
        set {
            this.albumField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string list {
        get {
            return this.listField;
        }
        set {
            this.listField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public partial class photos_getAlbums_responseAlbum {
    
    private string aidField;
    
    private string cover_pidField;
    
    private string ownerField;
    
    private string nameField;
    
    private string createdField;
    
    private string modifiedField;
    
    private string descriptionField;
    
    private string locationField;
    
    private string linkField;
    
    private string sizeField;
    
    /// <remarks/>
    public string aid {
        get {
            return this.aidField;
        }
        set {
            this.aidField = value;
        }
    }
    
    /// <remarks/>
    public string cover_pid {
        get {
            return this.cover_pidField;
        }
        set {
            this.cover_pidField = value;
        }
    }
    
    /// <remarks/>
    public string owner {
        get {
            return this.ownerField;
        }
        set {
            this.ownerField = value;
        }
    }
    
    /// <remarks/>
    public string name {
        get {
            return this.nameField;
        }
        set {
            this.nameField = value;
        }
    }
    
    /// <remarks/>
    public string created {
        get {
            return this.createdField;
        }
        set {
            this.createdField = value;
        }
    }
    
    /// <remarks/>
    public string modified {
        get {
            return this.modifiedField;
        }
        set {
            this.modifiedField = value;
        }
    }
    
    /// <remarks/>
    public string description {
        get {
            return this.descriptionField;
        }
        set {
            this.descriptionField = value;
        }
    }
    
    /// <remarks/>
    public string location {
        get {
            return this.locationField;
        }
        set {
            this.locationField = value;
        }
    }
    
    /// <remarks/>
    public string link {
        get {
            return this.linkField;
        }
        set {
            this.linkField = value;
        }
    }
    
    /// <remarks/>
    public string size {
        get {
            return this.sizeField;
        }
        set {
            this.sizeField = value;
        }
    }
}

#pragma warning restore 1591
