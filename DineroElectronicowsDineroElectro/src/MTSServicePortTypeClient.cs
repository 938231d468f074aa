using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;
using System.ComponentModel;

namespace DineroElectronico.ws_DineroElectronico
{
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    public class MTSServicePortTypeClient :
        ClientBase<MTSServicePortType>, MTSServicePortType
    {
    
        public MTSServicePortTypeClient() : base()
        {
        }
        
        public MTSServicePortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        
        public MTSServicePortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public MTSServicePortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        
        public MTSServicePortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        fondeoLocalConfirmResponse MTSServicePortType.fondeoLocalConfirm(fondeoLocalConfirmRequest request)
        {
            return base.Channel.fondeoLocalConfirm(request);
        }
        
        public DTOResponseFondeoLocalConfirm fondeoLocalConfirm(DTORequestFondeoLocalConfirm dtoRequestFondeoLocalConfirm)
        {
            fondeoLocalConfirmRequest inValue = new fondeoLocalConfirmRequest();
            inValue.dtoRequestFondeoLocalConfirm = dtoRequestFondeoLocalConfirm;
            fondeoLocalConfirmResponse retVal = ((MTSServicePortType)(this)).fondeoLocalConfirm(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        getBalanceReportCSVResponse MTSServicePortType.getBalanceReportCSV(getBalanceReportCSVRequest request)
        {
            return base.Channel.getBalanceReportCSV(request);
        }
        
        public DTOResponseGetBalanceReportCSV getBalanceReportCSV(DTORequestGetBalanceReportCSV dtoRequestGetBalanceReportCSV)
        {
            getBalanceReportCSVRequest inValue = new getBalanceReportCSVRequest();
            inValue.dtoRequestGetBalanceReportCSV = dtoRequestGetBalanceReportCSV;
            getBalanceReportCSVResponse retVal = ((MTSServicePortType)(this)).getBalanceReportCSV(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        remitPreResponse MTSServicePortType.remitPre(remitPreRequest request)
        {
            return base.Channel.remitPre(request);
        }
        
        public DTOResponseRemitPre remitPre(DTORequestRemitPre dtoRequestRemitPre)
        {
            remitPreRequest inValue = new remitPreRequest();
            inValue.dtoRequestRemitPre = dtoRequestRemitPre;
            remitPreResponse retVal = ((MTSServicePortType)(this)).remitPre(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        cashInTransferenciaPreResponse MTSServicePortType.cashInTransferenciaPre(cashInTransferenciaPreRequest request)
        {
            return base.Channel.cashInTransferenciaPre(request);
        }
        
        public DTOResponseCashInPre cashInTransferenciaPre(DTORequestCashInTransferencia dtoRequestCashInTransferenciaPre)
        {
            cashInTransferenciaPreRequest inValue = new cashInTransferenciaPreRequest();
            inValue.dtoRequestCashInTransferenciaPre = dtoRequestCashInTransferenciaPre;
            cashInTransferenciaPreResponse retVal = ((MTSServicePortType)(this)).cashInTransferenciaPre(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        executeBatchPaymentPreResponse MTSServicePortType.executeBatchPaymentPre(executeBatchPaymentPreRequest request)
        {
            return base.Channel.executeBatchPaymentPre(request);
        }
        
        public DTOResponseExecuteBatchPaymentPre executeBatchPaymentPre(DTORequestExecuteBatchPayment dtoRequestExecuteBatchPayment)
        {
            executeBatchPaymentPreRequest inValue = new executeBatchPaymentPreRequest();
            inValue.dtoRequestExecuteBatchPayment = dtoRequestExecuteBatchPayment;
            executeBatchPaymentPreResponse retVal = ((MTSServicePortType)(this)).executeBatchPaymentPre(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        cashInATMConfirmResponse MTSServicePortType.cashInATMConfirm(cashInATMConfirmRequest request)
        {
            return base.Channel.cashInATMConfirm(request);
        }
        
        public DTOResponseCashInConfirm cashInATMConfirm(DTORequestCashInConfirm dtoRequestCashInATMConfirm)
        {
            cashInATMConfirmRequest inValue = new cashInATMConfirmRequest();
            inValue.dtoRequestCashInATMConfirm = dtoRequestCashInATMConfirm;
            cashInATMConfirmResponse retVal = ((MTSServicePortType)(this)).cashInATMConfirm(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        cashOutTransferenciaPreResponse MTSServicePortType.cashOutTransferenciaPre(cashOutTransferenciaPreRequest request)
        {
            return base.Channel.cashOutTransferenciaPre(request);
        }
        
        public DTOResponseCashOutPre cashOutTransferenciaPre(DTORequestCashOutTransferencia dtoRequestCashOutTransferenciaPre)
        {
            cashOutTransferenciaPreRequest inValue = new cashOutTransferenciaPreRequest();
            inValue.dtoRequestCashOutTransferenciaPre = dtoRequestCashOutTransferenciaPre;
            cashOutTransferenciaPreResponse retVal = ((MTSServicePortType)(this)).cashOutTransferenciaPre(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        utfiAutoReversionResponse MTSServicePortType.utfiAutoReversion(utfiAutoReversionRequest request)
        {
            return base.Channel.utfiAutoReversion(request);
        }
        
        public DTOResponseUtfiAutoReversion utfiAutoReversion(DTORequestUtfiAutoReversion dtoRequestUtfiAutoReversion)
        {
            utfiAutoReversionRequest inValue = new utfiAutoReversionRequest();
            inValue.dtoRequestUtfiAutoReversion = dtoRequestUtfiAutoReversion;
            utfiAutoReversionResponse retVal = ((MTSServicePortType)(this)).utfiAutoReversion(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        insertClientAdditionalDataResponse MTSServicePortType.insertClientAdditionalData(insertClientAdditionalDataRequest request)
        {
            return base.Channel.insertClientAdditionalData(request);
        }
        
        public DTOResponseInsertClientAdditionalData insertClientAdditionalData(DTORequestInsertClientAdditionalData dtoRequestInsertClientAdditionalData)
        {
            insertClientAdditionalDataRequest inValue = new insertClientAdditionalDataRequest();
            inValue.dtoRequestInsertClientAdditionalData = dtoRequestInsertClientAdditionalData;
            insertClientAdditionalDataResponse retVal = ((MTSServicePortType)(this)).insertClientAdditionalData(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        retrieveBatchLinesResponse MTSServicePortType.retrieveBatchLines(retrieveBatchLinesRequest request)
        {
            return base.Channel.retrieveBatchLines(request);
        }
        
        public DTOResponseRetrieveBatchLines retrieveBatchLines(DTORequestRetrieveBatchLines dtoRequestRetrieveBatchLines)
        {
            retrieveBatchLinesRequest inValue = new retrieveBatchLinesRequest();
            inValue.dtoRequestRetrieveBatchLines = dtoRequestRetrieveBatchLines;
            retrieveBatchLinesResponse retVal = ((MTSServicePortType)(this)).retrieveBatchLines(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        cashInTransferenciaConfirmResponse MTSServicePortType.cashInTransferenciaConfirm(cashInTransferenciaConfirmRequest request)
        {
            return base.Channel.cashInTransferenciaConfirm(request);
        }
        
        public DTOResponseCashInConfirm cashInTransferenciaConfirm(DTORequestCashInTransferencia dtoRequestCashInTransferenciaConfirm)
        {
            cashInTransferenciaConfirmRequest inValue = new cashInTransferenciaConfirmRequest();
            inValue.dtoRequestCashInTransferenciaConfirm = dtoRequestCashInTransferenciaConfirm;
            cashInTransferenciaConfirmResponse retVal = ((MTSServicePortType)(this)).cashInTransferenciaConfirm(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        deleteClientAdditionalDataResponse MTSServicePortType.deleteClientAdditionalData(deleteClientAdditionalDataRequest request)
        {
            return base.Channel.deleteClientAdditionalData(request);
        }
        
        public DTOResponseDeleteClientAdditionalData deleteClientAdditionalData(DTORequestDeleteClientAdditionalData dtoRequestDeleteClientAdditionalData)
        {
            deleteClientAdditionalDataRequest inValue = new deleteClientAdditionalDataRequest();
            inValue.dtoRequestDeleteClientAdditionalData = dtoRequestDeleteClientAdditionalData;
            deleteClientAdditionalDataResponse retVal = ((MTSServicePortType)(this)).deleteClientAdditionalData(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        massiveBatchDebitUploadResponse MTSServicePortType.massiveBatchDebitUpload(massiveBatchDebitUploadRequest request)
        {
            return base.Channel.massiveBatchDebitUpload(request);
        }
        
        public DTOResponseMassiveBatchUpload massiveBatchDebitUpload(DTORequestMassiveBatchUpload dtoRequestMassiveBatchUpload)
        {
            massiveBatchDebitUploadRequest inValue = new massiveBatchDebitUploadRequest();
            inValue.dtoRequestMassiveBatchUpload = dtoRequestMassiveBatchUpload;
            massiveBatchDebitUploadResponse retVal = ((MTSServicePortType)(this)).massiveBatchDebitUpload(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        getDailyReportNoCommissionResponse MTSServicePortType.getDailyReportNoCommission(getDailyReportNoCommissionRequest request)
        {
            return base.Channel.getDailyReportNoCommission(request);
        }
        
        public DTOResponseGetDailyReport getDailyReportNoCommission(DTORequestGetDailyReport dtoRequestGetDailyReport)
        {
            getDailyReportNoCommissionRequest inValue = new getDailyReportNoCommissionRequest();
            inValue.dtoRequestGetDailyReport = dtoRequestGetDailyReport;
            getDailyReportNoCommissionResponse retVal = ((MTSServicePortType)(this)).getDailyReportNoCommission(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        reservesForBankTransferResponse MTSServicePortType.reservesForBankTransfer(reservesForBankTransferRequest request)
        {
            return base.Channel.reservesForBankTransfer(request);
        }
        
        public DTOResponseReservesForBankTransfer reservesForBankTransfer(DTORequestReservesForBankTransfer dtoRequestReservesForBankTransfer)
        {
            reservesForBankTransferRequest inValue = new reservesForBankTransferRequest();
            inValue.dtoRequestReservesForBankTransfer = dtoRequestReservesForBankTransfer;
            reservesForBankTransferResponse retVal = ((MTSServicePortType)(this)).reservesForBankTransfer(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        fondeoLocalPreResponse MTSServicePortType.fondeoLocalPre(fondeoLocalPreRequest request)
        {
            return base.Channel.fondeoLocalPre(request);
        }
        
        public DTOResponseFondeoLocalPre fondeoLocalPre(DTORequestFondeoLocalPre dtoRequestFondeoLocalPre)
        {
            fondeoLocalPreRequest inValue = new fondeoLocalPreRequest();
            inValue.dtoRequestFondeoLocalPre = dtoRequestFondeoLocalPre;
            fondeoLocalPreResponse retVal = ((MTSServicePortType)(this)).fondeoLocalPre(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        editBatchLineResponse MTSServicePortType.editBatchLine(editBatchLineRequest request)
        {
            return base.Channel.editBatchLine(request);
        }
        
        public DTOResponseEditBatchLine editBatchLine(DTORequestEditBatchLine dtoRequestEditBatchLine)
        {
            editBatchLineRequest inValue = new editBatchLineRequest();
            inValue.dtoRequestEditBatchLine = dtoRequestEditBatchLine;
            editBatchLineResponse retVal = ((MTSServicePortType)(this)).editBatchLine(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        remitConfirmResponse MTSServicePortType.remitConfirm(remitConfirmRequest request)
        {
            return base.Channel.remitConfirm(request);
        }
        
        public DTOResponseRemitConfirm remitConfirm(DTORequestRemitConfirm dtoRequestRemitConfirm)
        {
            remitConfirmRequest inValue = new remitConfirmRequest();
            inValue.dtoRequestRemitConfirm = dtoRequestRemitConfirm;
            remitConfirmResponse retVal = ((MTSServicePortType)(this)).remitConfirm(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        deleteBatchLineResponse MTSServicePortType.deleteBatchLine(deleteBatchLineRequest request)
        {
            return base.Channel.deleteBatchLine(request);
        }
        
        public DTOResponseDeleteBatchLine deleteBatchLine(DTORequestDeleteBatchLine dtoRequestDeleteBatchLine)
        {
            deleteBatchLineRequest inValue = new deleteBatchLineRequest();
            inValue.dtoRequestDeleteBatchLine = dtoRequestDeleteBatchLine;
            deleteBatchLineResponse retVal = ((MTSServicePortType)(this)).deleteBatchLine(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        cashOutConfirmResponse MTSServicePortType.cashOutConfirm(cashOutConfirmRequest request)
        {
            return base.Channel.cashOutConfirm(request);
        }
        
        public DTOResponseCashOutConfirm cashOutConfirm(DTORequestCashOutConfirm dtoRequestCashOutConfirm)
        {
            cashOutConfirmRequest inValue = new cashOutConfirmRequest();
            inValue.dtoRequestCashOutConfirm = dtoRequestCashOutConfirm;
            cashOutConfirmResponse retVal = ((MTSServicePortType)(this)).cashOutConfirm(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        cobroDevolucionIvaPreResponse MTSServicePortType.cobroDevolucionIvaPre(cobroDevolucionIvaPreRequest request)
        {
            return base.Channel.cobroDevolucionIvaPre(request);
        }
        
        public DTOResponseCobroDevolucionIvaPre cobroDevolucionIvaPre(DTORequestCobroDevolucionIvaPre dtoRequestCobroDevolucionIvaPre)
        {
            cobroDevolucionIvaPreRequest inValue = new cobroDevolucionIvaPreRequest();
            inValue.dtoRequestCobroDevolucionIvaPre = dtoRequestCobroDevolucionIvaPre;
            cobroDevolucionIvaPreResponse retVal = ((MTSServicePortType)(this)).cobroDevolucionIvaPre(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        updateClientAdditionalDataResponse MTSServicePortType.updateClientAdditionalData(updateClientAdditionalDataRequest request)
        {
            return base.Channel.updateClientAdditionalData(request);
        }
        
        public DTOResponseUpdateClientAdditionalData updateClientAdditionalData(DTORequestUpdateClientAdditionalData dtoRequestUpdateClientAdditionalData)
        {
            updateClientAdditionalDataRequest inValue = new updateClientAdditionalDataRequest();
            inValue.dtoRequestUpdateClientAdditionalData = dtoRequestUpdateClientAdditionalData;
            updateClientAdditionalDataResponse retVal = ((MTSServicePortType)(this)).updateClientAdditionalData(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        girosNacionalesConfirmResponse MTSServicePortType.girosNacionalesConfirm(girosNacionalesConfirmRequest request)
        {
            return base.Channel.girosNacionalesConfirm(request);
        }
        
        public DTOResponseGirosNacionalesConfirm girosNacionalesConfirm(DTORequestGirosNacionales dtoRequestGirosNacionales)
        {
            girosNacionalesConfirmRequest inValue = new girosNacionalesConfirmRequest();
            inValue.dtoRequestGirosNacionales = dtoRequestGirosNacionales;
            girosNacionalesConfirmResponse retVal = ((MTSServicePortType)(this)).girosNacionalesConfirm(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        cashInPreResponse MTSServicePortType.cashInPre(cashInPreRequest request)
        {
            return base.Channel.cashInPre(request);
        }
        
        public DTOResponseCashInPre cashInPre(DTORequestCashInPre dtoRequestCashInPre)
        {
            cashInPreRequest inValue = new cashInPreRequest();
            inValue.dtoRequestCashInPre = dtoRequestCashInPre;
            cashInPreResponse retVal = ((MTSServicePortType)(this)).cashInPre(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        cobroDevolucionIvaConfirmResponse MTSServicePortType.cobroDevolucionIvaConfirm(cobroDevolucionIvaConfirmRequest request)
        {
            return base.Channel.cobroDevolucionIvaConfirm(request);
        }
        
        public DTOResponseCobroDevolucionIvaConfirm cobroDevolucionIvaConfirm(DTORequestCobroDevolucionIvaConfirm dtoRequestCobroDevolucionIvaConfirm)
        {
            cobroDevolucionIvaConfirmRequest inValue = new cobroDevolucionIvaConfirmRequest();
            inValue.dtoRequestCobroDevolucionIvaConfirm = dtoRequestCobroDevolucionIvaConfirm;
            cobroDevolucionIvaConfirmResponse retVal = ((MTSServicePortType)(this)).cobroDevolucionIvaConfirm(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        cashOutATMPreResponse MTSServicePortType.cashOutATMPre(cashOutATMPreRequest request)
        {
            return base.Channel.cashOutATMPre(request);
        }
        
        public DTOResponseCashOutPre cashOutATMPre(DTORequestCashOutPre dtoRequestCashOutATMPre)
        {
            cashOutATMPreRequest inValue = new cashOutATMPreRequest();
            inValue.dtoRequestCashOutATMPre = dtoRequestCashOutATMPre;
            cashOutATMPreResponse retVal = ((MTSServicePortType)(this)).cashOutATMPre(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        sendSMSResponse MTSServicePortType.sendSMS(sendSMSRequest request)
        {
            return base.Channel.sendSMS(request);
        }
        
        public DTOResponseSendSMS sendSMS(DTORequestSendSMS dtoRequestSendSMS)
        {
            sendSMSRequest inValue = new sendSMSRequest();
            inValue.dtoRequestSendSMS = dtoRequestSendSMS;
            sendSMSResponse retVal = ((MTSServicePortType)(this)).sendSMS(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        getBalanceResponse MTSServicePortType.getBalance(getBalanceRequest request)
        {
            return base.Channel.getBalance(request);
        }
        
        public DTOResponseWallets getBalance(DTORequestGetBalance dtoRequestGetBalance)
        {
            getBalanceRequest inValue = new getBalanceRequest();
            inValue.dtoRequestGetBalance = dtoRequestGetBalance;
            getBalanceResponse retVal = ((MTSServicePortType)(this)).getBalance(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        executeBatchPaymentConfirmResponse MTSServicePortType.executeBatchPaymentConfirm(executeBatchPaymentConfirmRequest request)
        {
            return base.Channel.executeBatchPaymentConfirm(request);
        }
        
        public DTOResponseExecuteBatchPaymentConfirm executeBatchPaymentConfirm(DTORequestExecuteBatchPayment dtoRequestExecuteBatchPayment)
        {
            executeBatchPaymentConfirmRequest inValue = new executeBatchPaymentConfirmRequest();
            inValue.dtoRequestExecuteBatchPayment = dtoRequestExecuteBatchPayment;
            executeBatchPaymentConfirmResponse retVal = ((MTSServicePortType)(this)).executeBatchPaymentConfirm(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        reportTransactionResponse MTSServicePortType.reportTransaction(reportTransactionRequest request)
        {
            return base.Channel.reportTransaction(request);
        }
        
        public DTOResponseReportTransactions reportTransaction(DTORequestReportTransaction dtoRequestReportTransaction)
        {
            reportTransactionRequest inValue = new reportTransactionRequest();
            inValue.dtoRequestReportTransaction = dtoRequestReportTransaction;
            reportTransactionResponse retVal = ((MTSServicePortType)(this)).reportTransaction(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        getRegisteredUser_MTSServiceResponse MTSServicePortType.getRegisteredUser_MTSService(getRegisteredUser_MTSServiceRequest request)
        {
            return base.Channel.getRegisteredUser_MTSService(request);
        }
        
        public DTOResponseRegisteredUsers getRegisteredUser_MTSService(DTORequestRegisteredUsers dtoRequestUser)
        {
            getRegisteredUser_MTSServiceRequest inValue = new getRegisteredUser_MTSServiceRequest();
            inValue.dtoRequestUser = dtoRequestUser;
            getRegisteredUser_MTSServiceResponse retVal = ((MTSServicePortType)(this)).getRegisteredUser_MTSService(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        getAmountByServiceResponse MTSServicePortType.getAmountByService(getAmountByServiceRequest request)
        {
            return base.Channel.getAmountByService(request);
        }
        
        public DTOResponseGetAmountByService getAmountByService(DTORequestGetAmountByService dtoRequestGetAmountByService)
        {
            getAmountByServiceRequest inValue = new getAmountByServiceRequest();
            inValue.dtoRequestGetAmountByService = dtoRequestGetAmountByService;
            getAmountByServiceResponse retVal = ((MTSServicePortType)(this)).getAmountByService(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        retrieveBatchOneLineResponse MTSServicePortType.retrieveBatchOneLine(retrieveBatchOneLineRequest request)
        {
            return base.Channel.retrieveBatchOneLine(request);
        }
        
        public DTOResponseRetrieveBatchOneLine retrieveBatchOneLine(DTORequestRetrieveBatchOneLine dtoRequestRetrieveBatchOneLine)
        {
            retrieveBatchOneLineRequest inValue = new retrieveBatchOneLineRequest();
            inValue.dtoRequestRetrieveBatchOneLine = dtoRequestRetrieveBatchOneLine;
            retrieveBatchOneLineResponse retVal = ((MTSServicePortType)(this)).retrieveBatchOneLine(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        agentAutoReversionResponse MTSServicePortType.agentAutoReversion(agentAutoReversionRequest request)
        {
            return base.Channel.agentAutoReversion(request);
        }
        
        public DTOResponseAgentAutoReversion agentAutoReversion(DTORequestAgentAutoReversion dtoRequestAgentAutoReversion)
        {
            agentAutoReversionRequest inValue = new agentAutoReversionRequest();
            inValue.dtoRequestAgentAutoReversion = dtoRequestAgentAutoReversion;
            agentAutoReversionResponse retVal = ((MTSServicePortType)(this)).agentAutoReversion(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        retrieveBatchDebitResponse MTSServicePortType.retrieveBatchDebit(retrieveBatchDebitRequest request)
        {
            return base.Channel.retrieveBatchDebit(request);
        }
        
        public DTOResponseRetrieveBatchs retrieveBatchDebit(DTORequestRetrieveBatch dtoRequestRetrieveBatchDebit)
        {
            retrieveBatchDebitRequest inValue = new retrieveBatchDebitRequest();
            inValue.dtoRequestRetrieveBatchDebit = dtoRequestRetrieveBatchDebit;
            retrieveBatchDebitResponse retVal = ((MTSServicePortType)(this)).retrieveBatchDebit(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        cashOutTransferenciaConfirmResponse MTSServicePortType.cashOutTransferenciaConfirm(cashOutTransferenciaConfirmRequest request)
        {
            return base.Channel.cashOutTransferenciaConfirm(request);
        }
        
        public DTOResponseCashOutConfirm cashOutTransferenciaConfirm(DTORequestCashOutTransferencia dtoRequestCashOutTransferenciaConfirm)
        {
            cashOutTransferenciaConfirmRequest inValue = new cashOutTransferenciaConfirmRequest();
            inValue.dtoRequestCashOutTransferenciaConfirm = dtoRequestCashOutTransferenciaConfirm;
            cashOutTransferenciaConfirmResponse retVal = ((MTSServicePortType)(this)).cashOutTransferenciaConfirm(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        getDailyReportTelcoResponse MTSServicePortType.getDailyReportTelco(getDailyReportTelcoRequest request)
        {
            return base.Channel.getDailyReportTelco(request);
        }
        
        public DTOResponseGetDailyReport getDailyReportTelco(DTORequestGetDailyReport dtoRequestGetDailyReport)
        {
            getDailyReportTelcoRequest inValue = new getDailyReportTelcoRequest();
            inValue.dtoRequestGetDailyReport = dtoRequestGetDailyReport;
            getDailyReportTelcoResponse retVal = ((MTSServicePortType)(this)).getDailyReportTelco(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        getBalanceReportResponse MTSServicePortType.getBalanceReport(getBalanceReportRequest request)
        {
            return base.Channel.getBalanceReport(request);
        }
        
        public DTOResponseGetBalanceReport getBalanceReport(DTORequestGetBalanceReport dtoRequestGetBalanceReport)
        {
            getBalanceReportRequest inValue = new getBalanceReportRequest();
            inValue.dtoRequestGetBalanceReport = dtoRequestGetBalanceReport;
            getBalanceReportResponse retVal = ((MTSServicePortType)(this)).getBalanceReport(inValue);
            return retVal.@return;
        }
        /// <summary>
        /// Gets the version of MTS
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        getVersionIdResponse MTSServicePortType.getVersionId(getVersionIdRequest request)
        {
            return base.Channel.getVersionId(request);
        }
        
        public string getVersionId()
        {
            getVersionIdRequest inValue = new getVersionIdRequest();
            getVersionIdResponse retVal = ((MTSServicePortType)(this)).getVersionId(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        cashInConfirmResponse MTSServicePortType.cashInConfirm(cashInConfirmRequest request)
        {
            return base.Channel.cashInConfirm(request);
        }
        
        public DTOResponseCashInConfirm cashInConfirm(DTORequestCashInConfirm dtoRequestCashInConfirm)
        {
            cashInConfirmRequest inValue = new cashInConfirmRequest();
            inValue.dtoRequestCashInConfirm = dtoRequestCashInConfirm;
            cashInConfirmResponse retVal = ((MTSServicePortType)(this)).cashInConfirm(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        getAccreditationReportResponse MTSServicePortType.getAccreditationReport(getAccreditationReportRequest request)
        {
            return base.Channel.getAccreditationReport(request);
        }
        
        public DTOResponseGetAccreditationReport getAccreditationReport(DTORequestGetAccreditationReport dtoRequest)
        {
            getAccreditationReportRequest inValue = new getAccreditationReportRequest();
            inValue.dtoRequest = dtoRequest;
            getAccreditationReportResponse retVal = ((MTSServicePortType)(this)).getAccreditationReport(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        cashOutATMConfirmResponse MTSServicePortType.cashOutATMConfirm(cashOutATMConfirmRequest request)
        {
            return base.Channel.cashOutATMConfirm(request);
        }
        
        public DTOResponseCashOutConfirm cashOutATMConfirm(DTORequestCashOutConfirm dtoRequestCashOutATMConfirm)
        {
            cashOutATMConfirmRequest inValue = new cashOutATMConfirmRequest();
            inValue.dtoRequestCashOutATMConfirm = dtoRequestCashOutATMConfirm;
            cashOutATMConfirmResponse retVal = ((MTSServicePortType)(this)).cashOutATMConfirm(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        girosNacionalesPreResponse MTSServicePortType.girosNacionalesPre(girosNacionalesPreRequest request)
        {
            return base.Channel.girosNacionalesPre(request);
        }
        
        public DTOResponseGirosNacionalesPre girosNacionalesPre(DTORequestGirosNacionales dtoRequestGirosNacionales)
        {
            girosNacionalesPreRequest inValue = new girosNacionalesPreRequest();
            inValue.dtoRequestGirosNacionales = dtoRequestGirosNacionales;
            girosNacionalesPreResponse retVal = ((MTSServicePortType)(this)).girosNacionalesPre(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        getDailyReportResponse MTSServicePortType.getDailyReport(getDailyReportRequest request)
        {
            return base.Channel.getDailyReport(request);
        }
        
        public DTOResponseGetDailyReport getDailyReport(DTORequestGetDailyReport dtoRequestGetDailyReport)
        {
            getDailyReportRequest inValue = new getDailyReportRequest();
            inValue.dtoRequestGetDailyReport = dtoRequestGetDailyReport;
            getDailyReportResponse retVal = ((MTSServicePortType)(this)).getDailyReport(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        massiveBatchCreditUploadResponse MTSServicePortType.massiveBatchCreditUpload(massiveBatchCreditUploadRequest request)
        {
            return base.Channel.massiveBatchCreditUpload(request);
        }
        
        public DTOResponseMassiveBatchUpload massiveBatchCreditUpload(DTORequestMassiveBatchUpload dtoRequestMassiveBatchUpload)
        {
            massiveBatchCreditUploadRequest inValue = new massiveBatchCreditUploadRequest();
            inValue.dtoRequestMassiveBatchUpload = dtoRequestMassiveBatchUpload;
            massiveBatchCreditUploadResponse retVal = ((MTSServicePortType)(this)).massiveBatchCreditUpload(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        cobroPreResponse MTSServicePortType.cobroPre(cobroPreRequest request)
        {
            return base.Channel.cobroPre(request);
        }
        
        public DTOResponseCobroPre cobroPre(DTORequestCobroPre dtoRequestCobroPre)
        {
            cobroPreRequest inValue = new cobroPreRequest();
            inValue.dtoRequestCobroPre = dtoRequestCobroPre;
            cobroPreResponse retVal = ((MTSServicePortType)(this)).cobroPre(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        cashOutPreResponse MTSServicePortType.cashOutPre(cashOutPreRequest request)
        {
            return base.Channel.cashOutPre(request);
        }
        
        public DTOResponseCashOutPre cashOutPre(DTORequestCashOutPre dtoRequestCashOutPre)
        {
            cashOutPreRequest inValue = new cashOutPreRequest();
            inValue.dtoRequestCashOutPre = dtoRequestCashOutPre;
            cashOutPreResponse retVal = ((MTSServicePortType)(this)).cashOutPre(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        cobroConfirmResponse MTSServicePortType.cobroConfirm(cobroConfirmRequest request)
        {
            return base.Channel.cobroConfirm(request);
        }
        
        public DTOResponseCobroConfirm cobroConfirm(DTORequestCobroConfirm dtoRequestCobroConfirm)
        {
            cobroConfirmRequest inValue = new cobroConfirmRequest();
            inValue.dtoRequestCobroConfirm = dtoRequestCobroConfirm;
            cobroConfirmResponse retVal = ((MTSServicePortType)(this)).cobroConfirm(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        cashInATMPreResponse MTSServicePortType.cashInATMPre(cashInATMPreRequest request)
        {
            return base.Channel.cashInATMPre(request);
        }
        
        public DTOResponseCashInPre cashInATMPre(DTORequestCashInPre dtoRequestCashInATMPre)
        {
            cashInATMPreRequest inValue = new cashInATMPreRequest();
            inValue.dtoRequestCashInATMPre = dtoRequestCashInATMPre;
            cashInATMPreResponse retVal = ((MTSServicePortType)(this)).cashInATMPre(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        reportTransactionMsisdnResponse MTSServicePortType.reportTransactionMsisdn(reportTransactionMsisdnRequest request)
        {
            return base.Channel.reportTransactionMsisdn(request);
        }
        
        public DTOResponseReportTransactions reportTransactionMsisdn(DTORequestReportTransactionMsisdn dtoRequestReportTransactionMsisdn)
        {
            reportTransactionMsisdnRequest inValue = new reportTransactionMsisdnRequest();
            inValue.dtoRequestReportTransactionMsisdn = dtoRequestReportTransactionMsisdn;
            reportTransactionMsisdnResponse retVal = ((MTSServicePortType)(this)).reportTransactionMsisdn(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        changePinResponse MTSServicePortType.changePin(changePinRequest request)
        {
            return base.Channel.changePin(request);
        }
        
        public DTOResponseChangePin changePin(DTORequestChangePin dtoRequestChangePin)
        {
            changePinRequest inValue = new changePinRequest();
            inValue.dtoRequestChangePin = dtoRequestChangePin;
            changePinResponse retVal = ((MTSServicePortType)(this)).changePin(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        sendPUSHResponse MTSServicePortType.sendPUSH(sendPUSHRequest request)
        {
            return base.Channel.sendPUSH(request);
        }
        
        public DTOResponseSendPUSH sendPUSH(DTORequestSendPUSH dtoRequestSendPUSH)
        {
            sendPUSHRequest inValue = new sendPUSHRequest();
            inValue.dtoRequestSendPUSH = dtoRequestSendPUSH;
            sendPUSHResponse retVal = ((MTSServicePortType)(this)).sendPUSH(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        getClientAdditionalDataResponse MTSServicePortType.getClientAdditionalData(getClientAdditionalDataRequest request)
        {
            return base.Channel.getClientAdditionalData(request);
        }
        
        public DTOResponseGetClientAdditionalData getClientAdditionalData(DTORequestGetClientAdditionalData dtoRequestGetClientAdditionalData)
        {
            getClientAdditionalDataRequest inValue = new getClientAdditionalDataRequest();
            inValue.dtoRequestGetClientAdditionalData = dtoRequestGetClientAdditionalData;
            getClientAdditionalDataResponse retVal = ((MTSServicePortType)(this)).getClientAdditionalData(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        deleteBatchPaymentResponse MTSServicePortType.deleteBatchPayment(deleteBatchPaymentRequest request)
        {
            return base.Channel.deleteBatchPayment(request);
        }
        
        public DTOResponseDeleteBatchPayment deleteBatchPayment(DTORequestDeleteBatchPayment dtoRequestDeleteBatchPayment)
        {
            deleteBatchPaymentRequest inValue = new deleteBatchPaymentRequest();
            inValue.dtoRequestDeleteBatchPayment = dtoRequestDeleteBatchPayment;
            deleteBatchPaymentResponse retVal = ((MTSServicePortType)(this)).deleteBatchPayment(inValue);
            return retVal.@return;
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        retrieveBatchCreditResponse MTSServicePortType.retrieveBatchCredit(retrieveBatchCreditRequest request)
        {
            return base.Channel.retrieveBatchCredit(request);
        }
        
        public DTOResponseRetrieveBatchs retrieveBatchCredit(DTORequestRetrieveBatch dtoRequestRetrieveBatchCredit)
        {
            retrieveBatchCreditRequest inValue = new retrieveBatchCreditRequest();
            inValue.dtoRequestRetrieveBatchCredit = dtoRequestRetrieveBatchCredit;
            retrieveBatchCreditResponse retVal = ((MTSServicePortType)(this)).retrieveBatchCredit(inValue);
            return retVal.@return;
        }
    }
}
