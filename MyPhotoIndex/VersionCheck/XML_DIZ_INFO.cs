namespace MyPhotoIndex.VersionCheck {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class XML_DIZ_INFO {
        
        private object[] itemsField;
        
        [System.Xml.Serialization.XmlElementAttribute("Company_Info", typeof(XML_DIZ_INFOCompany_Info), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("MASTER_PAD_VERSION_INFO", typeof(XML_DIZ_INFOMASTER_PAD_VERSION_INFO), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("Permissions", typeof(XML_DIZ_INFOPermissions), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("Program_Descriptions", typeof(XML_DIZ_INFOProgram_DescriptionsEnglish[]), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("Program_Info", typeof(XML_DIZ_INFOProgram_Info), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlElementAttribute("Web_Info", typeof(XML_DIZ_INFOWeb_Info), Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class XML_DIZ_INFOCompany_Info {
        
        private string company_NameField;

        private string address_1Field;

        private string address_2Field;

        private string city_TownField;

        private string state_ProvinceField;

        private string zip_Postal_CodeField;

        private string countryField;

        private string company_WebSite_URLField;

        private XML_DIZ_INFOCompany_InfoContact_Info[] contact_InfoField;

        private XML_DIZ_INFOCompany_InfoSupport_Info[] support_InfoField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Company_Name {
            get {
                return this.company_NameField;
            }
            set {
                this.company_NameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Address_1 {
            get {
                return this.address_1Field;
            }
            set {
                this.address_1Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Address_2 {
            get {
                return this.address_2Field;
            }
            set {
                this.address_2Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string City_Town {
            get {
                return this.city_TownField;
            }
            set {
                this.city_TownField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string State_Province {
            get {
                return this.state_ProvinceField;
            }
            set {
                this.state_ProvinceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Zip_Postal_Code {
            get {
                return this.zip_Postal_CodeField;
            }
            set {
                this.zip_Postal_CodeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Company_WebSite_URL {
            get {
                return this.company_WebSite_URLField;
            }
            set {
                this.company_WebSite_URLField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Contact_Info", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public XML_DIZ_INFOCompany_InfoContact_Info[] Contact_Info {
            get {
                return this.contact_InfoField;
            }
            set {
                this.contact_InfoField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Support_Info", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public XML_DIZ_INFOCompany_InfoSupport_Info[] Support_Info {
            get {
                return this.support_InfoField;
            }
            set {
                this.support_InfoField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class XML_DIZ_INFOCompany_InfoContact_Info {
        
        private string author_First_NameField;

        private string author_Last_NameField;

        private string author_EmailField;

        private string contact_First_NameField;

        private string contact_Last_NameField;

        private string contact_EmailField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Author_First_Name {
            get {
                return this.author_First_NameField;
            }
            set {
                this.author_First_NameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Author_Last_Name {
            get {
                return this.author_Last_NameField;
            }
            set {
                this.author_Last_NameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Author_Email {
            get {
                return this.author_EmailField;
            }
            set {
                this.author_EmailField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Contact_First_Name {
            get {
                return this.contact_First_NameField;
            }
            set {
                this.contact_First_NameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Contact_Last_Name {
            get {
                return this.contact_Last_NameField;
            }
            set {
                this.contact_Last_NameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Contact_Email {
            get {
                return this.contact_EmailField;
            }
            set {
                this.contact_EmailField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class XML_DIZ_INFOCompany_InfoSupport_Info {
        
        private string sales_EmailField;

        private string support_EmailField;

        private string general_EmailField;

        private string sales_PhoneField;

        private string support_PhoneField;

        private string general_PhoneField;

        private string fax_PhoneField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Sales_Email {
            get {
                return this.sales_EmailField;
            }
            set {
                this.sales_EmailField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Support_Email {
            get {
                return this.support_EmailField;
            }
            set {
                this.support_EmailField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string General_Email {
            get {
                return this.general_EmailField;
            }
            set {
                this.general_EmailField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Sales_Phone {
            get {
                return this.sales_PhoneField;
            }
            set {
                this.sales_PhoneField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Support_Phone {
            get {
                return this.support_PhoneField;
            }
            set {
                this.support_PhoneField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string General_Phone {
            get {
                return this.general_PhoneField;
            }
            set {
                this.general_PhoneField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Fax_Phone {
            get {
                return this.fax_PhoneField;
            }
            set {
                this.fax_PhoneField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class XML_DIZ_INFOMASTER_PAD_VERSION_INFO {
        
        private string mASTER_PAD_VERSIONField;

        private string mASTER_PAD_EDITORField;

        private string mASTER_PAD_INFOField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MASTER_PAD_VERSION {
            get {
                return this.mASTER_PAD_VERSIONField;
            }
            set {
                this.mASTER_PAD_VERSIONField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MASTER_PAD_EDITOR {
            get {
                return this.mASTER_PAD_EDITORField;
            }
            set {
                this.mASTER_PAD_EDITORField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string MASTER_PAD_INFO {
            get {
                return this.mASTER_PAD_INFOField;
            }
            set {
                this.mASTER_PAD_INFOField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class XML_DIZ_INFOPermissions {
        
        private string distribution_PermissionsField;

        private string eULAField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Distribution_Permissions {
            get {
                return this.distribution_PermissionsField;
            }
            set {
                this.distribution_PermissionsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string EULA {
            get {
                return this.eULAField;
            }
            set {
                this.eULAField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class XML_DIZ_INFOProgram_DescriptionsEnglish {
        
        private string keywordsField;

        private string char_Desc_45Field;

        private string char_Desc_80Field;

        private string char_Desc_250Field;

        private string char_Desc_450Field;

        private string char_Desc_2000Field;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Keywords {
            get {
                return this.keywordsField;
            }
            set {
                this.keywordsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Char_Desc_45 {
            get {
                return this.char_Desc_45Field;
            }
            set {
                this.char_Desc_45Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Char_Desc_80 {
            get {
                return this.char_Desc_80Field;
            }
            set {
                this.char_Desc_80Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Char_Desc_250 {
            get {
                return this.char_Desc_250Field;
            }
            set {
                this.char_Desc_250Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Char_Desc_450 {
            get {
                return this.char_Desc_450Field;
            }
            set {
                this.char_Desc_450Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Char_Desc_2000 {
            get {
                return this.char_Desc_2000Field;
            }
            set {
                this.char_Desc_2000Field = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class XML_DIZ_INFOProgram_Info {
        
        private string program_NameField;

        private string program_VersionField;

        private string program_Release_MonthField;

        private string program_Release_DayField;

        private string program_Release_YearField;

        private string program_Cost_DollarsField;

        private string program_Cost_Other_CodeField;

        private string program_Cost_OtherField;

        private string program_TypeField;

        private string program_Release_StatusField;

        private string program_Install_SupportField;

        private string program_OS_SupportField;

        private string program_LanguageField;

        private string program_Change_InfoField;

        private string program_Specific_CategoryField;

        private string program_Category_ClassField;

        private string program_System_RequirementsField;

        private XML_DIZ_INFOProgram_InfoFile_Info[] file_InfoField;

        private XML_DIZ_INFOProgram_InfoExpire_Info[] expire_InfoField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Program_Name {
            get {
                return this.program_NameField;
            }
            set {
                this.program_NameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Program_Version {
            get {
                return this.program_VersionField;
            }
            set {
                this.program_VersionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Program_Release_Month {
            get {
                return this.program_Release_MonthField;
            }
            set {
                this.program_Release_MonthField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Program_Release_Day {
            get {
                return this.program_Release_DayField;
            }
            set {
                this.program_Release_DayField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Program_Release_Year {
            get {
                return this.program_Release_YearField;
            }
            set {
                this.program_Release_YearField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Program_Cost_Dollars {
            get {
                return this.program_Cost_DollarsField;
            }
            set {
                this.program_Cost_DollarsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Program_Cost_Other_Code {
            get {
                return this.program_Cost_Other_CodeField;
            }
            set {
                this.program_Cost_Other_CodeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Program_Cost_Other {
            get {
                return this.program_Cost_OtherField;
            }
            set {
                this.program_Cost_OtherField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Program_Type {
            get {
                return this.program_TypeField;
            }
            set {
                this.program_TypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Program_Release_Status {
            get {
                return this.program_Release_StatusField;
            }
            set {
                this.program_Release_StatusField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Program_Install_Support {
            get {
                return this.program_Install_SupportField;
            }
            set {
                this.program_Install_SupportField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Program_OS_Support {
            get {
                return this.program_OS_SupportField;
            }
            set {
                this.program_OS_SupportField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Program_Language {
            get {
                return this.program_LanguageField;
            }
            set {
                this.program_LanguageField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Program_Change_Info {
            get {
                return this.program_Change_InfoField;
            }
            set {
                this.program_Change_InfoField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Program_Specific_Category {
            get {
                return this.program_Specific_CategoryField;
            }
            set {
                this.program_Specific_CategoryField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Program_Category_Class {
            get {
                return this.program_Category_ClassField;
            }
            set {
                this.program_Category_ClassField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Program_System_Requirements {
            get {
                return this.program_System_RequirementsField;
            }
            set {
                this.program_System_RequirementsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("File_Info", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public XML_DIZ_INFOProgram_InfoFile_Info[] File_Info {
            get {
                return this.file_InfoField;
            }
            set {
                this.file_InfoField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Expire_Info", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public XML_DIZ_INFOProgram_InfoExpire_Info[] Expire_Info {
            get {
                return this.expire_InfoField;
            }
            set {
                this.expire_InfoField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class XML_DIZ_INFOProgram_InfoFile_Info {
        
        private string file_Size_BytesField;

        private string file_Size_KField;

        private string file_Size_MBField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string File_Size_Bytes {
            get {
                return this.file_Size_BytesField;
            }
            set {
                this.file_Size_BytesField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string File_Size_K {
            get {
                return this.file_Size_KField;
            }
            set {
                this.file_Size_KField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string File_Size_MB {
            get {
                return this.file_Size_MBField;
            }
            set {
                this.file_Size_MBField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class XML_DIZ_INFOProgram_InfoExpire_Info {
        
        private string has_Expire_InfoField;

        private string expire_CountField;

        private string expire_Based_OnField;

        private string expire_Other_InfoField;

        private string expire_MonthField;

        private string expire_DayField;

        private string expire_YearField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Has_Expire_Info {
            get {
                return this.has_Expire_InfoField;
            }
            set {
                this.has_Expire_InfoField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Expire_Count {
            get {
                return this.expire_CountField;
            }
            set {
                this.expire_CountField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Expire_Based_On {
            get {
                return this.expire_Based_OnField;
            }
            set {
                this.expire_Based_OnField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Expire_Other_Info {
            get {
                return this.expire_Other_InfoField;
            }
            set {
                this.expire_Other_InfoField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Expire_Month {
            get {
                return this.expire_MonthField;
            }
            set {
                this.expire_MonthField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Expire_Day {
            get {
                return this.expire_DayField;
            }
            set {
                this.expire_DayField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Expire_Year {
            get {
                return this.expire_YearField;
            }
            set {
                this.expire_YearField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class XML_DIZ_INFOWeb_Info {
        
        private XML_DIZ_INFOWeb_InfoApplication_URLs[] application_URLsField;

        private XML_DIZ_INFOWeb_InfoDownload_URLs[] download_URLsField;

        [System.Xml.Serialization.XmlElementAttribute("Application_URLs", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public XML_DIZ_INFOWeb_InfoApplication_URLs[] Application_URLs {
            get {
                return this.application_URLsField;
            }
            set {
                this.application_URLsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Download_URLs", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public XML_DIZ_INFOWeb_InfoDownload_URLs[] Download_URLs {
            get {
                return this.download_URLsField;
            }
            set {
                this.download_URLsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class XML_DIZ_INFOWeb_InfoApplication_URLs {
        
        private string application_Info_URLField;

        private string application_Order_URLField;

        private string application_Screenshot_URLField;

        private string application_Icon_URLField;

        private string application_XML_File_URLField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Application_Info_URL {
            get {
                return this.application_Info_URLField;
            }
            set {
                this.application_Info_URLField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Application_Order_URL {
            get {
                return this.application_Order_URLField;
            }
            set {
                this.application_Order_URLField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Application_Screenshot_URL {
            get {
                return this.application_Screenshot_URLField;
            }
            set {
                this.application_Screenshot_URLField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Application_Icon_URL {
            get {
                return this.application_Icon_URLField;
            }
            set {
                this.application_Icon_URLField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Application_XML_File_URL {
            get {
                return this.application_XML_File_URLField;
            }
            set {
                this.application_XML_File_URLField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class XML_DIZ_INFOWeb_InfoDownload_URLs {
        
        private string primary_Download_URLField;

        private string secondary_Download_URLField;

        private string additional_Download_URL_1Field;

        private string additional_Download_URL_2Field;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Primary_Download_URL {
            get {
                return this.primary_Download_URLField;
            }
            set {
                this.primary_Download_URLField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Secondary_Download_URL {
            get {
                return this.secondary_Download_URLField;
            }
            set {
                this.secondary_Download_URLField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Additional_Download_URL_1 {
            get {
                return this.additional_Download_URL_1Field;
            }
            set {
                this.additional_Download_URL_1Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Additional_Download_URL_2 {
            get {
                return this.additional_Download_URL_2Field;
            }
            set {
                this.additional_Download_URL_2Field = value;
            }
        }
    }
}
