namespace DineroElectronico.ws_DineroElectronico {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://bce.webservices.mts.inswitch.us", ConfigurationName="ws_DineroElectronico.MTSServicePortType")]
    public interface MTSServicePortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:fondeoLocalConfirm", ReplyAction="urn:fondeoLocalConfirmResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:fondeoLocalConfirmMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.fondeoLocalConfirmResponse fondeoLocalConfirm(DineroElectronico.ws_DineroElectronico.fondeoLocalConfirmRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:getBalanceReportCSV", ReplyAction="urn:getBalanceReportCSVResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:getBalanceReportCSVMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.getBalanceReportCSVResponse getBalanceReportCSV(DineroElectronico.ws_DineroElectronico.getBalanceReportCSVRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:remitPre", ReplyAction="urn:remitPreResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:remitPreMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.remitPreResponse remitPre(DineroElectronico.ws_DineroElectronico.remitPreRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:cashInTransferenciaPre", ReplyAction="urn:cashInTransferenciaPreResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:cashInTransferenciaPreMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.cashInTransferenciaPreResponse cashInTransferenciaPre(DineroElectronico.ws_DineroElectronico.cashInTransferenciaPreRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:executeBatchPaymentPre", ReplyAction="urn:executeBatchPaymentPreResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:executeBatchPaymentPreMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.executeBatchPaymentPreResponse executeBatchPaymentPre(DineroElectronico.ws_DineroElectronico.executeBatchPaymentPreRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:cashInATMConfirm", ReplyAction="urn:cashInATMConfirmResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:cashInATMConfirmMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.cashInATMConfirmResponse cashInATMConfirm(DineroElectronico.ws_DineroElectronico.cashInATMConfirmRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:cashOutTransferenciaPre", ReplyAction="urn:cashOutTransferenciaPreResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:cashOutTransferenciaPreMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.cashOutTransferenciaPreResponse cashOutTransferenciaPre(DineroElectronico.ws_DineroElectronico.cashOutTransferenciaPreRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:utfiAutoReversion", ReplyAction="urn:utfiAutoReversionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:utfiAutoReversionMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.utfiAutoReversionResponse utfiAutoReversion(DineroElectronico.ws_DineroElectronico.utfiAutoReversionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:insertClientAdditionalData", ReplyAction="urn:insertClientAdditionalDataResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:insertClientAdditionalDataMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.insertClientAdditionalDataResponse insertClientAdditionalData(DineroElectronico.ws_DineroElectronico.insertClientAdditionalDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:retrieveBatchLines", ReplyAction="urn:retrieveBatchLinesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:retrieveBatchLinesMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.retrieveBatchLinesResponse retrieveBatchLines(DineroElectronico.ws_DineroElectronico.retrieveBatchLinesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:cashInTransferenciaConfirm", ReplyAction="urn:cashInTransferenciaConfirmResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:cashInTransferenciaConfirmMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.cashInTransferenciaConfirmResponse cashInTransferenciaConfirm(DineroElectronico.ws_DineroElectronico.cashInTransferenciaConfirmRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:deleteClientAdditionalData", ReplyAction="urn:deleteClientAdditionalDataResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:deleteClientAdditionalDataMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.deleteClientAdditionalDataResponse deleteClientAdditionalData(DineroElectronico.ws_DineroElectronico.deleteClientAdditionalDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:massiveBatchDebitUpload", ReplyAction="urn:massiveBatchDebitUploadResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:massiveBatchDebitUploadMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.massiveBatchDebitUploadResponse massiveBatchDebitUpload(DineroElectronico.ws_DineroElectronico.massiveBatchDebitUploadRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:getDailyReportNoCommission", ReplyAction="urn:getDailyReportNoCommissionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:getDailyReportNoCommissionMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.getDailyReportNoCommissionResponse getDailyReportNoCommission(DineroElectronico.ws_DineroElectronico.getDailyReportNoCommissionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:reservesForBankTransfer", ReplyAction="urn:reservesForBankTransferResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:reservesForBankTransferMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.reservesForBankTransferResponse reservesForBankTransfer(DineroElectronico.ws_DineroElectronico.reservesForBankTransferRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:fondeoLocalPre", ReplyAction="urn:fondeoLocalPreResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:fondeoLocalPreMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.fondeoLocalPreResponse fondeoLocalPre(DineroElectronico.ws_DineroElectronico.fondeoLocalPreRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:editBatchLine", ReplyAction="urn:editBatchLineResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:editBatchLineMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.editBatchLineResponse editBatchLine(DineroElectronico.ws_DineroElectronico.editBatchLineRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:remitConfirm", ReplyAction="urn:remitConfirmResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:remitConfirmMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.remitConfirmResponse remitConfirm(DineroElectronico.ws_DineroElectronico.remitConfirmRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:deleteBatchLine", ReplyAction="urn:deleteBatchLineResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:deleteBatchLineMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.deleteBatchLineResponse deleteBatchLine(DineroElectronico.ws_DineroElectronico.deleteBatchLineRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:cashOutConfirm", ReplyAction="urn:cashOutConfirmResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:cashOutConfirmMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.cashOutConfirmResponse cashOutConfirm(DineroElectronico.ws_DineroElectronico.cashOutConfirmRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:cobroDevolucionIvaPre", ReplyAction="urn:cobroDevolucionIvaPreResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:cobroDevolucionIvaPreMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.cobroDevolucionIvaPreResponse cobroDevolucionIvaPre(DineroElectronico.ws_DineroElectronico.cobroDevolucionIvaPreRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:updateClientAdditionalData", ReplyAction="urn:updateClientAdditionalDataResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:updateClientAdditionalDataMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.updateClientAdditionalDataResponse updateClientAdditionalData(DineroElectronico.ws_DineroElectronico.updateClientAdditionalDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:girosNacionalesConfirm", ReplyAction="urn:girosNacionalesConfirmResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:girosNacionalesConfirmMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.girosNacionalesConfirmResponse girosNacionalesConfirm(DineroElectronico.ws_DineroElectronico.girosNacionalesConfirmRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:cashInPre", ReplyAction="urn:cashInPreResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:cashInPreMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.cashInPreResponse cashInPre(DineroElectronico.ws_DineroElectronico.cashInPreRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:cobroDevolucionIvaConfirm", ReplyAction="urn:cobroDevolucionIvaConfirmResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:cobroDevolucionIvaConfirmMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.cobroDevolucionIvaConfirmResponse cobroDevolucionIvaConfirm(DineroElectronico.ws_DineroElectronico.cobroDevolucionIvaConfirmRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:cashOutATMPre", ReplyAction="urn:cashOutATMPreResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:cashOutATMPreMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.cashOutATMPreResponse cashOutATMPre(DineroElectronico.ws_DineroElectronico.cashOutATMPreRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:sendSMS", ReplyAction="urn:sendSMSResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:sendSMSMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.sendSMSResponse sendSMS(DineroElectronico.ws_DineroElectronico.sendSMSRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:getBalance", ReplyAction="urn:getBalanceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:getBalanceMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.getBalanceResponse getBalance(DineroElectronico.ws_DineroElectronico.getBalanceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:executeBatchPaymentConfirm", ReplyAction="urn:executeBatchPaymentConfirmResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:executeBatchPaymentConfirmMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.executeBatchPaymentConfirmResponse executeBatchPaymentConfirm(DineroElectronico.ws_DineroElectronico.executeBatchPaymentConfirmRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:reportTransaction", ReplyAction="urn:reportTransactionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:reportTransactionMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.reportTransactionResponse reportTransaction(DineroElectronico.ws_DineroElectronico.reportTransactionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:getRegisteredUser_MTSService", ReplyAction="urn:getRegisteredUser_MTSServiceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:getRegisteredUser_MTSServiceMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.getRegisteredUser_MTSServiceResponse getRegisteredUser_MTSService(DineroElectronico.ws_DineroElectronico.getRegisteredUser_MTSServiceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:getAmountByService", ReplyAction="urn:getAmountByServiceResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:getAmountByServiceMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.getAmountByServiceResponse getAmountByService(DineroElectronico.ws_DineroElectronico.getAmountByServiceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:retrieveBatchOneLine", ReplyAction="urn:retrieveBatchOneLineResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:retrieveBatchOneLineMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.retrieveBatchOneLineResponse retrieveBatchOneLine(DineroElectronico.ws_DineroElectronico.retrieveBatchOneLineRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:agentAutoReversion", ReplyAction="urn:agentAutoReversionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:agentAutoReversionMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.agentAutoReversionResponse agentAutoReversion(DineroElectronico.ws_DineroElectronico.agentAutoReversionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:retrieveBatchDebit", ReplyAction="urn:retrieveBatchDebitResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:retrieveBatchDebitMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.retrieveBatchDebitResponse retrieveBatchDebit(DineroElectronico.ws_DineroElectronico.retrieveBatchDebitRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:cashOutTransferenciaConfirm", ReplyAction="urn:cashOutTransferenciaConfirmResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:cashOutTransferenciaConfirmMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.cashOutTransferenciaConfirmResponse cashOutTransferenciaConfirm(DineroElectronico.ws_DineroElectronico.cashOutTransferenciaConfirmRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:getDailyReportTelco", ReplyAction="urn:getDailyReportTelcoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:getDailyReportTelcoMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.getDailyReportTelcoResponse getDailyReportTelco(DineroElectronico.ws_DineroElectronico.getDailyReportTelcoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:getBalanceReport", ReplyAction="urn:getBalanceReportResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:getBalanceReportMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.getBalanceReportResponse getBalanceReport(DineroElectronico.ws_DineroElectronico.getBalanceReportRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:getVersionId", ReplyAction="urn:getVersionIdResponse")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.getVersionIdResponse getVersionId(DineroElectronico.ws_DineroElectronico.getVersionIdRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:cashInConfirm", ReplyAction="urn:cashInConfirmResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:cashInConfirmMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.cashInConfirmResponse cashInConfirm(DineroElectronico.ws_DineroElectronico.cashInConfirmRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:getAccreditationReport", ReplyAction="urn:getAccreditationReportResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:getAccreditationReportMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.getAccreditationReportResponse getAccreditationReport(DineroElectronico.ws_DineroElectronico.getAccreditationReportRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:cashOutATMConfirm", ReplyAction="urn:cashOutATMConfirmResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:cashOutATMConfirmMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.cashOutATMConfirmResponse cashOutATMConfirm(DineroElectronico.ws_DineroElectronico.cashOutATMConfirmRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:girosNacionalesPre", ReplyAction="urn:girosNacionalesPreResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:girosNacionalesPreMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.girosNacionalesPreResponse girosNacionalesPre(DineroElectronico.ws_DineroElectronico.girosNacionalesPreRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:getDailyReport", ReplyAction="urn:getDailyReportResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:getDailyReportMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.getDailyReportResponse getDailyReport(DineroElectronico.ws_DineroElectronico.getDailyReportRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:massiveBatchCreditUpload", ReplyAction="urn:massiveBatchCreditUploadResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:massiveBatchCreditUploadMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.massiveBatchCreditUploadResponse massiveBatchCreditUpload(DineroElectronico.ws_DineroElectronico.massiveBatchCreditUploadRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:cobroPre", ReplyAction="urn:cobroPreResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:cobroPreMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.cobroPreResponse cobroPre(DineroElectronico.ws_DineroElectronico.cobroPreRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:cashOutPre", ReplyAction="urn:cashOutPreResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:cashOutPreMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.cashOutPreResponse cashOutPre(DineroElectronico.ws_DineroElectronico.cashOutPreRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:cobroConfirm", ReplyAction="urn:cobroConfirmResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:cobroConfirmMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.cobroConfirmResponse cobroConfirm(DineroElectronico.ws_DineroElectronico.cobroConfirmRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:cashInATMPre", ReplyAction="urn:cashInATMPreResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:cashInATMPreMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.cashInATMPreResponse cashInATMPre(DineroElectronico.ws_DineroElectronico.cashInATMPreRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:reportTransactionMsisdn", ReplyAction="urn:reportTransactionMsisdnResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:reportTransactionMsisdnMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.reportTransactionMsisdnResponse reportTransactionMsisdn(DineroElectronico.ws_DineroElectronico.reportTransactionMsisdnRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:changePin", ReplyAction="urn:changePinResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:changePinMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.changePinResponse changePin(DineroElectronico.ws_DineroElectronico.changePinRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:sendPUSH", ReplyAction="urn:sendPUSHResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:sendPUSHMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.sendPUSHResponse sendPUSH(DineroElectronico.ws_DineroElectronico.sendPUSHRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:getClientAdditionalData", ReplyAction="urn:getClientAdditionalDataResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:getClientAdditionalDataMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.getClientAdditionalDataResponse getClientAdditionalData(DineroElectronico.ws_DineroElectronico.getClientAdditionalDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:deleteBatchPayment", ReplyAction="urn:deleteBatchPaymentResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:deleteBatchPaymentMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.deleteBatchPaymentResponse deleteBatchPayment(DineroElectronico.ws_DineroElectronico.deleteBatchPaymentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:retrieveBatchCredit", ReplyAction="urn:retrieveBatchCreditResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(DineroElectronico.ws_DineroElectronico.MTSServiceServiceException), Action="urn:retrieveBatchCreditMTSServiceServiceException", Name="MTSServiceServiceException")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="return")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        DineroElectronico.ws_DineroElectronico.retrieveBatchCreditResponse retrieveBatchCredit(DineroElectronico.ws_DineroElectronico.retrieveBatchCreditRequest request);
    }
}
