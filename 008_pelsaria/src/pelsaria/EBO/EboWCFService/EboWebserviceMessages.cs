#pragma warning disable 1591

namespace pelsaria.EBO.EboWCFService {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="uploadMappings", WrapperNamespace="http://ws.report-hub.example/", IsWrapped=true)]
    public partial class uploadMappingsRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("mappings", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public mappingObject[] mappings;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="uploadMappingsResponse", WrapperNamespace="http://ws.report-hub.example/", IsWrapped=true)]
    public partial class uploadMappingsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] @return;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="uploadMappingsV2", WrapperNamespace="http://ws.report-hub.example/", IsWrapped=true)]
    public partial class uploadMappingsV2Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("mappings", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public mappingObject[] mappings;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool isBanz;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="uploadMappingsV2Response", WrapperNamespace="http://ws.report-hub.example/", IsWrapped=true)]
    public partial class uploadMappingsV2Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] @return;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="uploadMappingsFile", WrapperNamespace="http://ws.report-hub.example/", IsWrapped=true)]
    public partial class uploadMappingsFileRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary")]
        public byte[] file;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string fileName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sheetNoWithinXlsxFile;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int columnNoForTaxonomyIds;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=4)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int columnNoForAccountNumbers;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=5)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int columnNoForDescription;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="uploadMappingsFileResponse", WrapperNamespace="http://ws.report-hub.example/", IsWrapped=true)]
    public partial class uploadMappingsFileResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] @return;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="uploadMappingsFileV2", WrapperNamespace="http://ws.report-hub.example/", IsWrapped=true)]
    public partial class uploadMappingsFileV2Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary")]
        public byte[] file;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string fileName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sheetNoWithinXlsxFile;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int columnNoForTaxonomyIds;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=4)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int columnNoForAccountNumbers;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=5)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int columnNoForDescription;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=6)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool isBanz;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="uploadMappingsFileV2Response", WrapperNamespace="http://ws.report-hub.example/", IsWrapped=true)]
    public partial class uploadMappingsFileV2Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] @return;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="uploadMappingValues", WrapperNamespace="http://ws.report-hub.example/", IsWrapped=true)]
    public partial class uploadMappingValuesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("accounts", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public mappingValueObject[] accounts;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="uploadMappingValuesResponse", WrapperNamespace="http://ws.report-hub.example/", IsWrapped=true)]
    public partial class uploadMappingValuesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] @return;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="uploadMappingValuesV2", WrapperNamespace="http://ws.report-hub.example/", IsWrapped=true)]
    public partial class uploadMappingValuesV2Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("accounts", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public mappingValueObject[] accounts;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool isBanz;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool isPrevYear;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="uploadMappingValuesV2Response", WrapperNamespace="http://ws.report-hub.example/", IsWrapped=true)]
    public partial class uploadMappingValuesV2Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] @return;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="uploadMappingValuesFile", WrapperNamespace="http://ws.report-hub.example/", IsWrapped=true)]
    public partial class uploadMappingValuesFileRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary")]
        public byte[] file;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string fileName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sheetNoWithinXlsxFile;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int columnNoForAccountNumbers;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=4)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int columnNoForAccountValues;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=5)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int columnNoForDescription;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="uploadMappingValuesFileResponse", WrapperNamespace="http://ws.report-hub.example/", IsWrapped=true)]
    public partial class uploadMappingValuesFileResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] @return;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="uploadMappingValuesFileV2", WrapperNamespace="http://ws.report-hub.example/", IsWrapped=true)]
    public partial class uploadMappingValuesFileV2Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary")]
        public byte[] file;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string fileName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sheetNoWithinXlsxFile;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int columnNoForAccountNumbers;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=4)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int columnNoForAccountValues;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=5)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int columnNoForDescription;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=6)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool isBanz;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=7)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool isPrevYear;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="uploadMappingValuesFileV2Response", WrapperNamespace="http://ws.report-hub.example/", IsWrapped=true)]
    public partial class uploadMappingValuesFileV2Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] @return;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="uploadTaxonomyValues", WrapperNamespace="http://ws.report-hub.example/", IsWrapped=true)]
    public partial class uploadTaxonomyValuesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("taxonomies", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public taxonomyValueObject[] taxonomies;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="uploadTaxonomyValuesResponse", WrapperNamespace="http://ws.report-hub.example/", IsWrapped=true)]
    public partial class uploadTaxonomyValuesResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] @return;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="uploadTaxonomyValuesV2", WrapperNamespace="http://ws.report-hub.example/", IsWrapped=true)]
    public partial class uploadTaxonomyValuesV2Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("taxonomies", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public taxonomyValueObject[] taxonomies;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool isBanz;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool isPrevYear;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="uploadTaxonomyValuesV2Response", WrapperNamespace="http://ws.report-hub.example/", IsWrapped=true)]
    public partial class uploadTaxonomyValuesV2Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] @return;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="uploadTaxonomyValuesFile", WrapperNamespace="http://ws.report-hub.example/", IsWrapped=true)]
    public partial class uploadTaxonomyValuesFileRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary")]
        public byte[] file;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string fileName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sheetNoWithinXlsxFile;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int columnNoForTaxonomyIds;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=4)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int columnNoForTaxonomyValues;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="uploadTaxonomyValuesFileResponse", WrapperNamespace="http://ws.report-hub.example/", IsWrapped=true)]
    public partial class uploadTaxonomyValuesFileResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] @return;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="uploadTaxonomyValuesFileV2", WrapperNamespace="http://ws.report-hub.example/", IsWrapped=true)]
    public partial class uploadTaxonomyValuesFileV2Request {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary")]
        public byte[] file;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string fileName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int sheetNoWithinXlsxFile;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int columnNoForTaxonomyIds;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=4)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int columnNoForTaxonomyValues;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=5)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool isBanz;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=6)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool isPrevYear;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="uploadTaxonomyValuesFileV2Response", WrapperNamespace="http://ws.report-hub.example/", IsWrapped=true)]
    public partial class uploadTaxonomyValuesFileV2Response {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string[] @return;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="uploadBilanzUndGuvStructure", WrapperNamespace="http://ws.report-hub.example/", IsWrapped=true)]
    public partial class uploadBilanzUndGuvStructureRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="base64Binary")]
        public byte[] file;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="uploadBilanzUndGuvStructureResponse", WrapperNamespace="http://ws.report-hub.example/", IsWrapped=true)]
    public partial class uploadBilanzUndGuvStructureResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://ws.report-hub.example/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string @return;
    }
}

#pragma warning restore 1591
