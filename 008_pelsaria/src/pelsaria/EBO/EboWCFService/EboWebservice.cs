using System.CodeDom.Compiler;
using System.ServiceModel;


namespace pelsaria.EBO.EboWCFService
{
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(Namespace = "http://ws.report-hub.example/", ConfigurationName = "EboWCFService.EboWebservice")]
    public interface EboWebservice
    {
        [OperationContractAttribute(Action = "http://ws.report-hub.example/EboWebservice/uploadMappingsRequest", ReplyAction = "http://ws.report-hub.example/EboWebservice/uploadMappingsResponse")]
        [FaultContractAttribute(typeof(UserNotFoundException), Action = "http://report-hub.example/UserNotFoundException", Name = "UserNotFoundException")]
        [FaultContractAttribute(typeof(UserDisabledException), Action = "http://report-hub.example/UserDisabledException", Name = "UserDisabledException")]
        [FaultContractAttribute(typeof(UserConfirmationNeededException), Action = "http://report-hub.example/UserConfirmationNeededException", Name = "UserConfirmationNeededException")]
        [FaultContractAttribute(typeof(PeriodeNotFoundException), Action = "http://report-hub.example/PeriodeNotFoundException", Name = "PeriodeNotFoundException")]
        [FaultContractAttribute(typeof(AccessDeniedException), Action = "http://report-hub.example/AccessDeniedException", Name = "AccessDeniedException")]
        [FaultContractAttribute(typeof(FileProcessingException), Action = "http://report-hub.example/FileProcessingException", Name = "FileProcessingException")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [return: MessageParameterAttribute(Name = "return")]
        uploadMappingsResponse uploadMappings(uploadMappingsRequest request);

        [OperationContractAttribute(Action = "http://ws.report-hub.example/EboWebservice/uploadMappingsV2Request", ReplyAction = "http://ws.report-hub.example/EboWebservice/uploadMappingsV2Response")]
        [FaultContractAttribute(typeof(UserNotFoundException), Action = "http://report-hub.example/UserNotFoundException", Name = "UserNotFoundException")]
        [FaultContractAttribute(typeof(UserDisabledException), Action = "http://report-hub.example/UserDisabledException", Name = "UserDisabledException")]
        [FaultContractAttribute(typeof(UserConfirmationNeededException), Action = "http://report-hub.example/UserConfirmationNeededException", Name = "UserConfirmationNeededException")]
        [FaultContractAttribute(typeof(PeriodeNotFoundException), Action = "http://report-hub.example/PeriodeNotFoundException", Name = "PeriodeNotFoundException")]
        [FaultContractAttribute(typeof(AccessDeniedException), Action = "http://report-hub.example/AccessDeniedException", Name = "AccessDeniedException")]
        [FaultContractAttribute(typeof(FileProcessingException), Action = "http://report-hub.example/FileProcessingException", Name = "FileProcessingException")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [return: MessageParameterAttribute(Name = "return")]
        uploadMappingsV2Response uploadMappingsV2(uploadMappingsV2Request request);

        [OperationContractAttribute(Action = "http://ws.report-hub.example/EboWebservice/uploadMappingsFileRequest", ReplyAction = "http://ws.report-hub.example/EboWebservice/uploadMappingsFileResponse")]
        [FaultContractAttribute(typeof(UserDisabledException), Action = "http://report-hub.example/UserDisabledException", Name = "UserDisabledException")]
        [FaultContractAttribute(typeof(UserNotFoundException), Action = "http://report-hub.example/UserNotFoundException", Name = "UserNotFoundException")]
        [FaultContractAttribute(typeof(AccessDeniedException), Action = "http://report-hub.example/AccessDeniedException", Name = "AccessDeniedException")]
        [FaultContractAttribute(typeof(UserConfirmationNeededException), Action = "http://report-hub.example/UserConfirmationNeededException", Name = "UserConfirmationNeededException")]
        [FaultContractAttribute(typeof(PeriodeNotFoundException), Action = "http://report-hub.example/PeriodeNotFoundException", Name = "PeriodeNotFoundException")]
        [FaultContractAttribute(typeof(FileProcessingException), Action = "http://report-hub.example/FileProcessingException", Name = "FileProcessingException")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [return: MessageParameterAttribute(Name = "return")]
        uploadMappingsFileResponse uploadMappingsFile(uploadMappingsFileRequest request);

        [OperationContractAttribute(Action = "http://ws.report-hub.example/EboWebservice/uploadMappingsFileV2Request", ReplyAction = "http://ws.report-hub.example/EboWebservice/uploadMappingsFileV2Response")]
        [FaultContractAttribute(typeof(UserDisabledException), Action = "http://report-hub.example/UserDisabledException", Name = "UserDisabledException")]
        [FaultContractAttribute(typeof(UserNotFoundException), Action = "http://report-hub.example/UserNotFoundException", Name = "UserNotFoundException")]
        [FaultContractAttribute(typeof(AccessDeniedException), Action = "http://report-hub.example/AccessDeniedException", Name = "AccessDeniedException")]
        [FaultContractAttribute(typeof(UserConfirmationNeededException), Action = "http://report-hub.example/UserConfirmationNeededException", Name = "UserConfirmationNeededException")]
        [FaultContractAttribute(typeof(PeriodeNotFoundException), Action = "http://report-hub.example/PeriodeNotFoundException", Name = "PeriodeNotFoundException")]
        [FaultContractAttribute(typeof(FileProcessingException), Action = "http://report-hub.example/FileProcessingException", Name = "FileProcessingException")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [return: MessageParameterAttribute(Name = "return")]
        uploadMappingsFileV2Response uploadMappingsFileV2(uploadMappingsFileV2Request request);

        [OperationContractAttribute(Action = "http://ws.report-hub.example/EboWebservice/uploadMappingValuesRequest", ReplyAction = "http://ws.report-hub.example/EboWebservice/uploadMappingValuesResponse")]
        [FaultContractAttribute(typeof(UserNotFoundException), Action = "http://report-hub.example/UserNotFoundException", Name = "UserNotFoundException")]
        [FaultContractAttribute(typeof(UserDisabledException), Action = "http://report-hub.example/UserDisabledException", Name = "UserDisabledException")]
        [FaultContractAttribute(typeof(UserConfirmationNeededException), Action = "http://report-hub.example/UserConfirmationNeededException", Name = "UserConfirmationNeededException")]
        [FaultContractAttribute(typeof(PeriodeNotFoundException), Action = "http://report-hub.example/PeriodeNotFoundException", Name = "PeriodeNotFoundException")]
        [FaultContractAttribute(typeof(AccessDeniedException), Action = "http://report-hub.example/AccessDeniedException", Name = "AccessDeniedException")]
        [FaultContractAttribute(typeof(FileProcessingException), Action = "http://report-hub.example/FileProcessingException", Name = "FileProcessingException")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [return: MessageParameterAttribute(Name = "return")]
        uploadMappingValuesResponse uploadMappingValues(uploadMappingValuesRequest request);

        [OperationContractAttribute(Action = "http://ws.report-hub.example/EboWebservice/uploadMappingValuesV2Request", ReplyAction = "http://ws.report-hub.example/EboWebservice/uploadMappingValuesV2Response")]
        [FaultContractAttribute(typeof(UserNotFoundException), Action = "http://report-hub.example/UserNotFoundException", Name = "UserNotFoundException")]
        [FaultContractAttribute(typeof(UserDisabledException), Action = "http://report-hub.example/UserDisabledException", Name = "UserDisabledException")]
        [FaultContractAttribute(typeof(UserConfirmationNeededException), Action = "http://report-hub.example/UserConfirmationNeededException", Name = "UserConfirmationNeededException")]
        [FaultContractAttribute(typeof(PeriodeNotFoundException), Action = "http://report-hub.example/PeriodeNotFoundException", Name = "PeriodeNotFoundException")]
        [FaultContractAttribute(typeof(AccessDeniedException), Action = "http://report-hub.example/AccessDeniedException", Name = "AccessDeniedException")]
        [FaultContractAttribute(typeof(FileProcessingException), Action = "http://report-hub.example/FileProcessingException", Name = "FileProcessingException")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [return: MessageParameterAttribute(Name = "return")]
        uploadMappingValuesV2Response uploadMappingValuesV2(uploadMappingValuesV2Request request);

        [OperationContractAttribute(Action = "http://ws.report-hub.example/EboWebservice/uploadMappingValuesFileRequest", ReplyAction = "http://ws.report-hub.example/EboWebservice/uploadMappingValuesFileResponse")]
        [FaultContractAttribute(typeof(UserDisabledException), Action = "http://report-hub.example/UserDisabledException", Name = "UserDisabledException")]
        [FaultContractAttribute(typeof(UserNotFoundException), Action = "http://report-hub.example/UserNotFoundException", Name = "UserNotFoundException")]
        [FaultContractAttribute(typeof(AccessDeniedException), Action = "http://report-hub.example/AccessDeniedException", Name = "AccessDeniedException")]
        [FaultContractAttribute(typeof(UserConfirmationNeededException), Action = "http://report-hub.example/UserConfirmationNeededException", Name = "UserConfirmationNeededException")]
        [FaultContractAttribute(typeof(PeriodeNotFoundException), Action = "http://report-hub.example/PeriodeNotFoundException", Name = "PeriodeNotFoundException")]
        [FaultContractAttribute(typeof(FileProcessingException), Action = "http://report-hub.example/FileProcessingException", Name = "FileProcessingException")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [return: MessageParameterAttribute(Name = "return")]
        uploadMappingValuesFileResponse uploadMappingValuesFile(uploadMappingValuesFileRequest request);

        [OperationContractAttribute(Action = "http://ws.report-hub.example/EboWebservice/uploadMappingValuesFileV2Request", ReplyAction = "http://ws.report-hub.example/EboWebservice/uploadMappingValuesFileV2Response")]
        [FaultContractAttribute(typeof(UserDisabledException), Action = "http://report-hub.example/UserDisabledException", Name = "UserDisabledException")]
        [FaultContractAttribute(typeof(UserNotFoundException), Action = "http://report-hub.example/UserNotFoundException", Name = "UserNotFoundException")]
        [FaultContractAttribute(typeof(AccessDeniedException), Action = "http://report-hub.example/AccessDeniedException", Name = "AccessDeniedException")]
        [FaultContractAttribute(typeof(UserConfirmationNeededException), Action = "http://report-hub.example/UserConfirmationNeededException", Name = "UserConfirmationNeededException")]
        [FaultContractAttribute(typeof(PeriodeNotFoundException), Action = "http://report-hub.example/PeriodeNotFoundException", Name = "PeriodeNotFoundException")]
        [FaultContractAttribute(typeof(FileProcessingException), Action = "http://report-hub.example/FileProcessingException", Name = "FileProcessingException")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [return: MessageParameterAttribute(Name = "return")]
        uploadMappingValuesFileV2Response uploadMappingValuesFileV2(uploadMappingValuesFileV2Request request);

        [OperationContractAttribute(Action = "http://ws.report-hub.example/EboWebservice/uploadTaxonomyValuesRequest", ReplyAction = "http://ws.report-hub.example/EboWebservice/uploadTaxonomyValuesResponse")]
        [FaultContractAttribute(typeof(UserNotFoundException), Action = "http://report-hub.example/UserNotFoundException", Name = "UserNotFoundException")]
        [FaultContractAttribute(typeof(UserDisabledException), Action = "http://report-hub.example/UserDisabledException", Name = "UserDisabledException")]
        [FaultContractAttribute(typeof(UserConfirmationNeededException), Action = "http://report-hub.example/UserConfirmationNeededException", Name = "UserConfirmationNeededException")]
        [FaultContractAttribute(typeof(PeriodeNotFoundException), Action = "http://report-hub.example/PeriodeNotFoundException", Name = "PeriodeNotFoundException")]
        [FaultContractAttribute(typeof(AccessDeniedException), Action = "http://report-hub.example/AccessDeniedException", Name = "AccessDeniedException")]
        [FaultContractAttribute(typeof(FileProcessingException), Action = "http://report-hub.example/FileProcessingException", Name = "FileProcessingException")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [return: MessageParameterAttribute(Name = "return")]
        uploadTaxonomyValuesResponse uploadTaxonomyValues(uploadTaxonomyValuesRequest request);
        
        [OperationContractAttribute(Action = "http://ws.report-hub.example/EboWebservice/uploadBilanzUndGuvStructureRequest", ReplyAction = "http://ws.report-hub.example/EboWebservice/uploadBilanzUndGuvStructureResponse")]
        [FaultContractAttribute(typeof(UserDisabledException), Action = "http://report-hub.example/UserDisabledException", Name = "UserDisabledException")]
        [FaultContractAttribute(typeof(UserNotFoundException), Action = "http://report-hub.example/UserNotFoundException", Name = "UserNotFoundException")]
        [FaultContractAttribute(typeof(AccessDeniedException), Action = "http://report-hub.example/AccessDeniedException", Name = "AccessDeniedException")]
        [FaultContractAttribute(typeof(UserConfirmationNeededException), Action = "http://report-hub.example/UserConfirmationNeededException", Name = "UserConfirmationNeededException")]
        [FaultContractAttribute(typeof(PeriodeNotFoundException), Action = "http://report-hub.example/PeriodeNotFoundException", Name = "PeriodeNotFoundException")]
        [FaultContractAttribute(typeof(FileProcessingException), Action = "http://report-hub.example/FileProcessingException", Name = "FileProcessingException")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [return: MessageParameterAttribute(Name = "return")]
        uploadBilanzUndGuvStructureResponse uploadBilanzUndGuvStructure(uploadBilanzUndGuvStructureRequest request);

        [OperationContractAttribute(Action = "http://ws.report-hub.example/EboWebservice/uploadTaxonomyValuesV2Request", ReplyAction = "http://ws.report-hub.example/EboWebservice/uploadTaxonomyValuesV2Response")]
        [FaultContractAttribute(typeof(UserNotFoundException), Action = "http://report-hub.example/UserNotFoundException", Name = "UserNotFoundException")]
        [FaultContractAttribute(typeof(UserDisabledException), Action = "http://report-hub.example/UserDisabledException", Name = "UserDisabledException")]
        [FaultContractAttribute(typeof(UserConfirmationNeededException), Action = "http://report-hub.example/UserConfirmationNeededException", Name = "UserConfirmationNeededException")]
        [FaultContractAttribute(typeof(PeriodeNotFoundException), Action = "http://report-hub.example/PeriodeNotFoundException", Name = "PeriodeNotFoundException")]
        [FaultContractAttribute(typeof(AccessDeniedException), Action = "http://report-hub.example/AccessDeniedException", Name = "AccessDeniedException")]
        [FaultContractAttribute(typeof(FileProcessingException), Action = "http://report-hub.example/FileProcessingException", Name = "FileProcessingException")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [return: MessageParameterAttribute(Name = "return")]
        uploadTaxonomyValuesV2Response uploadTaxonomyValuesV2(uploadTaxonomyValuesV2Request request);

        [OperationContractAttribute(Action = "http://ws.report-hub.example/EboWebservice/uploadTaxonomyValuesFileRequest", ReplyAction = "http://ws.report-hub.example/EboWebservice/uploadTaxonomyValuesFileResponse")]
        [FaultContractAttribute(typeof(UserDisabledException), Action = "http://report-hub.example/UserDisabledException", Name = "UserDisabledException")]
        [FaultContractAttribute(typeof(UserNotFoundException), Action = "http://report-hub.example/UserNotFoundException", Name = "UserNotFoundException")]
        [FaultContractAttribute(typeof(AccessDeniedException), Action = "http://report-hub.example/AccessDeniedException", Name = "AccessDeniedException")]
        [FaultContractAttribute(typeof(UserConfirmationNeededException), Action = "http://report-hub.example/UserConfirmationNeededException", Name = "UserConfirmationNeededException")]
        [FaultContractAttribute(typeof(PeriodeNotFoundException), Action = "http://report-hub.example/PeriodeNotFoundException", Name = "PeriodeNotFoundException")]
        [FaultContractAttribute(typeof(FileProcessingException), Action = "http://report-hub.example/FileProcessingException", Name = "FileProcessingException")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [return: MessageParameterAttribute(Name = "return")]
        uploadTaxonomyValuesFileResponse uploadTaxonomyValuesFile(uploadTaxonomyValuesFileRequest request);

        [OperationContractAttribute(Action = "http://ws.report-hub.example/EboWebservice/uploadTaxonomyValuesFileV2Request", ReplyAction = "http://ws.report-hub.example/EboWebservice/uploadTaxonomyValuesFileV2Response")]
        [FaultContractAttribute(typeof(UserDisabledException), Action = "http://report-hub.example/UserDisabledException", Name = "UserDisabledException")]
        [FaultContractAttribute(typeof(UserNotFoundException), Action = "http://report-hub.example/UserNotFoundException", Name = "UserNotFoundException")]
        [FaultContractAttribute(typeof(AccessDeniedException), Action = "http://report-hub.example/AccessDeniedException", Name = "AccessDeniedException")]
        [FaultContractAttribute(typeof(UserConfirmationNeededException), Action = "http://report-hub.example/UserConfirmationNeededException", Name = "UserConfirmationNeededException")]
        [FaultContractAttribute(typeof(PeriodeNotFoundException), Action = "http://report-hub.example/PeriodeNotFoundException", Name = "PeriodeNotFoundException")]
        [FaultContractAttribute(typeof(FileProcessingException), Action = "http://report-hub.example/FileProcessingException", Name = "FileProcessingException")]
        [XmlSerializerFormatAttribute(SupportFaults = true)]
        [return: MessageParameterAttribute(Name = "return")]
        uploadTaxonomyValuesFileV2Response uploadTaxonomyValuesFileV2(uploadTaxonomyValuesFileV2Request request);
    }
}
