namespace LogicaNegociosAdmGrupos.ws_pventa {
    using System.Data;
    using System.Diagnostics;
    
    
    /// <summary>Client of the ws_pventa service (endpoint "ws_pventa.ws_pventaSoap" of the configuration), with the operations that this part calls.</summary>
    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ws_pventaSoapClient : System.ServiceModel.ClientBase<LogicaNegociosAdmGrupos.ws_pventa.ws_pventaSoap> {
        
        public ws_pventaSoapClient() {
        }
        
        public System.Data.DataTable ADMU_RC_SacarPerfilUsuario(string usuario) {
            return base.Channel.ADMU_RC_SacarPerfilUsuario(usuario);
        }
        
        public string HolaMundo() {
            return base.Channel.HolaMundo();
        }
    }
}
