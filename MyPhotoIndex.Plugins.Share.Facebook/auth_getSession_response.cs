#pragma warning disable 1591

using System.Xml.Serialization;


/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://api.facebook.com/1.0/", IsNullable=false)]
public partial class auth_getSession_response {
    
    private string session_keyField;
    
    private string uidField;
    
    private string expiresField;
    
    private string secretField;
    
    /// <remarks/>
    public string session_key {
        get {
            return this.session_keyField;
        }
        set {
            this.session_keyField = value;
        }
    }
    
    /// <remarks/>
    public string uid {
        get {
            return this.uidField;
        }
        set {
            this.uidField = value;
        }
    }
    
    /// <remarks/>
    public string expires {
        get {
            return this.expiresField;
        }
        set {
            this.expiresField = value;
        }
    }
    
    /// <remarks/>
    public string secret {
        get {
            return this.secretField;
        }
        set {
            this.secretField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
[System.Xml.Serialization.XmlRootAttribute(Namespace="http://api.facebook.com/1.0/", IsNullable=false)]
public partial class NewDataSet {
    
    private auth_getSession_response[] itemsField;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("auth_getSession_response")]
    public auth_getSession_response[] Items {
        get {
            return this.itemsField;
        }
        set {
            this.itemsField = value;
        }
    }
}

#pragma warning restore 1591
