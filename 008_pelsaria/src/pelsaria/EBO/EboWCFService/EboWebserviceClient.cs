#pragma warning disable 1591

namespace pelsaria.EBO.EboWCFService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class EboWebserviceClient : System.ServiceModel.ClientBase<EboWebservice>, EboWebservice {
        
        public EboWebserviceClient() {
        }
        
        public EboWebserviceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public EboWebserviceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public EboWebserviceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public EboWebserviceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        uploadMappingsResponse EboWebservice.uploadMappings(uploadMappingsRequest request) {
            return base.Channel.uploadMappings(request);
        }
        
        public string[] uploadMappings(mappingObject[] mappings) {
            uploadMappingsRequest inValue = new uploadMappingsRequest();
            inValue.mappings = mappings;
            uploadMappingsResponse retVal = ((EboWebservice)(this)).uploadMappings(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        uploadMappingsV2Response EboWebservice.uploadMappingsV2(uploadMappingsV2Request request) {
            return base.Channel.uploadMappingsV2(request);
        }
        
        public string[] uploadMappingsV2(mappingObject[] mappings, bool isBanz) {
            uploadMappingsV2Request inValue = new uploadMappingsV2Request();
            inValue.mappings = mappings;
            inValue.isBanz = isBanz;
            uploadMappingsV2Response retVal = ((EboWebservice)(this)).uploadMappingsV2(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        uploadMappingsFileResponse EboWebservice.uploadMappingsFile(uploadMappingsFileRequest request) {
            return base.Channel.uploadMappingsFile(request);
        }
        
        public string[] uploadMappingsFile(byte[] file, string fileName, int sheetNoWithinXlsxFile, int columnNoForTaxonomyIds, int columnNoForAccountNumbers, int columnNoForDescription) {
            uploadMappingsFileRequest inValue = new uploadMappingsFileRequest();
            inValue.file = file;
            inValue.fileName = fileName;
            inValue.sheetNoWithinXlsxFile = sheetNoWithinXlsxFile;
            inValue.columnNoForTaxonomyIds = columnNoForTaxonomyIds;
            inValue.columnNoForAccountNumbers = columnNoForAccountNumbers;
            inValue.columnNoForDescription = columnNoForDescription;
            uploadMappingsFileResponse retVal = ((EboWebservice)(this)).uploadMappingsFile(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        uploadMappingsFileV2Response EboWebservice.uploadMappingsFileV2(uploadMappingsFileV2Request request) {
            return base.Channel.uploadMappingsFileV2(request);
        }
        
        public string[] uploadMappingsFileV2(byte[] file, string fileName, int sheetNoWithinXlsxFile, int columnNoForTaxonomyIds, int columnNoForAccountNumbers, int columnNoForDescription, bool isBanz) {
            uploadMappingsFileV2Request inValue = new uploadMappingsFileV2Request();
            inValue.file = file;
            inValue.fileName = fileName;
            inValue.sheetNoWithinXlsxFile = sheetNoWithinXlsxFile;
            inValue.columnNoForTaxonomyIds = columnNoForTaxonomyIds;
            inValue.columnNoForAccountNumbers = columnNoForAccountNumbers;
            inValue.columnNoForDescription = columnNoForDescription;
            inValue.isBanz = isBanz;
            uploadMappingsFileV2Response retVal = ((EboWebservice)(this)).uploadMappingsFileV2(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        uploadMappingValuesResponse EboWebservice.uploadMappingValues(uploadMappingValuesRequest request) {
            return base.Channel.uploadMappingValues(request);
        }
        
        public string[] uploadMappingValues(mappingValueObject[] accounts) {
            uploadMappingValuesRequest inValue = new uploadMappingValuesRequest();
            inValue.accounts = accounts;
            uploadMappingValuesResponse retVal = ((EboWebservice)(this)).uploadMappingValues(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        uploadMappingValuesV2Response EboWebservice.uploadMappingValuesV2(uploadMappingValuesV2Request request) {
            return base.Channel.uploadMappingValuesV2(request);
        }
        
        public string[] uploadMappingValuesV2(mappingValueObject[] accounts, bool isBanz, bool isPrevYear) {
            uploadMappingValuesV2Request inValue = new uploadMappingValuesV2Request();
            inValue.accounts = accounts;
            inValue.isBanz = isBanz;
            inValue.isPrevYear = isPrevYear;
            uploadMappingValuesV2Response retVal = ((EboWebservice)(this)).uploadMappingValuesV2(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        uploadMappingValuesFileResponse EboWebservice.uploadMappingValuesFile(uploadMappingValuesFileRequest request) {
            return base.Channel.uploadMappingValuesFile(request);
        }
        
        public string[] uploadMappingValuesFile(byte[] file, string fileName, int sheetNoWithinXlsxFile, int columnNoForAccountNumbers, int columnNoForAccountValues, int columnNoForDescription) {
            uploadMappingValuesFileRequest inValue = new uploadMappingValuesFileRequest();
            inValue.file = file;
            inValue.fileName = fileName;
            inValue.sheetNoWithinXlsxFile = sheetNoWithinXlsxFile;
            inValue.columnNoForAccountNumbers = columnNoForAccountNumbers;
            inValue.columnNoForAccountValues = columnNoForAccountValues;
            inValue.columnNoForDescription = columnNoForDescription;
            uploadMappingValuesFileResponse retVal = ((EboWebservice)(this)).uploadMappingValuesFile(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        uploadMappingValuesFileV2Response EboWebservice.uploadMappingValuesFileV2(uploadMappingValuesFileV2Request request) {
            return base.Channel.uploadMappingValuesFileV2(request);
        }
        
        public string[] uploadMappingValuesFileV2(byte[] file, string fileName, int sheetNoWithinXlsxFile, int columnNoForAccountNumbers, int columnNoForAccountValues, int columnNoForDescription, bool isBanz, bool isPrevYear) {
            uploadMappingValuesFileV2Request inValue = new uploadMappingValuesFileV2Request();
            inValue.file = file;
            inValue.fileName = fileName;
            inValue.sheetNoWithinXlsxFile = sheetNoWithinXlsxFile;
            inValue.columnNoForAccountNumbers = columnNoForAccountNumbers;
            inValue.columnNoForAccountValues = columnNoForAccountValues;
            inValue.columnNoForDescription = columnNoForDescription;
            inValue.isBanz = isBanz;
            inValue.isPrevYear = isPrevYear;
            uploadMappingValuesFileV2Response retVal = ((EboWebservice)(this)).uploadMappingValuesFileV2(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        uploadTaxonomyValuesResponse EboWebservice.uploadTaxonomyValues(uploadTaxonomyValuesRequest request) {
            return base.Channel.uploadTaxonomyValues(request);
        }
        
        public string[] uploadTaxonomyValues(taxonomyValueObject[] taxonomies) {
            uploadTaxonomyValuesRequest inValue = new uploadTaxonomyValuesRequest();
            inValue.taxonomies = taxonomies;
            uploadTaxonomyValuesResponse retVal = ((EboWebservice)(this)).uploadTaxonomyValues(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        uploadBilanzUndGuvStructureResponse EboWebservice.uploadBilanzUndGuvStructure(uploadBilanzUndGuvStructureRequest request) {
            return base.Channel.uploadBilanzUndGuvStructure(request);
        }
        
        public string uploadBilanzUndGuvStructure(byte[] file) {
            uploadBilanzUndGuvStructureRequest inValue = new uploadBilanzUndGuvStructureRequest();
            inValue.file = file;
            uploadBilanzUndGuvStructureResponse retVal = ((EboWebservice)(this)).uploadBilanzUndGuvStructure(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        uploadTaxonomyValuesV2Response EboWebservice.uploadTaxonomyValuesV2(uploadTaxonomyValuesV2Request request) {
            return base.Channel.uploadTaxonomyValuesV2(request);
        }
        
        public string[] uploadTaxonomyValuesV2(taxonomyValueObject[] taxonomies, bool isBanz, bool isPrevYear) {
            uploadTaxonomyValuesV2Request inValue = new uploadTaxonomyValuesV2Request();
            inValue.taxonomies = taxonomies;
            inValue.isBanz = isBanz;
            inValue.isPrevYear = isPrevYear;
            uploadTaxonomyValuesV2Response retVal = ((EboWebservice)(this)).uploadTaxonomyValuesV2(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        uploadTaxonomyValuesFileResponse EboWebservice.uploadTaxonomyValuesFile(uploadTaxonomyValuesFileRequest request) {
            return base.Channel.uploadTaxonomyValuesFile(request);
        }
        
        public string[] uploadTaxonomyValuesFile(byte[] file, string fileName, int sheetNoWithinXlsxFile, int columnNoForTaxonomyIds, int columnNoForTaxonomyValues) {
            uploadTaxonomyValuesFileRequest inValue = new uploadTaxonomyValuesFileRequest();
            inValue.file = file;
            inValue.fileName = fileName;
            inValue.sheetNoWithinXlsxFile = sheetNoWithinXlsxFile;
            inValue.columnNoForTaxonomyIds = columnNoForTaxonomyIds;
            inValue.columnNoForTaxonomyValues = columnNoForTaxonomyValues;
            uploadTaxonomyValuesFileResponse retVal = ((EboWebservice)(this)).uploadTaxonomyValuesFile(inValue);
            return retVal.@return;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        uploadTaxonomyValuesFileV2Response EboWebservice.uploadTaxonomyValuesFileV2(uploadTaxonomyValuesFileV2Request request) {
            return base.Channel.uploadTaxonomyValuesFileV2(request);
        }
        
        public string[] uploadTaxonomyValuesFileV2(byte[] file, string fileName, int sheetNoWithinXlsxFile, int columnNoForTaxonomyIds, int columnNoForTaxonomyValues, bool isBanz, bool isPrevYear) {
            uploadTaxonomyValuesFileV2Request inValue = new uploadTaxonomyValuesFileV2Request();
            inValue.file = file;
            inValue.fileName = fileName;
            inValue.sheetNoWithinXlsxFile = sheetNoWithinXlsxFile;
            inValue.columnNoForTaxonomyIds = columnNoForTaxonomyIds;
            inValue.columnNoForTaxonomyValues = columnNoForTaxonomyValues;
            inValue.isBanz = isBanz;
            inValue.isPrevYear = isPrevYear;
            uploadTaxonomyValuesFileV2Response retVal = ((EboWebservice)(this)).uploadTaxonomyValuesFileV2(inValue);
            return retVal.@return;
        }
    }
}

#pragma warning restore 1591
