namespace FormasPago.WSCreditoPV {
    // The contract of the credit service (WS_Credito, Service.asmx) that ServiceSoapClient calls; its generated
    // file was lost with the service reference.
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="WSCreditoPV.ServiceSoap")]
    public interface ServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/generarAutorizacion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string generarAutorizacion(string tipoid, string numeroid, string montopedido, string bodega, string solicitante, string usuario, string referencia, System.Data.DataTable dtcupocliente, string sobregiro, string yes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/creditocliente", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string[] creditocliente(string tipoid, string numeroid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AnularAutorizacion", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string AnularAutorizacion(string numero, string tipoId, string NumId, string valor, string bodega);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/obtenStrucAuto", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable obtenStrucAuto(string numero);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/sacarbono", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable sacarbono(string codigocab, string codigodet);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/acreditarbonos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable acreditarbonos(System.Data.DataTable dtbonos, string usuario, string compania, string sucursal, string oficina, string bodega, string serie_factura);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/reversarbonos", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable reversarbonos(System.Data.DataTable dtbonos, string usuario, string compania, string sucursal, string oficina, string bodega, string serie_factura);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CupoClienteEfectivo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        System.Data.DataTable CupoClienteEfectivo(string numero_idcliente, string tipo_idcliente);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ActualizarCupoEfectivo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string ActualizarCupoEfectivo(string idcliente, string monto, System.DateTime fecha);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ReversarCupoEfectivo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string ReversarCupoEfectivo(string idcliente, string monto, System.DateTime fecha);
    }
}
