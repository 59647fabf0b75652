namespace MyPhotoIndex.UpdateCheckServiceProxy {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Web.Services;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="UpdateServiceSoap", Namespace="http://photoupdates.example/updates/")]
    public partial class UpdateService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback ChaeckForUpdatesOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public UpdateService() {
            this.Url = "https://update.photoupdates.example/Updateservice.asmx";
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event ChaeckForUpdatesCompletedEventHandler ChaeckForUpdatesCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://photoupdates.example/updates/ChaeckForUpdates", RequestNamespace="http://photoupdates.example/updates/", ResponseNamespace="http://photoupdates.example/updates/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public UpdateInfo[] ChaeckForUpdates(ProductVersionInfo[] productsVersionInfo) {
            object[] results = this.Invoke("ChaeckForUpdates", new object[] {
                        productsVersionInfo});
            return ((UpdateInfo[])(results[0]));
        }
        
        /// <remarks/>
        public void ChaeckForUpdatesAsync(ProductVersionInfo[] productsVersionInfo) {
            this.ChaeckForUpdatesAsync(productsVersionInfo, null);
        }
        
        /// <remarks/>
        public void ChaeckForUpdatesAsync(ProductVersionInfo[] productsVersionInfo, object userState) {
            if ((this.ChaeckForUpdatesOperationCompleted == null)) {
                this.ChaeckForUpdatesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnChaeckForUpdatesOperationCompleted);
            }
            this.InvokeAsync("ChaeckForUpdates", new object[] {
                        productsVersionInfo}, this.ChaeckForUpdatesOperationCompleted, userState);
        }
        
        private void OnChaeckForUpdatesOperationCompleted(object arg) {
            if ((this.ChaeckForUpdatesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ChaeckForUpdatesCompleted(this, new ChaeckForUpdatesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://photoupdates.example/updates/")]
    public partial class ProductVersionInfo {
        
        private string productIdField;
        
        private string installationIdField;
        
        private string versionField;
        
        /// <remarks/>
        public string ProductId {
            get {
                return this.productIdField;
            }
            set {
                this.productIdField = value;
            }
        }
        
        /// <remarks/>
        public string InstallationId {
            get {
                return this.installationIdField;
            }
            set {
                this.installationIdField = value;
            }
        }
        
        /// <remarks/>
        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://photoupdates.example/updates/")]
    public partial class UpdateInfo {
        
        private bool updateAvailableField;
        
        private bool versionIsBetaField;
        
        private string newVersionField;
        
        private string downloadUrlField;
        
        private string vesionDocumentationUrlField;
        
        /// <remarks/>
        public bool UpdateAvailable {
            get {
                return this.updateAvailableField;
            }
            set {
                this.updateAvailableField = value;
            }
        }
        
        /// <remarks/>
        public bool VersionIsBeta {
            get {
                return this.versionIsBetaField;
            }
            set {
                this.versionIsBetaField = value;
            }
        }
        
        /// <remarks/>
        public string NewVersion {
            get {
                return this.newVersionField;
            }
            set {
                this.newVersionField = value;
            }
        }
        
        /// <remarks/>
        public string DownloadUrl {
            get {
                return this.downloadUrlField;
            }
            set {
                this.downloadUrlField = value;
            }
        }
        
        /// <remarks/>
        public string VesionDocumentationUrl {
            get {
                return this.vesionDocumentationUrlField;
            }
            set {
                this.vesionDocumentationUrlField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    public delegate void ChaeckForUpdatesCompletedEventHandler(object sender, ChaeckForUpdatesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ChaeckForUpdatesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ChaeckForUpdatesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public UpdateInfo[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((UpdateInfo[])(this.results[0]));
            }
        }
    }
}
